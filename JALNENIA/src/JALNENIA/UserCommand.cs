/*
 * Three menu commands act on their owner: one asks the Workbench to log in, one always throws, and
 * one passes the Workbench's RightInfo user id and password to LoginService.ChangePassword.
 */
namespace JALNENIA
{
    using Base;
    using ICSharpCode.Core;
    using JALNENIA.Forms;
    using System;
    using System.Runtime.CompilerServices;

    public class UserLoginCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            ((Workbench) base.Owner).Login();
        }    
    }

    public class ExceptionTestCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            throw new Exception("异常测试命令！");
        }
    }

    public class ChangePassCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            // Owner must be a Workbench, or this cast throws InvalidCastException;
            // UserLoginCommand casts the same way.
            Workbench owner = (Workbench) base.Owner;

                LoginService.ChangePassword(owner.RightInfo.UserId, owner.RightInfo.Password);
        }
    }
}
