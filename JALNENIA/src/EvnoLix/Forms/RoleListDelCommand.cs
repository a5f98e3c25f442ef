/*
 * Deletes one role row by its Id for the list delete command, under the delete right declared
 * here.
 */
using System;
using System.Collections.Generic;
using Base;
using EvnoLix.Common.SRV;
using MelreNo.Forms.Common;
using EvnoLix.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Base.Forms;
namespace EvnoLix.Forms
{
    public class RoleListDelCommand : BaseFormRightListDelCommand 
    {
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        /// <summary>
        /// 模块名称
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_角色管理", "删除", "删除", "删除");

        protected override bool DoDelete(string id)
        {
            // Doubling single quotes keeps the id inside the quoted SQL literal; a null id stays
            // null, and string.Format writes it as an empty literal.
            string safeId = id == null ? null : id.Replace("'", "''");
            string deleteStr = string.Format("delete from {0} where Id = '{1}'", "Role", safeId); 
            List<string> sql = new List<string>();
            sql.Add(deleteStr);
            int iret = CommonSrv.ExecuteNonQuery(sql);

            // Success means at least one row was affected; an id that matches no row returns
            // false.
            return iret > 0;
        }
    }
}
