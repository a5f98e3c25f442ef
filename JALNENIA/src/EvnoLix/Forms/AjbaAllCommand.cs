/*
 * Exposes a permission descriptor and one shared FormFindUser window, recreated only when it is
 * missing or disposed.
 */
using System.Windows.Forms;
using Base;
using JALNENIA;
using JALNENIA.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace EvnoLix.Forms
{
    /// <summary>
    /// 安监备案
    /// </summary>
    public class AjbaAllCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// Static, so every use of this command shares the same window.
        /// </summary>
        protected static FormFindUser m_instance = null;

        private static RightInfo rightInfo = new BaseRightInfo("项目管理_安监备案","项目管理_安监备案","查看","查看");

        protected override RightInfo RightInfo {
            get { return rightInfo; }
        }

        /// <summary>
        /// 系统单实例对象
        /// </summary>
        protected override DockContent Instance {
            get {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindUser();
                // FindName is set on every access, not only on creation, so a reused window is
                // always pointed back at this view.
                m_instance.FindName = "v_ajba_yes";
                return m_instance;
            }
        }
    }
}
