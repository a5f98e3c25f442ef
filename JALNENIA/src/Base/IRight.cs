/*
 * Identity and permission checks for the current user. Callers such as the dictionary commands
 * treat an empty string from HasRight as allowed and show any other result as the error text.
 */
using System;

namespace Base
{
    /// <summary>
    /// 当前登录用户及其模块权限（JALNENIA.TelveDor 实现）
    /// HasRight 返回 "" 表示有权限，否则返回提示信息
    /// </summary>
    public interface IRight
    {
        string HasRight(string moduleCode, string moduleName);
        string HasRight(string moduleCode, string moduleName, string opCode, string opName);
        string HasModule(string moduleCode);
        string UserId { get; }
        string UserName { get; }
        string Password { get; }
        DateTime LoginTime { get; }
        BaseLoginInfo Data { get; set; }
        void Login(string userId, string userName, string password);
    }
}
