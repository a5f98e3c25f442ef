/*
 * Static data access for dictionary entries stored in LZ_Dictionary. Batch delete, print fetch,
 * audit and unaudit pass a single @idlist parameter to stored procedures. Single-row load, insert,
 * update, upsert and existence checks go through CommonSrv entity methods on the DMNDictionary
 * model. ToArray and FromArray convert between the model and the IIdentifiedBase list form, with
 * no child entities involved.
 */
using System;
using System.Collections.Generic;
using JALNENIA.DMN;
using System.Windows.Forms;
using JALNENIA.SRV;
using JALNENIA;
using System.Data;
using JALNENIA.Forms;
using Base;
using AldaRia.Forms;
using AldaRia.Dal;

namespace JALNENIA.SRV
{
    public class SRVDictionary
    {

        /// <summary>
        /// 从数据模型到数据Array
        /// </summary>
        /// <param name="model">数据模型</param>
        /// <returns>数据Array</returns>
        public static List<IIdentifiedBase> ToArray(DMNDictionary model)
        {
            // Always empty: the model adds neither itself nor any child entity to the list.
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            
            return list;
        }

        /// <summary>
        /// 数据Array转换成数据模型
        /// </summary>
        /// <param name="dmnList">Array</param>
        /// <returns>数据模型</returns>
        public static DMNDictionary FromArray(List<IIdentifiedBase> dmnList)
        {
            // Null or empty input gives null.
            if (dmnList == null || dmnList.Count == 0)
                return null;
            // The first element is the result; if it is not a DMNDictionary the as cast yields
            // null, and the loop that follows changes nothing.
            DMNDictionary dmn = dmnList[0] as DMNDictionary;
            foreach (IIdentifiedBase item in dmnList)
            {
            }
           
            return dmn;
        }

        /// <summary>
        /// 按键值删除一行原始字典
        /// </summary>
        /// <param name="idList"></param>
        public static int DeleteList(string idList)
        {
            string strSql = string.Format("exec dbo.dt_delsel_Dictionary @idlist");
            // The whole id list is one parameter; how it is split is decided by
            // dt_delsel_Dictionary.
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@idlist", idList));
        }

        public static DataTable GetPrintData(string idList)
        {

          string strSql ;
          // Returns whatever rows dt_getsel_Dictionary yields for the listed ids.
          strSql = string.Format("exec dbo.dt_getsel_Dictionary @idlist");
          return CommonSrv.ExecuteQuery(strSql, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 由数值审核原始字典
        /// </summary>
        /// <param name="idList">值</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int AuditList(string idList)
        {
            // Audit and unaudit share dt_auditsel_Dictionary and differ only in the literal second
            // argument, 0 here and 1 in UnAuditList, formatted into the text as "... @idlist,0".
            string strSql = string.Format("exec dbo.dt_auditsel_Dictionary @idlist,{0}", "0");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@idlist", idList));

        }
        /// <summary>
        /// 由数值反审核原始字典
        /// </summary>
        /// <param name="idList">值</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int UnAuditList(string idList)
        {
            string strSql = string.Format("exec dbo.dt_auditsel_Dictionary @idlist,{0}", "1");
            return CommonSrv.ExecuteNonQuery(strSql,new Pair("@idlist",idList));
        }

        /// <summary>
        /// 根据id读取一行原始字典数据
        /// </summary>
        /// <param name="id">产品ID</param>
        /// <returns>数据模型</returns>
        public static DMNDictionary Load(string id)
        {
            // The as cast yields null when the loaded entity is not a DMNDictionary.
            DMNDictionary model = CommonSrv.LoadEntity(typeof(DMNDictionary), id) as DMNDictionary;
            return model;
        }

        /// <summary>
        /// 保存新增一行原始字典数据
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int Save(DMNDictionary dmn)
        {
            return CommonSrv.AddEntity(dmn);
        }

        /// <summary>
        /// 更新保存原始字典数据
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int Update(DMNDictionary dmn)
        {
            return CommonSrv.UpdateEntity(dmn);
        }

        /// <summary>
        /// 更新或保存原始字典数据
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int SaveOrUpdate(DMNDictionary dmn)
        {
            return CommonSrv.SaveOrUpdate(dmn);
        }

        /// <summary>
        /// 数据模型数据是否续存
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>true；false</returns>
        public static bool Exists(DMNDictionary dmn)
        {
            return CommonSrv.ExistsEntity(dmn);
        }

        /// <summary>
        /// ID是否续存
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>true；false</returns>
        public static bool Exists(string id)
        {
            // A null id becomes an empty string and single quotes are doubled before inlining; any
            // positive count means the row exists.
            string sql = string.Format("select count(*) from {0} where Id = '{1}'", "LZ_Dictionary", (id ?? "").Replace("'", "''"));
            return CommonSrv.ExecuteScalarInt(sql) > 0;
        }

        /// <summary>
        /// 按Id删除一行原始字典
        /// </summary>
        /// <param name="id"></param>
        public static int Delete(string id)
        {
            string strSql = string.Format("delete from {0} where Id = @Id", "LZ_Dictionary");
            // The count reported by CommonSrv.ExecuteNonQuery is returned unchanged.
            int state = CommonSrv.ExecuteNonQuery(strSql, new Pair("@Id", id));
          
            return state;
        }
    }
}
