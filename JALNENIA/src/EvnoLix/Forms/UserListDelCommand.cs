/*
 * Deletes one user row by id and reports success when at least one row was affected.
 */
using System;
using System.Collections.Generic;
using EvnoLix.Common;
using EvnoLix.Common.SRV;
using Base.Forms;

namespace EvnoLix.Forms
{
    public class UserListDelCommand : BaseFormRightListDelCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        private static Base.RightInfo rightInfo =
                   new Base.BaseRightInfo(
                  "权限管理_用户管理", "删除用户", "删除", "删除");

        protected override bool DoDelete(string id)
        {
            // Single quotes are doubled so the id stays inside the quoted literal; for example,
            // O'Neil becomes O''Neil. A null id is formatted as an empty string.
            string safeId = id == null ? null : id.Replace("'", "''");
            string sql = string.Format("delete from {0} where Id = '{1}'","User",safeId);
            System.Collections.Generic.List<string> sqlList = new System.Collections.Generic.List<string>();
            sqlList.Add(sql);
            
            int i = CommonSrv.ExecuteNonQuery(sqlList);

            return i > 0;
        }
    }
}
