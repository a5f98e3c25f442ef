/*
 * Saves a list of authorization entries and then has a stored procedure drop, for the given key,
 * the entries not named in the list. Each method works in the same order: save or update the whole
 * list, build a pipe-delimited string of Ids, then run the delete procedure with the key and that
 * string. SaveUserRole and Save call the user-role procedure, and SaveRoleUser calls the role-user
 * one. The returned count comes from the save step only, not from the delete.
 */
using System.Collections.Generic;
using System.Text;
using EvnoLix.Common.DMN;

namespace EvnoLix.Common.SRV
{
    public static class SRVUserRole
    {
        /// <summary>
        /// 根据授权清单保存用户的授权信息。
        /// </summary>
        public static int SaveUserRole(List<DMNBase> dmnList, string id)
        {
            int result = CommonSrv.SaveOrUpdate(dmnList);
            // The string starts with "|" and each matching item adds "Id|", so Ids a and b give
            // "|a|b|"; with no matching item it stays "|". Only items of type DMNAj_JlzgNr add
            // their Id.
            StringBuilder undelList = new StringBuilder("|", 500);
            foreach (DMNBase dmn in dmnList)
            {
                if (dmn is DMNAj_JlzgNr) undelList.Append(string.Format("{0}|", dmn.Id));
            }
            //删除未选择的授权
            string sql = "exec dbo.dt_delunsel_user_role @fk, @undellist";
            CommonSrv.ExecuteNonQuery(sql, 
                new AldaRia.Dal.Pair("@fk", id), 
                new AldaRia.Dal.Pair("@undellist", undelList.ToString()));
            return result;
        }
        /// <summary>
        /// 根据授权清单保存用户的授权信息。
        /// </summary>
        public static int Save(List<DMNBase> dmnList, string id)
        {
            int result = CommonSrv.SaveOrUpdate(dmnList);
            StringBuilder undelList = new StringBuilder("|", 500);
            foreach (DMNBase dmn in dmnList)
            {
                if (dmn is DMNAj_JlzgNr) undelList.Append(string.Format("{0}|", dmn.Id));
            }
            //删除未选择的授权
            string sql = "exec dbo.dt_delunsel_user_role @fk, @undellist";
            CommonSrv.ExecuteNonQuery(sql,
                new AldaRia.Dal.Pair("@fk", id),
                new AldaRia.Dal.Pair("@undellist", undelList.ToString()));
            return result;
        }
        /// <summary>
        /// 根据授权清单保存用户的授权信息。
        /// </summary>
        public static int SaveRoleUser(List<DMNBase> dmnList, string id)
        {
            int result = CommonSrv.SaveOrUpdate(dmnList);
            StringBuilder undelList = new StringBuilder("|", 500);
            foreach (DMNBase dmn in dmnList)
            {
                if (dmn is DMNAj_JlzgNr) undelList.Append(string.Format("{0}|", dmn.Id));
            }
            //删除未选择的授权
            string sql = "exec dbo.dt_delunsel_role_user @fk, @undellist";
            CommonSrv.ExecuteNonQuery(sql, 
                new AldaRia.Dal.Pair("@fk", id), new AldaRia.Dal.Pair("@undellist", undelList.ToString()));
            return result;
        }
    }
}
