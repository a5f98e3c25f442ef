/*
 * Opens the role search window behind the role management view right. One FormFindRole is shared
 * by every instance of this command through a static field and is rebuilt only after it has been
 * disposed.
 */
using Base.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ICSharpCode.Core;
using EvnoLix.Forms;
using System.Windows.Forms;
using MelreNo.Forms.Common;

namespace EvnoLix.Forms
{
    /// <summary>
    /// 查看角色
    /// </summary>
    public class RoleAllCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// 模块名称
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("用户模块_角色管理", "用户模块_角色管理", "查看", "查看");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        protected static FormFindRole m_instance = null;

        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed) m_instance = new FormFindRole();
                // FindName and ContentMenuPath are set again on every access, including when the
                // existing form is reused.
                m_instance.FindName = "Role";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Role";
                return m_instance;
            }
        }
    }
}
