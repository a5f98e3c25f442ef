/*
 * Provides static user data access on top of CommonSrv, mostly through SQL text in which each
 * value has its quotes doubled by SqlStr. The id-list methods use named parameters instead.
 * Passwords pass through EncryptPwd before CheckUser and ChangePassword compare or store them.
 * RefreshVResources computes each user's effective permission bits per resource and rewrites
 * LZ_User_VRes. LoadUserVRes runs that refresh whenever a database function reports that one is
 * due. Grant compares a submitted set of user grants and denials with the stored sets and saves
 * only the differences.
 */
using System;
using System.Collections.Generic;
using System.Text;
using AldaRia.Dal;
using JALNENIA.DMN;
using System.Data;
using System.Security.Cryptography;

namespace JALNENIA.SRV
{

	/// <summary>
	/// User 的摘要说明
	/// </summary>
    [Serializable]
	public class SRVUsers
	{
        /// <summary>
        /// ToArray swaps this value for ENTRY_INIT_PASSWORD before the user is saved.
        /// </summary>
        public const String INIT_PASSWORD = "LZ_USER_INIT_PASSWORD";
        private const string ENTRY_INIT_PASSWORD = "<INIT_PASSWORD_HASH>";

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlStr(string value)
        {
            // Single quotes are doubled so the value can sit inside a '...' literal in the
            // formatted SQL. For example, a'b becomes a''b. A null value stays null, and
            // string.Format renders it as empty.
            return value == null ? null : value.Replace("'", "''");
        }

        #region MyRegion
        #region public static ArrayList ToArray(DMNUsers model)
        /// <summary>
        /// 模型转化为ArrayList
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<IIdentifiedBase> ToArray(DMNUsers model)
        {
            // The user entity goes in first because FromArray reads index 0 as the DMNUsers.
            List<IIdentifiedBase> newList = new List<IIdentifiedBase>();
            newList.Add(model);

            // This changes the model itself. The list holds the same reference, so the saved
            // entity carries the replaced password.
            if (model.Password == INIT_PASSWORD)
            {
                model.Password = ENTRY_INIT_PASSWORD;
            }

            // Only HasLoaded links are saved, which is why the Load* methods set that flag. Any
            // item that is not the expected type throws on the cast.
            foreach (IIdentifiedBase obj in model.Roles)
            {
                DMNUserRole objModel = (DMNUserRole)obj;
                if (objModel.HasLoaded) newList.Add(obj);
            }
            foreach (IIdentifiedBase obj in model.Groups)
            {
                DMNUserGroup objModel = (DMNUserGroup)obj;
                if (objModel.HasLoaded) newList.Add(obj);
            }
            return newList;

        }
        #endregion
        #region public static DMNUser ToEntity(ArrayList arrayList)
        /// <summary>
        /// 把List转变为DMN
        /// </summary>
        /// <param name="dmnList"></param>
        /// <returns></returns>
        public static DMNUsers FromArray(List<IIdentifiedBase> dmnList)
        {
            // A null or empty list returns null instead of a user.
            if (dmnList == null || dmnList.Count == 0) return null;

            DMNUsers dmn = dmnList[0] as DMNUsers;
            // Roles and groups are appended to the collections already on the entity.
            foreach (IIdentifiedBase ai in dmnList)
            {
                if (ai is DMNUserRole) dmn.Roles.Add(ai as DMNUserRole);
                if (ai is DMNUserGroup) dmn.Groups.Add(ai as DMNUserGroup);
            }

            return dmn;
        }
        #endregion
        #endregion
        #region public static string EncryptPwd(string pwd)
        /// <summary>
        /// 密码加密方法
        /// </summary>
        /// <param name="pwd">密码字符串</param>
        /// <returns>加密后的密码</returns>
        public static string EncryptPwd(string pwd)
        {
            // Hashes the UTF-8 bytes with MD5, which gives 16 bytes. Base64 turns those into 24
            // characters ending in "==", and only the first 14 characters are kept. Stored
            // passwords must use the same truncation for CheckUser to match. A null pwd throws in
            // GetBytes.
            Byte[] clearBytes, hashedBytes;
            // 创建MD5对象
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            // 将密码字符串加密为Byte[]
            clearBytes = System.Text.Encoding.UTF8.GetBytes(pwd);
            // 将Byte[]再进行pwd加密
            hashedBytes = md5Hasher.ComputeHash(clearBytes);
            // 释放资源
            md5Hasher.Clear();
            // 将Byte[]加密内容转化为Base64字符类型
            string encryptedPwd = Convert.ToBase64String(hashedBytes);
            encryptedPwd = encryptedPwd.Substring(0, 14);
            return encryptedPwd;
        }
        #endregion
        #region public static int CheckUser(string userId, string password)
        /// <summary>
        /// 验证用户名和密码 是否存在
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns>返回Number</returns>
        public static int CheckUser(string userId, string password)
        {
            // Returns the number of rows whose Code and hashed password both match, which is 0
            // when they do not. This method matches on Code, while Login(userId, pass) matches on
            // Id.
            return CommonSrv.ExecuteScalarInt(string.Format("select count(*) from [LZ_Users] where Code='{0}' and Password = '{1}' ", SqlStr(userId), SqlStr(EncryptPwd(password))));
        } 
        #endregion

