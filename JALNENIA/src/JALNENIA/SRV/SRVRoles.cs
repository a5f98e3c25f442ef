/*
 * Static data access for roles and their links to users and resources, running SQL through
 * CommonSrv. Load helpers fetch rows by Role_Id and mark each one as loaded. Entity methods load,
 * save, check and delete LZ_Roles rows. List methods call stored procedures with a comma-separated
 * id list. Grant reconciles a new set of role-resource rows with the stored ones: matched rows
 * become edits or are left alone, unmatched new rows become adds, and stored rows left unmatched
 * are deleted, all in one SaveOrUpdate call.
 */
using System;
using System.Collections.Generic;
using AldaRia.Dal;
using System.Data;

using JALNENIA.DMN;

namespace JALNENIA.SRV
{
    /// <summary>
    /// 角色服务类
	/// </summary>
	public class SRVRoles
	{
        /// <summary>
        /// 将角色模型转换为数组以便保存到数据库
        /// </summary>
        /// <param name="model">角色模型</param>
        /// <returns>数据组</returns>
        public static System.Collections.Generic.List<IIdentifiedBase> ToArray(DMNRoles model)
        {
            System.Collections.Generic.List<IIdentifiedBase> list = new System.Collections.Generic.List<IIdentifiedBase>();
            // Only users marked HasLoaded are kept; the rest of model.Users is left out.
            foreach (DMNUserRole dmn in model.Users)
            {
                if (dmn.HasLoaded) list.Add(dmn);
            }
            return list;
        }

        /// <summary>
        /// 模型数组转换为角色模型
        /// </summary>
        /// <param name="dmnList">模型数组</param>
        /// <returns>角色模型</returns>
        public static DMNRoles FromArray(System.Collections.Generic.List<IIdentifiedBase> dmnList)
        {
            // Null or empty input gives null. The first element must be the DMNRoles, and every
            // DMNUserRole in the list is attached to its Users.
            if (dmnList == null || dmnList.Count == 0) return null;
            DMNRoles dmn = dmnList[0] as DMNRoles;
            foreach (IIdentifiedBase o in dmnList)
            {
                if (o is DMNUserRole) dmn.Users.Add(o as DMNUserRole);
            }
            return dmn;
        }

        /// <summary>
        /// 仅仅获取角色授权后的用户信息
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>用户角色模型</returns>
        public static System.Collections.Generic.List<DMNUserRole> LoadUserRole(string roleId)
        {
            System.Collections.Generic.List<DMNUserRole> list = new System.Collections.Generic.List<DMNUserRole>();
            // Each load helper asks CommonSrv for rows of one type whose Role_Id matches, then
            // sets HasLoaded so that ToArray in this class keeps them.
            System.Collections.Generic.List<IIdentifiedBase> idList = CommonSrv.LoadEntityFKList("Role_Id", roleId, typeof(DMNUserRole));
            foreach (DMNUserRole dmn in idList)
            {
                dmn.HasLoaded = true;
                list.Add(dmn);
            }
            return list;
        }

        /// <summary>
        /// 从数据库中获取某一角色的所有授权信息
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>角色资源模型数组</returns>
        public static System.Collections.Generic.List<DMNRoleRes> LoadRoleRes(string roleId)
        {
            System.Collections.Generic.List<DMNRoleRes> list = new System.Collections.Generic.List<DMNRoleRes>();
            System.Collections.Generic.List<IIdentifiedBase> idList = CommonSrv.LoadEntityFKList("Role_Id", roleId, typeof(DMNRoleRes));
            foreach (DMNRoleRes dmn in idList)
            {
                dmn.HasLoaded = true;
                list.Add(dmn);
            }
            return list;
        }

        /// <summary>
        /// 获取某一角色的在授权展示时的资源
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>资源授权模型数组</returns>
        public static System.Collections.Generic.List<DMNRoleResDis> LoadRoleResDis(string roleId)
        {
            System.Collections.Generic.List<DMNRoleResDis> list = new System.Collections.Generic.List<DMNRoleResDis>();
            System.Collections.Generic.List<IIdentifiedBase> idList = CommonSrv.LoadEntityFKList("Role_Id", roleId, typeof(DMNRoleResDis));
            foreach (DMNRoleResDis dmn in idList)
            {
                dmn.HasLoaded = true;
                list.Add(dmn);
            }
            return list;
        }

        /// <summary>
        /// 获取角色下包含的用户
        /// </summary>
        /// <param name="roleId">角色Id</param>
        /// <returns>角色姓名列表，用逗号隔开</returns>
        public static string GetUserNames(string roleId)
        {
            // EscapeSql doubles quotes in the id, so "a'b" is written as 'a''b' in the SQL; the
            // function's result comes back as one string.
            string sql = string.Format("select dbo.fun_GetRoleUserNames('{0}')", EscapeSql(roleId));
            return CommonSrv.ExecuteScalarStr(sql);
        }

