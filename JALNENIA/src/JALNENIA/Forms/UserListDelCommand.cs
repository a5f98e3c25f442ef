/*
 * Deletes a user row by key, as the delete step of the base list-delete command.
 */
using System;
using System.Collections.Generic;
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 删除用户信息命令
    /// </summary>
    public class UserListDelCommand : BaseFormRightListDelCommand
    {
        private static RightInfo rightInfo
            = new BaseRightInfo("权限管理_用户管理", "删除用户", "删除", "删除");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        protected override bool DoDelete(string id)
        {
            // Doubling single quotes keeps the key inside the literal: key o'k gives delete from
            // [User] where Id = 'o''k'. A null key becomes an empty string.
            string safeId = null == id ? null : id.Replace("'", "''");
            // The square brackets quote User as a table name in the SQL text.
            string sql = string.Format("delete from {0} where Id = '{1}'",
                "[User]", safeId);

            List<string> ls = new List<string>();
            ls.Add(sql);
            int num = SRV.CommonSrv.ExecuteNonQuery(ls);

            // True only when the service reports at least one affected row.
            return num > 0;
        }
    }
}
