/*
 * Replaces a user's role links in two steps: it deletes every user_role row for the given user id,
 * then saves the supplied list and returns the count from CommonSrv.SaveOrUpdate.
 */
namespace EvnoLix.Common.SRV
{
    using System;
    using System.Data.OleDb;
    using EvnoLix.Common.DMN;
    using System.Collections.Generic;

    /// <summary>
    /// 用户角色服务类.
    /// </summary>
    /// <remarks>删除用户原有角色后保存新的角色列表。</remarks>
    internal static class SRVUsers
    {
        public static int SaveOrUpdate(List<DMNBase> dmnList, string id)
        {
            // A null id becomes an empty string, and single quotes are doubled so that the id
            // stays inside the SQL string literal.
            CommonSrv.ExecuteNonQuery(string.Format("delete from user_role where user_id = '{0}' ", (id ?? string.Empty).Replace("'", "''")));
            int i = CommonSrv.SaveOrUpdate(dmnList);
            return i;
        }
    }
}
