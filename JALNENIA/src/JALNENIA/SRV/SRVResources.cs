/*
 * Static data access for resources, routed through CommonSrv. It covers loading, saving, checking
 * and deleting single rows in LZ_Resources, and loading the DMNRoleRes and DMNRoleResDis links
 * whose Res_Id matches a resource. Batch delete, print, audit and unaudit go through stored
 * procedures that each take one id-list parameter. Link rows are flagged HasLoaded before they are
 * returned. Save first asks whether the entity exists, then chooses between update and insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using JALNENIA.DMN;
using AldaRia.Dal;
using AldaRia;


namespace JALNENIA.SRV
{
	/// <summary>
	/// 资源 的服务类
	/// </summary>
	public class SRVResources
	{
        #region 模型方法

        public static List<IIdentifiedBase> ToArray(DMNResources model)
        {
            List<IIdentifiedBase> result = new List<IIdentifiedBase>();
            return result;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it returns the first element as
        /// DMNResources, which is null if that element has another type.
        /// </summary>
        public static DMNResources FromArray(List<IIdentifiedBase> dmnList)
        {
            if (dmnList == null || dmnList.Count == 0) return null;
            DMNResources result = dmnList[0] as DMNResources ;
            foreach (IIdentifiedBase dmn in dmnList)
            {
            }
            return result;
        }
        #endregion

        #region 获得数据列表
        public static List<DMNRoleRes> LoadRoleRes(string resId)
        {
            List<DMNRoleRes> result = new List<DMNRoleRes>();
            List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("Res_Id", resId, typeof(DMNRoleRes));
            // The foreach casts each element to DMNRoleRes, so an element of any other type throws
            // InvalidCastException.
            foreach (DMNRoleRes dmn in list)
            {
                dmn.HasLoaded = true;
                result.Add(dmn);            
            }
            return result;
        }

        public static List<DMNRoleResDis> LoadRoleResDis(string resId)
        {
            List<DMNRoleResDis> result = new List<DMNRoleResDis>();
			List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("Res_Id", resId, typeof(DMNRoleResDis));
			foreach (DMNRoleResDis dmn in list)
			{
                dmn.HasLoaded = true;
                result.Add(dmn);            
			}
            return result;
			
        }
        #endregion

        #region 基于列表SQL方法

        public static int DeleteList(string idList)
        {
            // The whole id list goes in as one parameter and is never spliced into the SQL text.
            const string sql = @"exec dbo.dt_delsel_Resources @idlist";
            return CommonSrv.ExecuteNonQuery(sql, new Pair("@idlist", idList));
        }

        public static DataTable GetPrintData(string idList)
        {
            const string sql = @"exec dbo.dt_getsel_Resources @idlist";
            return CommonSrv.ExecuteQuery(sql, new Pair("@idlist", idList));
        }

        public static int AuditList(string idList)
        {
            // AuditList and UnAuditList call the same procedure. They differ only in the trailing
            // literal: 0 here, 1 in UnAuditList.
            const string sql = @"exec dbo.dt_auditsel_Resources @idlist,0";
            return CommonSrv.ExecuteNonQuery(sql, new Pair("@idlist", idList));
        }

        public static int UnAuditList(string idList)
        {
            const string sql = @"exec dbo.dt_auditsel_Resources @idlist,1";
            return CommonSrv.ExecuteNonQuery(sql, new Pair("@idlist", idList));
        }
        #endregion
        #region 根据ID获取信息
        /// <summary>
        /// 获取简单资源信息(不包含关联表或从数据字典表中查得的相关信息)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DMNResources Load(string id)
		{
			DMNResources dmn = CommonSrv.LoadEntity(typeof(DMNResources), id) as DMNResources;
			return dmn;
        }

        /// <summary>
        /// 保存资源信息
        /// </summary>
        /// <param name="dmn"></param>
        /// <returns></returns>
        public static int Save(DMNResources dmn)
		{
            // Two round trips: an existence check, then an update if the row is found or an insert
            // if not.
            if (Exists(dmn))
                return CommonSrv.UpdateEntity(dmn);
            else
                return CommonSrv.AddEntity(dmn);
		}

        /// <summary>
        /// 更新资源信息
        /// </summary>
        /// <param name="dmn">资源信息数据模型</param>
        /// <returns>更新后的影响行数</returns>
		public static int Update(DMNResources dmn)
		{
            return CommonSrv.UpdateEntity(dmn);
        }

        /// <summary>
        /// 保存或更新资源信息
        /// </summary>
        /// <param name="dmn">资源信息数据模型</param>
        /// <returns>更新后的影响行数</returns>
        public static int SaveOrUpdate(DMNResources dmn)
        {
            // Unlike Save, this leaves the choice between insert and update to
            // CommonSrv.SaveOrUpdate.
            return CommonSrv.SaveOrUpdate(dmn);
        }

        public static bool Exists(DMNResources dmn)
        {
            return CommonSrv.ExistsEntity(dmn);
        }

        public static bool Exists(string id)
        {
            // Only the constant table name is formatted into the text; the id stays a parameter.
            string strSql = string.Format("select count(*) from {0} where Id = @Id", "LZ_Resources");
            // A null id is sent as an empty string. The result is true only when a row comes back
            // with a count above zero.
            DataTable dt = CommonSrv.ExecuteQuery(strSql, new Pair("@Id", id ?? ""));
            return dt != null && dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// 根据ID删除一条资源信息
        /// </summary>
        /// <param name="id">资源信息ID</param>
        public static int Delete(string id)
        {
            const string sql = @"delete from {0} where Id = @Id";
            // The table name is fixed, so the statement text is the same on every call and only
            // @Id changes.
            string SQL = string.Format(sql, "LZ_Resources");
            int rows = CommonSrv.ExecuteNonQuery(SQL, new Pair("@Id", id));
            return rows;
        }

        #endregion
    }
}
