/*
 * These menu commands open the resource search window or the resource edit window. Each command
 * first checks its own right. The three search commands share one static FormFindResources. Each
 * read of Instance clears the extra filter list, and the derived commands then add a single State
 * filter. The view command and the new commands share one static FormEditResources. They run the
 * same steps in order: check the right, set FK where needed, InitData, set CurrentModule, ShowDoc,
 * LoadDataPK in "view" mode, then UpdateData. The new commands differ only in where the parent FK
 * comes from.
 */
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Dal;
using Base;
using System.Windows.Forms;

namespace JALNENIA.Forms
{
    public class ResourcesAllCommand : TetherFormShowCommand
    {
        /// <summary>
        /// The field is protected static, so ResourcesAllCommand and both derived search commands
        /// reuse the same window object.
        /// </summary>
        protected static FormFindResources m_instance = null;

        private static BaseRightInfo rightInfo = new BaseRightInfo("系统管理_模块管理", "查询资源", "1", "查看");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        protected override DockContent Instance
        {
            get
            {
                // A new window is created only on first use or after the previous one has been
                // closed and disposed.
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindResources();

                // The window is shared, so a State filter added by an earlier command would
                // otherwise carry over. For example, the "0" filter would remain when the "show
                // all" command runs.
                m_instance.AddWhereList.Clear();

                m_instance.FindName = "LZ_Resources";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Resources";
                return m_instance;
            }
        }
    }

    public class ResourcesWshCommand : ResourcesAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                // base.Instance has already cleared the filters. Adding "0" here leaves exactly
                // one State filter on the shared window.
                m_instance = base.Instance as FormFindResources;
                m_instance.AddWhereList.Add(new FindEntity("State", "0", FindEntityAction.IS));
                return m_instance;
            }
        }
    }

    public class ResourcesYshCommand : ResourcesAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                m_instance = base.Instance as FormFindResources;
                // This is the same as the previous command but filters on State "1".
                m_instance.AddWhereList.Add(new FindEntity("State", "1", FindEntityAction.IS));
                return m_instance;
            }
        }
    }

    public class ResourcesViewCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Derived new commands do not override Instance, so viewing and creating resources all use
        /// this single edit window.
        /// </summary>
        private static FormEditResources m_instance = null;
        private static BaseRightInfo rightInfo = new BaseRightInfo("系统管理_模块管理", "查看资源", "1", "查看");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditResources();
                }

                // 设置菜单位置，用于在本模块下新增
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Resources/Info";
                // The edit window takes this command's owner only when that owner is a list form.
                // Otherwise the window keeps whatever owner it had before.
                if (m_instance.Owner != this.Owner && this.Owner is IListBase) m_instance.Owner = this.Owner;

                return m_instance;
            }
        }
        public override void Run()
        {
            IListBase listForm = Owner as IListBase;
            IFormEdit instance = Instance as IFormEdit;
            // The command silently does nothing unless it was invoked from a list form and the
            // window implements IFormEdit.
            if (instance == null || listForm == null) return;

            // An empty string means the right is granted. Any other text is the message shown to
            // the user.
            string errorMsg = instance.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if (errorMsg == "")
            {
                string id = listForm.SelectedPK;
                instance.InitData();
                instance.CurrentModule = RightInfo;
                instance.ShowDoc();

                // The record is loaded by the list's selected key only after the window has been
                // reset and shown.
                instance.LoadDataPK(id, "view");
                instance.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(errorMsg);
            }
        }
    }
    public class ResourcesNewCommand : ResourcesViewCommand
    {
        private static BaseRightInfo rightInfo = new BaseRightInfo("系统管理_模块管理", "新增资源", "2", "添加");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        public override void Run()
        {
            // Unlike the view command, this one needs no list owner, because the new record has no
            // parent.
            IFormEdit instance = Instance as IFormEdit;
            if (instance == null) return;

            string errorMsg = instance.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if (errorMsg == "")
            {
                // A fresh id is generated and loaded in "view" mode, which follows the same path
                // as viewing an existing record.
                string id = JALNENIA.SRV.CommonSrv.GetID();
                // 新增顶层模块：不带上一次的上级
                instance.FK = "";
                // FK is set before InitData here and in the sibling commands, because the shared
                // window may still hold a parent from an earlier command.
                instance.InitData();
                instance.CurrentModule = RightInfo;
                instance.ShowDoc();

                instance.LoadDataPK(id, "view");
                instance.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(errorMsg);
            }
        }
    }
    public class ResourcesNewCommandEdit : ResourcesNewCommand
    {
        public override void Run()
        {
            IFormEdit ownerInstance = Owner as IFormEdit;
            IFormEdit instance = Instance as IFormEdit;
            if (instance == null || ownerInstance == null) return;

            string errorMsg = instance.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if (errorMsg == "")
            {
                string id = JALNENIA.SRV.CommonSrv.GetID();
                // The parent becomes the key of the edit form that owns this command, so the new
                // resource is created under the record being edited.
                instance.FK = ownerInstance.PK;
                instance.InitData();
                instance.CurrentModule = RightInfo;
                instance.ShowDoc();

                instance.LoadDataPK(id, "view");
                instance.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(errorMsg);
            }
        }
    }
    public class ResourcesNewCommandList : ResourcesNewCommand
    {
        public override void Run()
        {
            IListBase listForm = Owner as IListBase;
            IFormEdit instance = Instance as IFormEdit;
            if (instance == null || listForm == null) return;

            string errorMsg = instance.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if (errorMsg == "")
            {
                string id = JALNENIA.SRV.CommonSrv.GetID();
                // The parent becomes the row currently selected in the owning list.
                instance.FK = listForm.SelectedPK;
                instance.InitData();
                instance.CurrentModule = RightInfo;
                instance.ShowDoc();

                instance.LoadDataPK(id, "view");
                instance.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(errorMsg);
            }
        }
    }
    public class ResourcesListDelCommand : TetherFormListDelCommand
    {
        private static BaseRightInfo rightInfo = new BaseRightInfo("系统管理_模块管理", "删除资源", "4", "删除");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        protected override bool DoDelete(string id)
        {
            // A delete counts as successful only when at least one row was affected.
            return SRV.SRVResources.Delete(id) > 0;
        }
    }
}
