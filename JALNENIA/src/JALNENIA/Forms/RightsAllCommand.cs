using System.Windows.Forms;
using ICSharpCode.Core;
using Base;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// Opens the rights search form, which is shared through a static field and rebuilt only after
    /// it has been disposed.
    /// </summary>
    public class RightsAllCommand : BaseFormRightDisplayCommand
    {
        protected static FormFindRights m_instance = null;

        static BaseRightInfo rightInfo = new BaseRightInfo("用户模块_权限管理", "查询权限", "查看", "查看");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindRights();
                // The view command is set only when it is missing or of another type, so an
                // existing one is kept.
                if (m_instance.ViewCommand as RightsViewCommand == null)
                    m_instance.ViewCommand = new RightsViewCommand();
                // The find name, filter and menu path are set again on every access, so they apply to a
                // reused form as well.
                m_instance.FindName = "Rights";
                m_instance.AddWhere = "";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Right";
                return m_instance;
            }
        }
    }
}
