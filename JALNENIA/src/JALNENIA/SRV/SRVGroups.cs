/*
 * Static data access for role groups (DMNGroups) and their user links (DMNUserGroup), all through
 * CommonSrv. ToArray and FromArray convert between a group and a flat entity list. FromArray
 * expects the group first, followed by its links. Save sends a delete of the group's LZ_User_Group
 * rows together with the group's entity list. The batch operations call stored procedures with an
 * @idlist parameter. Statements built with string.Format turn null into an empty string and double
 * single quotes.
 */
using System;
using System.Collections.Generic;
using JALNENIA.DMN;
using AldaRia.Dal;
using System.Data;

namespace JALNENIA.SRV
{
    /// <summary>
    /// 角色组服务逻辑
    /// </summary>
    public class SRVGroups
    {
        /// <summary>
        /// 转换数组
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<IIdentifiedBase> ToArray(DMNGroups model)
        {
            List<IIdentifiedBase> dmnlist = new List<IIdentifiedBase>();
            // The list holds only links flagged HasLoaded, not the group itself. LoadUserGroup
            // sets that flag on every link it returns.
            foreach (var ugr in model.Users)
            {
                if (ugr.HasLoaded) dmnlist.Add(ugr);
            }
            return dmnlist;
        }

        /// <summary>
        /// 数组转换为实体对象
        /// </summary>
        /// <param name="dmnList"></param>
        /// <returns></returns>
        public static DMNGroups FromArray(List<IIdentifiedBase> dmnList)
        {
            // Returns null for a null or empty list. Otherwise element 0 is taken as the group,
            // and every DMNUserGroup in the list is appended to its Users. The group itself fails
            // the type test, so it is not added.
            if (dmnList == null || dmnList.Count==0) return null;
            DMNGroups model = dmnList[0] as DMNGroups;
            foreach(var dmn in dmnList)
            {
                if (dmn is DMNUserGroup) model.Users.Add(dmn as DMNUserGroup);
            }
            return model;
        }

        /// <summary>
        /// 加载组的授权用户
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static List<DMNUserGroup> LoadUserGroup(string groupId)
        {
            List<DMNUserGroup> dmnList = new List<DMNUserGroup>();
            List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("Group_Id", groupId, typeof(DMNUserGroup));
            // The foreach casts each loaded entity to DMNUserGroup, so an entity of any other type
            // throws InvalidCastException.
            foreach (DMNUserGroup dmn in list)
            {
                dmn.HasLoaded = true;
                dmnList.Add(dmn);
            }
            return dmnList;
        }

        /// <summary>
        /// 获取角色组的用户名
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public static string GetUserNames(string roleId)
        {
            // Doubling quotes keeps an Id such as O'Neil inside the string literal passed to
            // fun_GetGroupUserNames.
            string sql = string.Format(@"select dbo.fun_GetGroupUserNames('{0}')", (roleId ?? "").Replace("'", "''"));
            return CommonSrv.ExecuteScalarStr(sql);
        }

        /// <summary>
        /// 删除多个角色组(存储过程)
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static int DeleteList(string idList)
        {
            // The id list goes as one parameter, so its format is whatever dt_delsel_Groups
            // parses.
            string strCmd = @"exec dbo.dt_delsel_Groups @idlist";
            return CommonSrv.ExecuteNonQuery(strCmd, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 打印角色组数据(存储过程)
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static DataTable GetPrintData(string idList)
        {
            string strCmd = @"exec dbo.dt_getsel_Groups @idlist";
            return CommonSrv.ExecuteQuery(strCmd, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 审核角色组(存储过程)
        /// </summary>
        /// <param name="idList">编号列表</param>
        /// <returns></returns>
        public static int AuditList(string idList)
        {
            // Audit and unaudit call the same procedure: the trailing 0 here selects audit, and 1
            // at 761 selects unaudit.
            string strCmd = @"exec dbo.dt_auditsel_Groups @idlist,0";
            return CommonSrv.ExecuteNonQuery(strCmd, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 反审核角色组(存储过程)
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static int UnAuditList(string idList)
        {
            string strCmd = @"exec dbo.dt_auditsel_Groups @idlist,1";
            return CommonSrv.ExecuteNonQuery(strCmd, new Pair("@idlist", idList));
        }

        /// <summary>
        /// 根据编号加载实体对象
        /// </summary>
        /// <param name="userId">编号</param>
        /// <returns></returns>
        public static DMNGroups Load(string userId)
        {
            // userId is used as the group key. If the loaded entity is not a DMNGroups, the "as"
            // cast returns null.
            DMNGroups model = CommonSrv.LoadEntity(typeof(DMNGroups), userId) as DMNGroups;
            return model;
        }

        /// <summary>
        /// 保存角色组
        /// </summary>
        /// <param name="dmn"></param>
        /// <returns></returns>
        public static int Save(DMNGroups dmn)
        {
            List<string> list = new List<string>();
            // The group's link rows are deleted by Group_Id, and that statement is passed together
            // with the entity list to SaveOrUpdate.
            list.Add(string.Format(@"delete from LZ_User_Group where Group_Id = '{0}'", (dmn.Id ?? "").Replace("'", "''")));
            List<IIdentifiedBase> m_List = dmn.ToArray();
            return CommonSrv.SaveOrUpdate(m_List, list);
        }

        /// <summary>
        /// 修改角色组
        /// </summary>
        /// <param name="dmn">角色组实体对象</param>
        /// <returns></returns>
        public static int Update(DMNGroups dmn)
        {
            return CommonSrv.UpdateEntity(dmn);
        }

        /// <summary>
        /// 插入或更新角色组
        /// </summary>
        /// <param name="dmn">角色组实体对象</param>
        /// <returns></returns>
        public static int SaveOrUpdate(DMNGroups dmn)
        {
            return CommonSrv.SaveOrUpdate(dmn);
        }

        /// <summary>
        /// 判断角色组是否存在
        /// </summary>
        /// <param name="dmn">角色组实体对象</param>
        /// <returns></returns>
        public static bool Exists(DMNGroups dmn)
        {
            return CommonSrv.ExistsEntity(dmn);
        }
        /// <summary>
        /// 判断角色组是否存在
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public static bool Exists(string id)
        {
            // The table name is fixed. Only the id comes from the caller, and any count above zero
            // means it exists.
            string strCmd = string.Format(@"select count(*) from {0} where Id = '{1}'", "LZ_Groups", (id ?? "").Replace("'", "''"));
            return CommonSrv.ExecuteScalarInt(strCmd) > 0;
        }

        /// <summary>
        /// 根据编号删除角色组
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public static int Delete(string id)
        {
            // The id is bound as @Id, not formatted into the SQL. The return value is the count
            // from ExecuteNonQuery.
            string strCmd = string.Format(@"delete from {0} where Id = @Id", "LZ_Groups");
            return CommonSrv.ExecuteNonQuery(strCmd, new Pair("@Id", id));
        }
    }
}
