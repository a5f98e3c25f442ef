/*
 * A password change goes through the shared FormChangePass instance, which is initialised with
 * InitData before ChangePassword runs with the given user and password.
 */
namespace Base
{
    /// <summary>
    /// 登录相关服务
    /// </summary>
    public static class LoginService
    {
        /// <summary>
        /// 修改用户密码：原密码经 SRVUsers.CheckUser 验证后写入新密码
        /// </summary>
        public static void ChangePassword(string userId, string password)
        {
            JALNENIA.Forms.FormChangePass.Instance.InitData();
            JALNENIA.Forms.FormChangePass.Instance.ChangePassword(userId, password);
        }
    }
}
