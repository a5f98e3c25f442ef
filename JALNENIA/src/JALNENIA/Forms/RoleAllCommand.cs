/*
 * Opens the shared role search form after a view-rights check, using the base class's Run.
 */
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 查看角色信息命令
    /// </summary>
    public class RoleAllCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// One form is reused until it is disposed, then replaced on the next access.
        /// </summary>
        protected static FormFindRole m_instance = null;

        private static RightInfo rightInfo
            = new BaseRightInfo("用户模块_角色管理", "用户模块_角色管理", "查看", "查看");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                    m_instance = new FormFindRole();

                // FindName and the context menu path are set again on every access, so a reused
                // form always gets these values back.
                m_instance.FindName = "Role";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Role";

                return m_instance;
            }
        }
    }
}
