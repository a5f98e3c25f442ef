/*
 * Commands that open field-note screens in the docking workbench, each tied to a static
 * BaseRightInfo returned through its RightInfo override. The three list commands share one
 * FormFindFieldNote held in a static field of FieldNoteAllCommand. The base Instance getter
 * rebuilds that form if it is null or disposed, clears its filters and sets its find name and menu
 * path, and the Wsh and Ysh variants then add a State filter. The view and new commands likewise
 * share one FormEditFieldNote: each Run checks the right, then resets the form, sets its module,
 * shows it and loads a record in view mode. The delete command removes rows through SRVFieldNote.
 */
using System.Windows.Forms;
using JALNENIA;
using JALNENIA.Forms;
using JALNENIA.SRV;
using Base;
using Base.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    public class FieldNoteAllCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Static and protected, so FieldNoteAllCommand, FieldNoteWshCommand and
        /// FieldNoteYshCommand all show the same list form, reconfigured on each Instance read.
        /// </summary>
        protected static FormFindFieldNote m_instance = null;

        /// <summary>
        /// List-view right for the field-note module; it is returned by RightInfo and inherited by
        /// the two filtered list commands.
        /// </summary>
        private static BaseRightInfo rightInfo = new BaseRightInfo("用户模块_列表权限", "查询字段注释", "1", "查看");

        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        protected override DockContent Instance
        {
            get
            {
                // A closed form is disposed, so a new one is built on the next read.
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindFieldNote();
                // Clearing here removes filters left by an earlier command; the subclasses add
                // their own State filter after this call, so filters do not pile up across reads.
                m_instance.AddWhereList.Clear();
                m_instance.FindName = "LZ_Field_Note";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/FieldNote";
                return m_instance;
            }
        }
    }

    public class FieldNoteWshCommand : FieldNoteAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                // base.Instance has already reset the shared form, so only the filter added next
                // applies.
                m_instance = base.Instance as FormFindFieldNote;
                // Only rows with State "0" are listed.
                m_instance.AddWhereList.Add(new FindEntity("State", "0", FindEntityAction.EQ));
                return m_instance;
            }
        }
    }

    public class FieldNoteYshCommand : FieldNoteAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                m_instance = base.Instance as FormFindFieldNote;
                // Only rows with State "1" are listed.
                m_instance.AddWhereList.Add(new FindEntity("State", "1", FindEntityAction.EQ));
                return m_instance;
            }
        }
    }

    /// <summary>
    /// 查看字段注释命令类
    /// </summary>
    public class FieldNoteViewCommand : TetherFormShowCommand
    {
        //私有成员
        private static FormEditFieldNote m_instance = null;
        /// <summary>
        /// The view command's right; FieldNoteNewCommand returns its own right object but reuses
        /// this class's form instance.
        /// </summary>
        private static BaseRightInfo rightInfo = new BaseRightInfo("用户模块_模块操作", "查看字段注释", "1", "查看");

        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        protected override DockContent Instance
        {
            get
            {
                // The edit form is shared by the view and every new command, and is rebuilt only
                // after it is closed.
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditFieldNote();
                }
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/FieldNote/Info";
                // Owner is set on the form only when the command's owner is a list and differs
                // from the current one; other owners leave the form's Owner untouched.
                if (Owner is IListBase && m_instance.Owner != Owner)
                    m_instance.Owner = Owner;

                return m_instance;
            }
        }

        /// <summary>
        /// 运行命令
        /// </summary>
        public override void Run()
        {
            IListBase list = Owner as IListBase;
            IFormEdit edit = Instance as IFormEdit;
            // Does nothing unless the command was invoked from a list and the instance is an edit
            // form.
            if (edit == null || list == null)
                return;
            // An empty string means the right is granted; any other string is the message shown to
            // the user.
            string str = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == str)
            {
                // The list's selected key is read before the form is reset by InitData.
                string id = list.SelectedPK;
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(id, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(str);
            }
        }
    }

    /// <summary>
    /// 新建字段注释命令类
    /// </summary>
    public class FieldNoteNewCommand : FieldNoteViewCommand
    {
        /// <summary>
        /// A static field separate from the view command's; the RightInfo override below returns
        /// this one, so the new command checks the add right.
        /// </summary>
        private static BaseRightInfo rightInfo = new BaseRightInfo("用户模块_模块操作", "新增字段注释", "2", "添加");

        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        /// <summary>
        /// 运行命令
        /// </summary>
        public override void Run()
        {
            // No owner is needed; the form opens even without a list.
            IFormEdit edit = Instance as IFormEdit;
            if (edit == null)
                return;
            string str = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == str)
            {
                // A freshly generated id is loaded in place of a selected key, with the mode
                // string still "view".
                string id = CommonSrv.GetID();
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(id, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(str);
            }
        }
    }
    /// <summary>
    /// New-record command launched from another edit form, whose PK becomes the new record's FK.
    /// </summary>
    public class FieldNoteNewCommandEdit : FieldNoteNewCommand
    {
        public override void Run()
        {
            IFormEdit owner = Owner as IFormEdit;
            IFormEdit edit = Instance as IFormEdit;
            if (edit == null || owner == null)
                return;
            string str = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == str)
            {
                string id = CommonSrv.GetID();
                // The owner form's PK is copied before the form is reset and loaded.
                edit.FK = owner.PK;
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(id, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(str);
            }
        }
    }
    /// <summary>
    /// Same as FieldNoteNewCommandEdit, but launched from a list whose selected row key becomes the
    /// FK.
    /// </summary>
    public class FieldNoteNewCommandList : FieldNoteNewCommand
    {
        public override void Run()
        {
            IListBase owner = Owner as IListBase;
            IFormEdit edit = Instance as IFormEdit;
            if (edit == null || owner == null)
                return;
            string str = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == str)
            {
                string id = CommonSrv.GetID();
                edit.FK = owner.SelectedPK;
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(id, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(str);
            }
        }
    }

    /// <summary>
    /// 删除字段命令类
    /// </summary>
    public class FieldNoteListDelCommand : TetherFormListDelCommand
    {
        /// <summary>
        /// Guards the list delete with the delete right.
        /// </summary>
        private static BaseRightInfo rightInfo = new BaseRightInfo("用户模块_模块操作", "删除字段注释", "4", "删除");

        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        protected override bool DoDelete(string id)
        {
            // True only when at least one row was removed; a result of zero or less counts as
            // failure.
            return SRVFieldNote.Delete(id) > 0;
        }
    }


}