        public static int ChangePassword(String userId, String password)
        {
            // Returns the number of rows updated. The new password is stored in its hashed form.
            return CommonSrv.ExecuteNonQuery(String.Format("update [LZ_Users] set Password = '{1}' where Code='{0}' ", SqlStr(userId), SqlStr(EncryptPwd(password))));
        }

        public static int ChangePassword2(String userId, String password)
        {
            // Sends the same hashed form to a stored procedure instead of updating the table
            // directly.
            return CommonSrv.ExecuteNonQuery(String.Format(" exec [dbo].[dt_UpdateJZXFBUserPassword] '{0}','{1}' ", SqlStr(userId), SqlStr(EncryptPwd(password))));
        }

        #region public static string GetUserName(string userId)
        /// <summary>
        /// 获取用户名
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static string GetUserName(string userId)
        {
            // This reads from the Users table by Id, not from LZ_Users.
            return CommonSrv.ExecuteScalarStr(string.Format("select CName from [Users] where Id = '{0}'", SqlStr(userId)));
        } 
        #endregion
        #region public static ArrayList LoadUserRole(string userId)
        /// <summary>
        /// 取指定员工角色列表,角色数据信息为完全
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static List<DMNUserRole> LoadUserRole(string userId)
        {
            List<DMNUserRole> dmnList = new List<DMNUserRole>();
            // Rows are loaded by the User_Id foreign key. Each one is flagged HasLoaded so that
            // ToArray includes it when the user is saved.
            List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserRole));

            foreach (DMNUserRole dmn in list)
            {
                dmn.HasLoaded = true;
                dmnList.Add(dmn);
            }

