/*
 * Commands that open the group edit window, one to view the selected group and one to add a new
 * one. Both share one FormEditGroup, kept in a static field and rebuilt when missing or disposed.
 * Run returns silently unless the owner is an IListBase and the instance an IAjFormEdit. It then
 * checks the command's right; an empty result allows the action, and any other text is shown as an
 * error. Once allowed, the form is prepared in a fixed order: initialize, set the current module,
 * load by the selected key, show, then update.
 */
using WeifenLuo.WinFormsUI.Docking;
using EvnoLix.Common;
using Base.Forms;
using Base;

namespace EvnoLix.Forms
{
    public class GroupViewCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// Static, so every view and new command shares the same edit window.
        /// </summary>
        private static FormEditGroup m_instance = null;
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_分组管理", "权限管理_分组管理", "查看", "查看");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        protected override DockContent Instance
        {
            get
            {
                if ((m_instance == null) || (m_instance.IsDisposed))
                {
                    m_instance = new FormEditGroup();
                }
                return m_instance;
            }
        }

        public override void Run()
        {
            IListBase owner = this.Owner as IListBase;
            IAjFormEdit entity = this.Instance as IAjFormEdit;
            if ((entity == null) || (owner == null)) return;
            // HasRight returns an empty string when allowed and otherwise the message to show.
            string hasRight = entity.RightInfo.HasRight(this.RightInfo.ModuleCode, this.RightInfo.ModuleName);
            if ("" == hasRight)
            {
                string id = owner.SelectedPK;
                entity.InitData();
                entity.CurrentModule = this.RightInfo;
                // The third argument true is used for viewing, while the new command passes false.
                entity.LoadData(id, "view", true);
                entity.ShowDoc();
                entity.UpdateData();
                return;
            }
            UCGUIHelper.MessageToUserError(hasRight);
        }

    }

    public class GroupNewCommand : GroupViewCommand
    {
        /// <summary>
        /// Hides the base right, so the overridden RightInfo makes Run check the add right instead
        /// of the view right.
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_分组管理", "新建整改单", "添加", "添加");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        public override void Run()
        {
            IListBase owner = this.Owner as IListBase;
            IAjFormEdit entity = this.Instance as IAjFormEdit;
            if ((entity == null) || (owner == null)) return;
            string hasRight = entity.RightInfo.HasRight(this.RightInfo.ModuleCode, this.RightInfo.ModuleName);
            if ("" == hasRight)
            {
                string id = owner.SelectedPK;
                // The selected key also becomes FK, and the form loads with false in place of the
                // view command's true.
                entity.FK = id;
                entity.InitData();
                entity.CurrentModule = this.RightInfo;
                entity.LoadData(id, "view", false);
                entity.ShowDoc();
                entity.UpdateData();
                return;
            }
            UCGUIHelper.MessageToUserError(hasRight);
        }
    }
}
