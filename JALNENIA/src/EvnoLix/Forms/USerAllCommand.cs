/*
 * Opens the user search form under the view right in rightInfo and hands the framework one shared
 * FormFindUser.
 */
using EvnoLix.Common;
using Base.Forms;

namespace EvnoLix.Forms
{
    public class UserAllCommand : BaseFormRightDisplayCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        private static Base.RightInfo rightInfo =
                  new Base.BaseRightInfo(
                  "用户模块_用户管理", "用户模块_用户管理", "查看", "查看");
        protected static FormFindUser m_instance = null;
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                // m_instance is static, so every UserAllCommand shares one form, and a disposed
                // form is replaced. On every access the find name and the context menu path are
                // set again, and so is the view command unless it is already a UserViewCommand.
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindUser();
                m_instance.FindName = "v_aj2_user";
                if (m_instance.ViewCommand as UserViewCommand ==null)
                    m_instance.ViewCommand =new UserViewCommand();
                m_instance.ContentMenuPath ="/Workbench/MainPopMenu/User";
                return m_instance;
            }

        }
    }
}
