/*
 * Static data access for short messages in the BLLMessages table, plus lookups of users, groups
 * and roles used when sending them. Single-row load, insert, update, upsert and existence checks
 * go through CommonSrv entity methods driven by the DMNBLLMessages model. The other methods run
 * SQL text directly through CommonSrv query helpers, with caller values passed as Pair parameters
 * or, in a few lookups, inlined with single quotes doubled. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using JALNENIA;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Dal;
using System.Data;
using AldaRia.Forms;
namespace JALNENIA.SRV
{
    public class SRVBLLMessages
    {

        /// <summary>
        /// 按键值删除一行短消息
        /// </summary>
        /// <param name="idList"></param>
        public static int DeleteList(string idList)
        {
            // string.Format has no placeholders here, so the text is unchanged; the whole id list
            // goes as one parameter and its format is left to dt_delsel_BLLMessages.
            string strSql = string.Format("exec dbo.dt_delsel_BLLMessages @idlist");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 数据模型转换为数据参数数组（例如sql参数数组）
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>参数数组</returns>
        private static Pair[] ToPairs(DMNBLLMessages dmn)
        {
            // Parameter names carry a column-position suffix, @Sender_1 to @Id_11, matching the
            // placeholders in the update text below.
            List<Pair> pairList = new List<Pair>();
            pairList.Add(new Pair("@Sender_1", dmn.Sender));
            pairList.Add(new Pair("@Receiver_2", dmn.Receiver));
            pairList.Add(new Pair("@Content_3", dmn.Content));
            pairList.Add(new Pair("@Type_4", dmn.Type));
            pairList.Add(new Pair("@Data_5", dmn.Data));
            pairList.Add(new Pair("@Status_6", dmn.Status));
            pairList.Add(new Pair("@DelBySender_7", dmn.DelBySender));
            pairList.Add(new Pair("@DelByReceiver_8", dmn.DelByReceiver));
            pairList.Add(new Pair("@CreateTime_9", dmn.CreateTime));
            pairList.Add(new Pair("@ReadTime_10", dmn.ReadTime));
            pairList.Add(new Pair("@Id_11", dmn.Id));
            return pairList.ToArray();
        }

        /// <summary>
        /// 根据id读取一行短消息数据
        /// </summary>
        /// <param name="id">产品ID</param>
        /// <returns>数据模型</returns>
        public static DMNBLLMessages Load(string id)
        {
            // The as cast yields null when the loaded entity is not a DMNBLLMessages.
            DMNBLLMessages model = CommonSrv.LoadEntity(typeof(DMNBLLMessages), id) as DMNBLLMessages;
            return model;
        }

        /// <summary>
        /// 保存新增一行短消息数据
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int Save(DMNBLLMessages dmn)
        {
            StringBuilder strSql = new StringBuilder(200);
            strSql.Append("insert into BLLMessages (");
            strSql.Append("Sender, Receiver, Content, Type, Data, Status, DelBySender, DelByReceiver, CreateTime, ReadTime" +
                          ", Id ");
            strSql.Append(") values (");
            strSql.Append("@Sender1, @Receiver2, @Content3, @Type4, @Data5, @Status6, @DelBySender7, @DelByReceiver8, @CreateTime9, @ReadTime10" +
                          ", @Id11 ");
            strSql.Append(")");

            // The returned count comes from CommonSrv.AddEntity applied to the model.
            return CommonSrv.AddEntity(dmn);
        }

        /// <summary>
        /// 更新保存短消息数据
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int Update(DMNBLLMessages dmn)
        {
            StringBuilder strSql = new StringBuilder(200);
            strSql.Append("update BLLMessages set ");
            strSql.Append("Sender = @Sender_1, Receiver = @Receiver_2, Content = @Content_3, Type = @Type_4, Data = @Data_5, Status = @Status_6, DelBySender = @DelBySender_7, DelByReceiver = @DelByReceiver_8, CreateTime = @CreateTime_9, ReadTime = @ReadTime_10 ");
            strSql.Append("where Id = @Id_11");

          

            // The returned count comes from CommonSrv.UpdateEntity applied to the model.
            return  CommonSrv.UpdateEntity(dmn);
        }

        /// <summary>
        /// 更新或保存短消息数据
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int SaveOrUpdate(DMNBLLMessages dmn)
        {
            return CommonSrv.SaveOrUpdate(dmn);
        }

        /// <summary>
        /// 数据模型数据是否续存
        /// </summary>
        /// <param name="dmn">数据模型</param>
        /// <returns>true；false</returns>
        public static bool Exists(DMNBLLMessages dmn)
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
            // A null id becomes an empty string and each single quote is doubled before inlining,
            // so ab'c is written as 'ab''c'; any positive count means the row exists.
            string sql = string.Format("select count(*) from {0} where Id = '{1}'", "BLLMessages", (id ?? "").Replace("'", "''"));
            return CommonSrv.ExecuteScalarInt(sql) > 0;
        }

        /// <summary>
        /// 按Id删除一行短消息
        /// </summary>
        /// <param name="id"></param>
        public static int Delete(string id)
        {
            // Only the table name is formatted in; the id travels as the @Id parameter.
            string strSql = string.Format("delete from {0} where Id = @Id", "BLLMessages");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@Id", id));
        }

        /// <summary>
        /// 获取消息状态
        /// </summary>
        /// <returns></returns>
        public static DataTable GetInfo() {
            // Returns every row and column of the table, unfiltered.
            string strSql = "select * from BLLMessages";
            return CommonSrv.ExecuteQuery(strSql);
        }

        /// <summary>
        /// 更新消息状态
        /// </summary>
        public static void UpdateStatus(string id) {
            // Marks the message read with status 1 and stamps readtime with today's date as a
            // yyyy-MM-dd literal, so the time of day is dropped; a null id is sent as an empty
            // string.
            string strSql = "update BLLMessages set status=1,readtime='" + DateTime.Now.ToString("yyyy-MM-dd") + "' where id=@id";
            CommonSrv.ExecuteNonQuery(strSql, new Pair("@id", id ?? ""));
        }

        #region 获取发送消息用户信息
        public static DataTable GetUser(string dept,string stuf) {
            // The 1=1 clause lets each optional filter be appended with a plain "and".
            string strSql = "select distinct code,cname,dept,company from v_zb_groups where 1=1";
            List<Pair> pairList = new List<Pair>();
            // A filter is skipped only for an empty string; null is not equal to "", so a null
            // argument still adds the filter with an empty value. Example: dept "d01" and stuf ""
            // give "... where 1=1 and dept=@dept".
            if (dept != "") {
                strSql = strSql + " and dept=@dept";
                pairList.Add(new Pair("@dept", dept ?? ""));
            }
            if (stuf != "") {
                // stuff is bracketed because STUFF is a T-SQL function name.
                strSql = strSql + " and [stuff]=@stuf";
                pairList.Add(new Pair("@stuf", stuf ?? ""));
            }
            return CommonSrv.ExecuteQuery(strSql, pairList.ToArray());
        }

        public static DataTable GetUserByCode(string code) {
            // Substring match: the code is wrapped in % wildcards, so an empty code matches every
            // row with a non-null code.
            return CommonSrv.ExecuteQuery("select code,company,cname from lz_users where code like '%' + @code + '%' ", new Pair("@code", code ?? ""));
        }

        /// <summary>
        /// 获取需要发送信息的id
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static DataTable having(string code) {
            // Exact match on code, returning only the id column.
            string strSql = "select id from lz_users where code=@code";
            return CommonSrv.ExecuteQuery(strSql, new Pair("@code", code ?? ""));
        }
        #endregion

 
        /// <summary>
        /// 发送消息
        /// </summary>
        public static int SendMsg(string uid,string rid,string info) {
            // Builds a new row with a fresh Guid id, status and both deletion flags at 0, and
            // createtime and readtime both set to today's yyyy-MM-dd date; type and data are left
            // out of the insert. Sender, receiver and content go in as parameters, with null sent
            // as an empty string.
            string strSql = "insert into BLLMessages (id,sender,receiver,content,status,delbysender,delbyreceiver,createtime,readtime)values ('" + Guid.NewGuid() + "',@uid,@rid,@info,0,0,0,'" + DateTime.Now.ToString("yyyy-MM-dd") + "','"+DateTime.Now.ToString("yyyy-MM-dd")+"')";
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@uid", uid ?? ""), new Pair("@rid", rid ?? ""), new Pair("@info", info ?? ""));
        }

        /// <summary>
        /// 根据code获取名称
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static string GetCName(string code) {
            // Single quotes in the code are doubled before it is inlined, and null becomes an
            // empty string.
            string strSql = "select cname from lz_users where code='" + (code ?? "").Replace("'", "''") + "'";
            return CommonSrv.ExecuteScalarStr(strSql);
        }

        /// <summary>
        /// 根据名称获取code
        /// </summary>
        /// <param name="cname"></param>
        /// <returns></returns>
        public static string GetCode(string cname) {
            // Reverse of GetCName: the cname, escaped the same way, selects the code.
            string strSql = "select code from lz_users where cname='" + (cname ?? "").Replace("'", "''") + "'";
            return CommonSrv.ExecuteScalarStr(strSql);
        }

        #region 获取机关单位信息
        public static DataTable GetGroupsName() {
            // Only group codes beginning with the letter d are returned, each code and name pair
            // once.
            string strSql = "select distinct code,name from lz_groups where code like 'd%'";
            return CommonSrv.ExecuteQuery(strSql);
        }

        /// <summary>
        /// 获取岗位信息
        /// </summary>
        /// <returns></returns>
        public static DataTable GetRolesName() {
            // Returns only the name column of every role row.
            string strSql = "select name from LZ_Roles";
            return CommonSrv.ExecuteQuery(strSql);
        }
        #endregion
    }
}
