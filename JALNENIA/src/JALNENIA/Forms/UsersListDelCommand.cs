/*
 * Delete command for the user list, guarded by the user management delete right, that removes one
 * user per call through the dt_del_lzusers stored procedure.
 */
using System;
using JALNENIA.SRV;
using JALNENIA.DMN;
using Base;
using JALNENIA;

namespace JALNENIA.Forms
{
    public class UsersListDelCommand : TetherFormListDelCommand
    {
        private static RightInfo rightInfo
            = new BaseRightInfo("系统管理_用户管理", "删除用户", "4", "删除");
       
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }
     

        /// <summary>
        /// 删除一个Id 删除正确返回true 删除不成功返回false；
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        protected override bool DoDelete(string id)
        {
            //通过存储过程来删除
            string sql = string.Format("EXEC [dbo].dt_del_lzusers '{0}'", (id ?? "").Replace("'", "''"));

            // Single quotes in the id are doubled and a null id becomes empty before the call.
            CommonSrv.ExecuteNonQuery(sql);
            // True is returned whenever the call completes without an exception; the number of
            // affected rows is not checked.
            return true;
        }
    }
}
