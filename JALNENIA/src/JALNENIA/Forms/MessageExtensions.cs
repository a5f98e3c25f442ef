/*
 * Forwards to UCGUIHelper.MessageToUserError, so a refusal string can be shown with
 * message.MessageToUserError().
 */
namespace JALNENIA.Forms
{
    /// <summary>
    /// 提示文字的扩展方法（权限检查返回的提示直接显示）
    /// </summary>
    public static class MessageExtensions
    {
        /// <summary>
        /// 以错误框显示提示文字
        /// </summary>
        public static void MessageToUserError(this string message)
        {
            UCGUIHelper.MessageToUserError(message);
        }
    }
}
