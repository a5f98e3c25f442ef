/*
 * Opens the role edit form for the row selected in the owning list, after a rights check. One
 * FormEditRole is kept in a static field, shared by all instances of this command and rebuilt only
 * after it has been disposed. Run checks the right, then initialises the form, sets its module,
 * loads the selected key in view mode, shows it and updates it, in that order.
 */
using Base.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ICSharpCode.Core;
using EvnoLix.Forms;
using System.Windows.Forms;
using MelreNo.Forms.Common;
using EvnoLix.Common;


namespace EvnoLix.Forms
{
    /// <summary>
    /// 查看角色
    /// </summary>
    public class RoleViewCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// 模块名称
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_角色管理", "权限管理_角色管理", "查看", "查看");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        private static FormEditRole m_instance = null;

        protected override DockContent Instance
        {
            get
            {
                // Rebuilding on IsDisposed stops the shared field from handing out a disposed
                // form.
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditRole();
                }
                return m_instance;
            }
        }

        public override void Run()
        {
            IListBase list = this.Owner as IListBase;
            IAjFormEdit from = this.Instance as IAjFormEdit;
            // Returns silently unless the owner is a list and the shared instance is an editable
            // form.
            if (from == null || list == null) return;

            string retVal = from.RightInfo.HasRight(this.RightInfo.ModuleCode, this.RightInfo.ModuleName);
            // An empty string from HasRight means the right is granted; any other text goes to the
            // user as an error.
            if ("" == retVal)
            {
                string pk = list.SelectedPK;
                ((IAjFormDoc)from).InitData();
                from.CurrentModule = RightInfo;
                from.LoadData(pk, "view", true);
                ((IAjFormDoc)from).ShowDoc();
                from.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(retVal);
            }
        }
    }
}
