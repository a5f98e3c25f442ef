/*
 * Opens the shared user search form after a view-rights check, using the base class's Run. Each
 * access to Instance sets the form's search name, its view command and its context menu path
 * before the form is returned.
 */
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 查看用户信息命令
    /// </summary>
    public class UserAllCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// The form is kept until it is disposed and then replaced on the next access.
        /// </summary>
        protected static FormFindUser m_instance = null;

        private static RightInfo rightInfo
            = new BaseRightInfo("用户模块_用户管理", "用户模块_用户管理", "查看", "查看");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                    m_instance = new FormFindUser();

                m_instance.FindName = "v_lz_user";
                // Replaced only when it is missing or not a UserViewCommand, so an existing one,
                // including any subclass instance, is kept across openings.
                if (null == (m_instance.ViewCommand as UserViewCommand))
                    m_instance.ViewCommand = new UserViewCommand();

                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/User";

                return m_instance;
            }
        }
    }
}
