/*
 * Static data-access helpers for DMNCommandNode records. Loading, adding, updating and checking a
 * whole entity are handed to CommonSrv entity methods. Batch delete, print fetch and audit
 * toggling run stored procedures that take one id-list string as @idlist. Single-id existence
 * checks and deletes run direct SQL against Find_Fields. The methods share no state and need no
 * call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using JALNENIA.DMN;
using AldaRia.Dal;

namespace JALNENIA.SRV {
    public class SRVCommandNode {

        /// <summary>
        /// The model argument is never read, so this always returns a new empty list.
        /// </summary>
        public static List<IIdentifiedBase> ToArray(DMNCommandNode model) {
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            return list;
        }
        /// <summary>
        /// 由列表设置第一个
        /// </summary>
        /// <param name="dmnList"></param>
        /// <returns></returns>
        public static DMNCommandNode FromArray(List<IIdentifiedBase> dmnList) {
            if (dmnList == null || dmnList.Count == 0) return null;
            // Only the first element is used; `as` yields null instead of throwing when that
            // element is not a DMNCommandNode.
            DMNCommandNode model = dmnList[0] as DMNCommandNode;
            return model;
        }
        public static int DeleteList(string idList) {
            string strSql = string.Format("exec dbo.dt_delsel_Find_Fields @idlist");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@idlist", idList));
        }
        public static DataTable GetPrintData(string idList) {
            string strSql = string.Format("exec dbo.dt_getsel_Find_Fields @idlist");
            return CommonSrv.ExecuteQuery(strSql, new Pair("@idlist", idList));
        }
        public static int AuditList(string idList) {
            // AuditList passes 0 and UnAuditList passes 1 as the procedure's second argument; that
            // is the only difference between the two calls.
            string strSql = string.Format("exec dbo.dt_auditsel_Find_Fields @idlist,0");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@idlist", idList));
        }
        public static int UnAuditList(string idList) {
            string strSql = string.Format("exec dbo.dt_auditsel_Find_Fields @idlist,1");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@idlist", idList));
        }
        /// <summary>
        /// 获取指定数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DMNCommandNode Load(string id) {
            DMNCommandNode model = CommonSrv.LoadEntity(typeof(DMNCommandNode), id) as DMNCommandNode;
            return model;
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <returns>返回影响行数</returns>
        public static int Save(DMNCommandNode dmn) {
            return CommonSrv.AddEntity(dmn);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns>返回影响行数</returns>
        public static int Update(DMNCommandNode dmn) {
            return CommonSrv.UpdateEntity(dmn);
        }
        /// <summary>
        /// 保存或更新
        /// </summary>
        /// <returns>返回影响行数</returns>
        public static int SaveOrUpdate(DMNCommandNode dmn) {
            return CommonSrv.SaveOrUpdate(dmn);
        }
        /// <summary>
        /// 指定数据是否存在
        /// </summary>
        /// <returns>是否存在</returns>
        public static bool Exists(DMNCommandNode dmn) {
            return CommonSrv.ExistsEntity(dmn);
        }
        /// <summary>
        /// 判断对象是否存在
        /// </summary>
        /// <returns></returns>
        public static bool Exists(string id) {
            // The id is placed inside a quoted literal rather than bound as a parameter, so each
            // single quote is doubled: O'Neil becomes O''Neil.
            string safeId = id == null ? null : id.Replace("'", "''");
            string strSql = string.Format("select count(*) from {0} where Id = '{1}'", "Find_Fields", safeId);
            // Any count of one or more gives true, so duplicate Ids also report existing.
            return CommonSrv.ExecuteScalarInt(strSql) > 0;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static int Delete(string id) {
            // Here the id is bound as @Id; the return value is the affected row count, 0 when
            // nothing matches.
            string strSql = string.Format("delete from {0} where Id = @Id", "Find_Fields");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@Id", id));
        }
    }
}
