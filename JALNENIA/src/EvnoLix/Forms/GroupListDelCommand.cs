/*
 * Deletes one group row by Id through a single SQL statement and reports true only when at least
 * one row was affected.
 */
using System;
using System.Collections.Generic;
using Base;
using Base.Forms;
using EvnoLix.Common.SRV;

namespace EvnoLix.Forms
{
    public class GroupListDelCommand : BaseFormRightListDelCommand
    {
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_分组管理", "删除分组", "删除", "删除");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        protected override bool DoDelete(string id)
        {
            // A null Id becomes empty and single quotes are doubled, so Id a'b gives the condition
            // Id = 'a''b'.
            string sql = string.Format("delete from {0} where Id = '{1}'", "[group]", (id ?? string.Empty).Replace("'", "''"));
            List<string> list = new List<string>();
            list.Add(sql);
            int Ret = CommonSrv.ExecuteNonQuery(list);

            return Ret > 0;
        }
    }
}