            return dmnList;
        }
        #endregion
        #region public static List<DMNUserGroup> LoadUserGroup(string userId)
        /// <summary>
        /// 取指定员工用户组列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static List<DMNUserGroup> LoadUserGroup(string userId)
        {
            List<DMNUserGroup> dmnList = new List<DMNUserGroup>();
            List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserGroup));

            foreach (DMNUserGroup dmn in list)
            {
                dmn.HasLoaded = true;
                dmnList.Add(dmn);
            }

            return dmnList;
        }
        #endregion
        #region public static List<DMNUserRes> LoadUserRes(string userId)
        /// <summary>
        /// 取指定员工用户资源列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static List<DMNUserRes> LoadUserRes(string userId)
        {
            List<DMNUserRes> dmnList = new List<DMNUserRes>();
            // Uses the same load-and-flag pattern for the user's own resource grants.
            List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserRes));

            foreach (DMNUserRes dmn in list)
            {
                dmn.HasLoaded = true;
                dmnList.Add(dmn);
            }

            return dmnList;
        }
        #endregion
        #region public static List<DMNUserResDis> LoadUserResDis(string userId)
        /// <summary>
        /// 取指定员工用户资源禁止列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static List<DMNUserResDis> LoadUserResDis(string userId)
        {
            List<DMNUserResDis> dmnList = new List<DMNUserResDis>();
            // Uses the same pattern for the user's own resource denials.
            List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserResDis));

            foreach (DMNUserResDis dmn in list)
            {
                dmn.HasLoaded = true;
                dmnList.Add(dmn);
            }

            return dmnList;
        }
        #endregion
        #region public static List<DMNUserVRes> LoadUserVRes(string userId)
        /// <summary>
        /// 取指定员工用户资源列表
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static List<DMNUserVRes> LoadUserVRes(string userId)
        {
            // When the database function returns a positive number, the table is recomputed before
            // it is read, so the rows returned below are current.
            if (CommonSrv.ExecuteScalarInt(string.Format("select dbo.fun_GetNeedCalVRes('{0}')", SqlStr(userId))) > 0) 
            {
                RefreshVResources(userId);
            }

            List<DMNUserVRes> dmnList = new List<DMNUserVRes>();
            List<IIdentifiedBase> list = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserVRes));

            foreach (DMNUserVRes dmn in list)
            {
                dmn.HasLoaded = true;
                dmnList.Add(dmn);
            }

            return dmnList;
        }
        #endregion

        #region public static string GetRoleNames(string roleId)
        /// <summary>
        /// 取角色名列表
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public static string GetRoleNames(string roleId)
        {
            return CommonSrv.ExecuteScalarStr(string.Format("select dbo.fun_GetUserRoleNames('{0}')", SqlStr(roleId)));
        }
        #endregion
        #region public static string GetGroupNames(string groupId)
        /// <summary>
        /// 取用户组名列表
        /// </summary>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static string GetGroupNames(string groupId)
        {
            return CommonSrv.ExecuteScalarStr(string.Format("select dbo.fun_GetUserGroupNames('{0}')", SqlStr(groupId)));
        } 
        #endregion
        #region public static int RefreshVResources(string userId)
        /// <summary>
        /// 刷新当前登录操作员的VUserRes资源 
        /// 编码表为资源表中Code,权利为多个角色合一后的权利码
        /// 只要有一个角色要求具有资源权利，则该权利码不变
        /// 要求写资源进行权利禁止时，则对应位置为0
        /// </summary>
        /// <returns></returns>
        public static int RefreshVResources(string userId)
        {
            //取用户角色资源列表
            List<IIdentifiedBase> dmnList1 = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserRoleRes), "Res_Id");
            //合并相同资源
            MergeResources(dmnList1);

            //取角色禁止资源列表
            List<IIdentifiedBase> dmnList1Dis = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserRoleResDis), "Res_Id");
            //合并相同资源
            MergeResources(dmnList1Dis);
            //角色集加操作禁止后得到最终角色资源集
            MergeResourcesDis(dmnList1, dmnList1Dis);


            //取用户资源列表
            List<IIdentifiedBase> dmnList2 = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserRes), "Res_Id");

            //合并相同资源
            MergeResources(dmnList2, dmnList1);

            //取用户禁止资源列表
            List<IIdentifiedBase> dmnList2Dis = CommonSrv.LoadEntityFKList("User_Id", userId, typeof(DMNUserResDis), "Res_Id");

            //用户及角色集加操作禁止后得到最终用户资源集
            MergeResourcesDis(dmnList2, dmnList2Dis);

            // 遍历用户个人资源列表
            List<IIdentifiedBase> newList = new List<IIdentifiedBase>();
            // By this point dmnList2 holds the user's grants with role grants ORed in and
            // role-only entries appended, with role denials and user denials masked out. For
            // example, roles grant 1 and 2 on R, giving 3. A role denial of 2 leaves 1. A user
            // grant of 4 gives 5. A user denial of 1 leaves 4, which is what gets stored.
            DMNUserVRes vres1;
            foreach (DMNUserRes idm2 in dmnList2)
            {
                vres1 = new DMNUserVRes();
                // Entries whose bits were all cleared, or that are not positive, get no row.
                if (idm2.ResOperate > 0)
                {
                    CommonSrv.CopyEntityValues(idm2, vres1);
                    newList.Add(vres1);
                }
            }

            List<string> sqlList = new List<string>();
            // The user's existing rows are removed through the extra SQL handed to SaveOrUpdate
            // together with the new rows.
            sqlList.Add(string.Format("delete from LZ_User_VRes where User_Id = '{0}'", SqlStr(userId)));
            int ret = CommonSrv.SaveOrUpdate(newList, sqlList);

            if (ret > 0)
            {
                // NeedCalRes is reset only when the save reports more than 0.
                CommonSrv.ExecuteNonQuery(string.Format("update LZ_Users set NeedCalRes = '0' where Id = '{0}'", SqlStr(userId)));
            }
            return ret;
        }

        #region private static void MergeResource(List<IIdentifiedBase> list)
        /// <summary>
        /// 将资料列表中相同的资料权限合并
        /// </summary>
        /// <param name="list"></param>
        private static void MergeResources(List<IIdentifiedBase> list)
        {
            // The list is walked from the end so that removing an item does not shift the indices
            // still to be visited. Only consecutive entries with the same ResId are merged. For
            // example, [A:1, A:2, B:4] becomes [A:3, B:4].
            DMNUserRes dmnOld = null;
            for (int i = list.Count - 1; i > -1; i--)
            {
                DMNUserRes dmn = list[i] as DMNUserRes;
                if (dmnOld == null || dmn.ResId != dmnOld.ResId)
                {
                    dmnOld = dmn;
                }
                else
                {
                    dmnOld.ResOperate |= dmn.ResOperate;
                    list.Remove(dmn);
                }
            }
        } 
        /// <summary>
        /// Each source entry ORs in the bits of destination entries with the same ResId.
        /// Destination entries with no match are appended to listSrc. They are the same objects, so
        /// later masking also changes them inside listDest.
        /// </summary>
        private static void MergeResources(List<IIdentifiedBase> listSrc, List<IIdentifiedBase> listDest)
        {
            List<IIdentifiedBase> dmnListTemp = new List<IIdentifiedBase>();
            // The list is copied so that removals here leave listDest's own membership unchanged.
            dmnListTemp.AddRange(listDest);

            foreach (DMNUserRes dmnSrc in listSrc)
            {
                // A matched entry is removed from the copy, so it merges into only the first
                // source entry with that ResId.
                for (int i = dmnListTemp.Count - 1; i > -1; i--)
                {
                    DMNUserRes dmnTemp = dmnListTemp[i] as DMNUserRes;
                    if (dmnSrc.ResId == dmnTemp.ResId)
                    {
                        dmnSrc.ResOperate |= dmnTemp.ResOperate;
                        dmnListTemp.Remove(dmnTemp);
                    }
                }
            }

            listSrc.AddRange(dmnListTemp);
        }
        private static void MergeResourcesDis(List<IIdentifiedBase> listSrc, List<IIdentifiedBase> listDisDest)
        {
            foreach (DMNUserRes dmnSrc in listSrc)
            {
                foreach (DMNUserRes dmnTemp in listDisDest)
                {
                    if (dmnSrc.ResId == dmnTemp.ResId)
                    {
                        // XOR with -1 flips every bit, so the denied bits are cleared. For
                        // example, 7 & (2 ^ -1) = 7 & ~2 = 5.
                        dmnSrc.ResOperate &= dmnTemp.ResOperate ^ -1;
                    }
                }
            }
        }
        #endregion
        #endregion

        public static List<DMNUserVRes> Login(string userId)
        {
            // Returns the effective resources, refreshing them first when that is due.
            return LoadUserVRes(userId);
        }

        #region public static int Login(string userId, string  pass)
        /// <param name="userId">根据员工号登录</param>
        /// <returns></returns>
        public static int Login(string userId,string pass)
        {
            // Returns -1 when the account is marked disabled with '是'. Otherwise it returns the
            // count of enabled rows whose Id and Password match. pass is compared as given,
            // without EncryptPwd.
            int ret = CommonSrv.ExecuteScalarInt(string.Format("select count(*) from LZ_Users where Id='{0}' and Disabled = '是'", SqlStr(userId), SqlStr(pass)));
            if (ret > 0)
            {
                return -1;
            }
            else
            {
                ret = CommonSrv.ExecuteScalarInt(string.Format("select count(*) from LZ_Users where Id='{0}' and Password ='{1}' and Disabled <> '是'", SqlStr(userId), SqlStr(pass)));
                return ret;
            }
        }
        #endregion
        
        #region public static int DeleteList(string idList)
        /// <summary>
        /// 删除列表 多个Id通过“,”分隔
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static int DeleteList(string idList)
        {
            // The comma-separated id list is passed as a parameter and not formatted into the SQL.
            return CommonSrv.ExecuteNonQuery(string.Format("exec dbo.dt_delsel_Users @idlist"), new Pair("@idlist", idList));
        }
        #endregion
        #region public static DataTable PrintList(string idList)
        /// <summary>
        /// 打印数据列表 多个Id通过“,”分隔
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static DataTable GetPrintData(string idList)
        {
            return CommonSrv.ExecuteQuery(string.Format("exec dbo.dt_getsel_Users @idlist"), new Pair("@idlist", idList));
        }
        #endregion
        #region public static int AuditList(string idList)
        /// <summary>
        /// 审核列表 多个Id通过“,”分隔
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static int AuditList(string idList)
        {
            // The procedure's second argument is 0 here and 1 in UnAuditList.
            return CommonSrv.ExecuteNonQuery(string.Format("exec dbo.dt_auditsel_Users @idlist,0"), new Pair("@idlist", idList));
        }
        #endregion
        #region public static int UnAuditList(string idList)
        /// <summary>
        /// 反审核列表 多个Id通过“,”分隔
        /// </summary>
        /// <param name="idList"></param>
        /// <returns></returns>
        public static int UnAuditList(string idList)
        {
            return CommonSrv.ExecuteNonQuery(string.Format("exec dbo.dt_auditsel_Users @idlist,1"), new Pair("@idlist", idList));
        }
        #endregion

        #region public static DMNUser Load(string userId)
        /// <summary>
        /// 加载User模型对象
        /// </summary>
        /// <param name="userId">userId为用户登录名</param>
        /// <returns>否则,返回null</returns>
        public static DMNUsers Load(string userId)
        {
            DMNUsers dmn = CommonSrv.LoadEntity(typeof(DMNUsers), userId) as DMNUsers;
            return dmn;
        }
        #endregion
        #region public static int Save(DMNUser dmn)
        /// <summary>
		/// 保存DMNUser对象，根据DMN.Action为Insert或者Update来决定操作.
		/// </summary>
		/// <param name="dmn">需要保存的对象</param>
		/// <returns>>0 成功<=0失败</returns>
        public static int Save(DMNUsers dmn)
        {
            List<string> sqlList = new List<string>();
            // All of the user's role and group links are deleted through the extra SQL, then
            // rewritten from the list the entity returns.
            sqlList.Add(string.Format("delete from LZ_User_Role where User_Id = '{0}'", SqlStr(dmn.Id)));
            sqlList.Add(string.Format("delete from LZ_User_Group where User_Id = '{0}'", SqlStr(dmn.Id)));

            List<IIdentifiedBase> list = dmn.ToArray();

            return CommonSrv.SaveOrUpdate(list, sqlList);

        }
        #endregion 
        #region public static int Update(DMNUser dmn)
        /// <summary>
        /// 更新User对象.
        /// </summary>
        /// <param name="dmn">对象.</param>
        /// <returns>是否正确保存,>0 成功,=0 错误.</returns>
        public static int Update(DMNUsers dmn)
        {
                return CommonSrv.UpdateEntity(dmn);
        }
        #endregion
        #region public static int SaveOrUpdate(DMNUser dmn)
        /// <summary>
        /// 新增一切实体类对象.
        /// dmn.Action = 1 代表更新保存操作
        /// dmn.Action = 0 代表增加保存操作
        /// </summary>
        /// <param name="dmn">实体类对象.</param>
        /// <returns>是否正确保存;>0保存成功,0保存失败.</returns>
        public static int SaveOrUpdate(DMNUsers dmn)
        {
            return CommonSrv.SaveOrUpdate(dmn);
        }
        /// <summary>
        /// 新增一切实体类对象.
        /// dmn.Action = 1 代表更新保存操作
        /// dmn.Action = 0 代表增加保存操作
        /// </summary>
        /// <param name="dmn">实体类对象.</param>
        /// <returns>是否正确保存;>0保存成功,0保存失败.</returns>
        public static int SaveOrUpdate(DMNUsers dmn, LZDataAction action)
        {
            // Add calls AddEntity. Every other action, including Delete, calls UpdateEntity.
            if (action == LZDataAction.Add) return CommonSrv.AddEntity(dmn);
            else return CommonSrv.UpdateEntity(dmn);
        }
        #endregion

        #region public static bool Exists(DMNUsers dmn)
        /// <summary>
        /// 依关键词进行存在性检查
        /// </summary>
        /// <param name="dmn"></param>
        /// <returns></returns>
        public static bool Exists(DMNUsers dmn)
        {
            return CommonSrv.ExistsEntity(dmn);
        }
        /// <summary>
        /// 依关联key的数据是否存在
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool Exists(string id)
        {
            // The result is true if the text matches either an Id or a Code.
            string sql = string.Format("select count(*) from {0} where Id = '{1}' or Code = '{1}'", "LZ_Users", SqlStr(id));
            return CommonSrv.ExecuteScalarInt(sql) > 0;
        } 
        #endregion

        #region public static int Delete(string userId)
        /// <summary>
        /// 删除User对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns>是否正确保存,>0 成功,=0 错误.</returns>
        public static int Delete(string id)
        {
            // The id is bound as a parameter.
            int iret = CommonSrv.ExecuteNonQuery(string.Format("delete from {0} where Id = @Id", "LZ_Users"), new Pair("@Id", id));
            return iret;
        }
        #endregion

        #region public static int Grant(List<IIdentifiedBase> list, string userId)
        /// <summary>
        /// 用户资源授权表用户，资源授权
        /// </summary>
        /// <param name="list"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public static int Grant(List<IIdentifiedBase> list, string userId)
        {
            // The stored grants and denials are loaded so they can be compared with the submitted
            // list.
            List<DMNUserRes> oldList = LoadUserRes(userId);
            List<DMNUserResDis> oldListDis = LoadUserResDis(userId);
            // Denials are copied into a DMNUserRes list so the same matching helper can handle
            // them.
            List<DMNUserRes> oldListDisRes = new List<DMNUserRes>();
            foreach (DMNUserResDis dis in oldListDis)
            {
                oldListDisRes.Add(dis);
            }

            //生成人员的授权资源 并写入人员资源表
            List<IIdentifiedBase> addList = new List<IIdentifiedBase>();
            List<IIdentifiedBase> editList = new List<IIdentifiedBase>();
            List<IIdentifiedBase> delList = new List<IIdentifiedBase>();

            // Null entries are skipped. Types are matched exactly, so subclasses such as
            // DMNUserRoleResDis fall into the empty branch and are ignored.
            for (int i = list.Count - 1; i > -1; i--)
            {
                IIdentifiedBase dmn = list[i];
                if (dmn == null)
                {
                    continue;
                }

                DMNUserRes res = dmn as DMNUserRes;          
                // 依关键词带出数据
                if (dmn.GetType() == typeof(DMNUserRes))
                {
                    AddToList(addList, editList, dmn, Grant(list, oldList, res));
                }
                else if (dmn.GetType() == typeof(DMNUserResDis))
                {
                    AddToList(addList, editList, dmn, Grant(list, oldListDisRes, res));
                }
                else
                {
                }
            }

            // Whatever the helper did not remove was absent from the submitted list, so it is
            // deleted.
            foreach (DMNUserRes res in oldList)
            {
                delList.Add(res);
            }

            foreach (DMNUserRes res in oldListDisRes)
            {
                delList.Add(res);
            }
            return CommonSrv.SaveOrUpdate(addList, editList, delList);
        } 

        /// <summary>
        /// Looks up dmn's ResId among the old entries. It returns Add when there is no match and
        /// Update when the match has different bits. It returns Delete when the match has equal
        /// bits, which AddToList treats as unchanged. For example, old R:3 with new R:3 gives
        /// Delete, new R:5 gives Update, and new S gives Add.
        /// </summary>
        private static LZDataAction Grant(List<IIdentifiedBase> newList, List<DMNUserRes> oldList, DMNUserRes dmn)
        {

            LZDataAction ret = LZDataAction.Delete;

            bool found = false;
            for (int i = oldList.Count - 1; i > -1; i--)
            {
                DMNUserRes dmn1 = oldList[i];
                found = dmn.ResId == dmn1.ResId;
                if (found && dmn.ResOperate != dmn1.ResOperate) ret = LZDataAction.Update;
                if (found)
                {
                    // Removing the matched entry marks it as kept, so it is not queued for
                    // deletion.
                    oldList.Remove(oldList[i]);
                    break;
                }
            }
            if (!found)
                ret = LZDataAction.Add;

            return ret;
        }

        private static void AddToList(List<IIdentifiedBase> addList, List<IIdentifiedBase> editList, IIdentifiedBase dmn, LZDataAction act)
        {
            switch (act)
            {
                case LZDataAction.Add:
                    addList.Add(dmn);
                    break;
                case LZDataAction.Update:
                    editList.Add(dmn);
                    break;
                // Here Delete stands for an unchanged match, so nothing is queued.
                case LZDataAction.Delete:
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
