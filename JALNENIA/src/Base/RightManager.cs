/*
 * Process-wide holder for the current IRight, which stays null until startup code assigns it.
 */
namespace Base
{
    /// <summary>
    /// 当前登录用户的权限对象，程序启动时设置
    /// </summary>
    public static class RightManager
    {
        private static IRight _rightInfo;

        public static IRight RightInfo
        {
            get { return _rightInfo; }
            set { _rightInfo = value; }
        }
    }
}
