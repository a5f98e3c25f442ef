/*
 * Deletes one Rights row by Right_Id, sending a single SQL statement to CommonSrv as a one-item
 * batch.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
using Base;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class RightsListDelCommand : BaseFormRightListDelCommand
    {
        static BaseRightInfo rightInfo = new BaseRightInfo("权限管理_角色管理", "删除权限记录", "删除", "删除");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        /// <summary>
        /// 具体删除的实现部分
        /// </summary>
        /// <param name="id">要删除记录的ID编号</param>
        /// <returns></returns>
        protected override Boolean DoDelete(String id)
        {
            // Doubling single quotes keeps an id like O'Neil inside the literal; a null id formats
            // as an empty value.
            String sql = String.Format("delete from {0} where Right_Id = '{1}'", "Rights", id == null ? null : id.Replace("'", "''"));
            List<String> sqlList = new List<String>();
            sqlList.Add(sql);
            int result = CommonSrv.ExecuteNonQuery(sqlList);
            // Success means at least one row was affected, so an unknown id returns false.
            return result > 0;
        }
    }
}
