/*
 * Opens the group list window. There is one shared FormFindGroup, rebuilt when it is missing or
 * disposed. Its find name and popup menu path are set again on every access, so a rebuilt window
 * gets the same settings.
 */
using Base.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Base;

namespace EvnoLix.Forms
{
    public class GroupAllCommand : BaseFormRightDisplayCommand
    {
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("用户模块_分组管理", "用户模块_分组管理", "查看", "查看");
        protected static FormFindGroup m_instance = null;
        protected override DockContent Instance
        {
            get
            {
                if ((m_instance == null) || (m_instance.IsDisposed)) m_instance = new FormFindGroup();
                m_instance.FindName = "v_aj2_group_list";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Group";
                return m_instance;
            }
        }
    }
}
