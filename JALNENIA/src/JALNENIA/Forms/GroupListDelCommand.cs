/*
 * A list delete command guarded by a delete right on group management; DoDelete removes one row
 * from the group table by Id.
 */
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
using JALNENIA.SRV;
using AldaRia.Forms;
using AldaRia.Dal;
namespace JALNENIA.Forms
{
    public class GroupListDelCommand : BaseFormRightListDelCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override bool DoDelete(string id)
        {
            // group is a reserved SQL word, hence the brackets; quotes in the id are doubled, and
            // null becomes an empty string.
            string sql = string.Format("delete from {0} where Id = '{1}'", "[group]", (id ?? "").Replace("'", "''"));
            List<string> sqlCollection = new List<string>();
            sqlCollection.Add(sql);
            int r = CommonSrv.ExecuteNonQuery(sqlCollection);
            // An id that matches no row affects zero rows and returns false.
            return r > 0;
        }
        // 权限管理
        private static Base.RightInfo rightInfo = new Base.BaseRightInfo("权限管理_分组管理", "删除分组", "删除", "删除");
    }
}
