/*
 * Opens the group list form, which is guarded by a view right. One FormFindGroup is kept in a
 * static field and rebuilt once it is disposed.
 */
using ICSharpCode.Core;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;
using AldaRia.Dal;
using JALNENIA.Forms;
namespace JALNENIA.Forms
{
    public class GroupAllCommand : BaseFormRightDisplayCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        #region 实例化接口
        /// <summary>
        /// Static, so every instance of this command shares one form.
        /// </summary>
        protected static FormFindGroup m_instance = null;
        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindGroup();
                // FindName and ContentMenuPath are reapplied on every access, which overwrites any
                // change made to them elsewhere.
                m_instance.FindName = "v_aj2_group_list";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Group";
                return m_instance;
            }
        }

        #endregion

        // 权限管理
        private static Base.RightInfo rightInfo = new Base.BaseRightInfo("用户模块_分组管理", "用户模块_分组管理", "查看", "查看");

    }
}