        /// <summary>
        /// 删除选中行
        /// </summary>
        /// <param name="idList">选中行主键用逗号隔开</param>
        /// <returns>被影响行数</returns>
        public static int DeleteList(string idList)
        {
            // The id list is bound as @idlist rather than formatted into the SQL text.
            string sql = string.Format("exec {0} {1}", "dbo.dt_delsel_Roles", "@idlist");
            return CommonSrv.ExecuteNonQuery(sql, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 根据主键列表获取打印数据
        /// </summary>
        /// <param name="idList">主键列表</param>
        /// <returns>数据表</returns>
        public static System.Data.DataTable GetPrintData(string idList)
        {
            string sql = string.Format("exec {0} {1}", "dbo.dt_getsel_Roles", "@idlist");
            return CommonSrv.ExecuteQuery(sql, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 复核行
        /// </summary>
        /// <param name="idList">选中行主键用逗号隔开</param>
        /// <returns>被影响行数</returns>
        public static int AuditList(string idList)
        {
            // The trailing 0 selects audit; UnAuditList calls the same procedure with 1 to undo
            // it.
            string sql = string.Format("exec {0} {1},0", "dbo.dt_auditsel_Roles", "@idlist");
            return CommonSrv.ExecuteNonQuery(sql, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 取消复核行
        /// </summary>
        /// <param name="idList">选中行主键用逗号隔开</param>
        /// <returns>被影响行数</returns>
        public static int UnAuditList(string idList)
        {
            string sql = string.Format("exec {0} {1},1", "dbo.dt_auditsel_Roles", "@idlist");
            return CommonSrv.ExecuteNonQuery(sql, new Pair("@idlist", idList));
        }

        #region Entity

		/// <summary>
		/// 获取实体,可以用于检测实体是否存在
		/// </summary>
		/// <param name="id">主键</param>
		/// <returns></returns>
		public static DMNRoles Load(string id)
		{
            // The as cast yields null for anything that is not a DMNRoles, which lets callers use
            // this as an existence check.
            DMNRoles model = CommonSrv.LoadEntity(typeof(DMNRoles), id) as DMNRoles;
			return model;
		}

        /// <summary>
        /// 保存实体
        /// </summary>
        /// <param name="dmn">模型实体</param>
        /// <returns></returns>
        public static int Save(DMNRoles dmn)
        {
            System.Collections.Generic.List<string> deleteSqls = new System.Collections.Generic.List<string>();
            // Every stored user link of the role is deleted, and this delete is passed in the same
            // SaveOrUpdate call as dmn.ToArray(), so the stored links are replaced by what that
            // list supplies.
            deleteSqls.Add(string.Format("delete from LZ_User_Role where Role_Id = '{0}'", EscapeSql(dmn.Id)));

            System.Collections.Generic.List<IIdentifiedBase> list = dmn.ToArray();
            return CommonSrv.SaveOrUpdate(list,deleteSqls);
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="dmn">模型实体</param>
        /// <returns></returns>
        public static int Update(DMNRoles dmn)
        {
            return CommonSrv.UpdateEntity(dmn);
        }

        /// <summary>
        /// 强制保存,如果存在就更新
        /// </summary>
        /// <param name="dmn"></param>
        /// <returns></returns>
        public static int SaveOrUpdate(DMNRoles dmn)
        {
            return CommonSrv.SaveOrUpdate(dmn);
        }

        /// <summary>
        /// 判断实体是否存在
        /// </summary>
        /// <param name="dmn">模型</param>
        /// <returns>true存在; false不存在</returns>
        public static bool Exists(DMNRoles dmn)
        {
            return CommonSrv.ExistsEntity(dmn);
        }

        /// <summary>
        /// 判断实体是否存在
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>true存在; false不存在</returns>
        public static bool Exists(string id)
        {
            string sql = string.Format("select count(*) from {0} where Id = '{1}'", "LZ_Roles", EscapeSql(id));
            // Counts LZ_Roles rows with this Id; any count above zero means the role exists.
            return CommonSrv.ExecuteScalarInt(sql) > 0;
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="id">实体主键</param>
        /// <returns>被影响的行数</returns>
        public static int Delete(string id)
        {
            // Id is bound as a parameter; the result is the affected row count, 0 when no row
            // matched.
            string sql = string.Format("delete from {0} where Id = @Id", "LZ_Roles");
            int result = CommonSrv.ExecuteNonQuery(sql, new Pair("@Id", id));
            return result;
        }

        #endregion

        /// <summary>
        /// 角色授权
        /// </summary>
        /// <param name="list">角色资源关系列表</param>
        /// <param name="roleId">角色Id列表</param>
        /// <returns>影响行数</returns>
        public static int Grant(System.Collections.Generic.List<IIdentifiedBase> list, string roleId)
        {
            // oldList holds the stored DMNRoleRes rows. oldList111 holds the stored DMNRoleResDis
            // rows, copied in as their base type so that one matcher serves both kinds.
            System.Collections.Generic.List<DMNRoleRes> oldList = LoadRoleRes(roleId);
            System.Collections.Generic.List<DMNRoleResDis> disList = LoadRoleResDis(roleId);
            System.Collections.Generic.List<DMNRoleRes> oldList111 = new System.Collections.Generic.List<DMNRoleRes>();
            foreach (DMNRoleResDis dmn in disList)
            {
                oldList111.Add(dmn);
            }
            System.Collections.Generic.List<IIdentifiedBase> addList = new System.Collections.Generic.List<IIdentifiedBase>();
            System.Collections.Generic.List<IIdentifiedBase> editList = new System.Collections.Generic.List<IIdentifiedBase>();
            System.Collections.Generic.List<IIdentifiedBase> deleteList = new System.Collections.Generic.List<IIdentifiedBase>();

            // Walks the new list from the end, skipping nulls and any type that is not exactly
            // DMNRoleRes or DMNRoleResDis; each kind is matched only against stored rows of its
            // own kind. Example: stored A(op 1) and B(op 2), new A(op 3) and C. A differs in
            // ResOperate and goes to editList, C is new and goes to addList, and B stays
            // unmatched.
            for (int i = list.Count - 1; i > -1; i--)
            {
                IIdentifiedBase idmn = list[i];
                if (idmn == null) continue;
                if (idmn.GetType() == typeof(DMNRoleRes))
                {
                    DMNRoleRes rr = idmn as DMNRoleRes;
                    AddToList(addList, editList, idmn, Grant(list, oldList, rr));
                }
                else if (idmn.GetType() == typeof(DMNRoleResDis))
                {
                    DMNRoleRes rr = idmn as DMNRoleRes;
                    AddToList(addList, editList, idmn, Grant(list, oldList111, rr));
                }
            }

            // Stored rows the matcher did not remove have no counterpart in the new list, so they
            // are deleted; in the example, B ends up here.
            foreach (DMNRoleRes idmn in oldList)
            {
                deleteList.Add(idmn);
            }

            foreach (DMNRoleRes idmn in oldList111)
            {
                deleteList.Add(idmn);
            }

            // Adds, edits and deletes go to CommonSrv in a single call, and its result is
            // returned.
            return CommonSrv.SaveOrUpdate(addList, editList, deleteList);
        }

        private static void AddToList(System.Collections.Generic.List<IIdentifiedBase> addList, System.Collections.Generic.List<IIdentifiedBase> editList , IIdentifiedBase dmn, LZDataAction act)
        {
            // None, for a row found unchanged, falls through, so the row is neither added nor
            // edited. It has also been removed from the old list, so it is not deleted either.
            switch (act)
            {
                case LZDataAction.Add:
                    addList.Add(dmn);
                    break;
                case LZDataAction.Edit :
                    editList.Add(dmn);
                    break;
            }
        }

        private static LZDataAction Grant(System.Collections.Generic.List<IIdentifiedBase> newList, System.Collections.Generic.List<DMNRoleRes> oldList, DMNRoleRes dmn)
        {
            LZDataAction action = LZDataAction.None;
            bool isHave = false;
            // Scans the old list from the end and stops at the first row with the same ResId,
            // removing it so it cannot match again and will not be deleted. If two stored rows
            // share a ResId, one new row consumes only one of them and the other is deleted. An
            // empty old list or no match gives Add; a match with a different ResOperate gives
            // Edit, otherwise None.
            for (int i = oldList.Count - 1; i > -1; i--)
            {
                DMNRoleRes rr = oldList[i];
                isHave = dmn.ResId == rr.ResId;
                if (isHave && dmn.ResOperate != rr.ResOperate) action = LZDataAction.Edit;
                if (isHave)
                {
                    oldList.Remove(oldList[i]);
                    break;
                }
            }
            if (!isHave) action = LZDataAction.Add;
            return action;
        }

        private static string EscapeSql(object value)
        {
            // Doubles each single quote so a quote in the value stays part of the quoted SQL
            // literal, e.g. a'b becomes a''b.
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        public SRVRoles() { }
	}
}
