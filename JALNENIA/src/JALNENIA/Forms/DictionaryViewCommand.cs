/*
 * Menu commands that open one shared dictionary edit document, either on the selected record or on
 * a new key. Each Run checks the command's own RightInfo through edit.RightInfo.HasRight and shows
 * the returned message when it is not empty. Otherwise it assigns FK where needed, then calls
 * InitData, sets CurrentModule, and calls ShowDoc, LoadDataPK and UpdateData in that order. The
 * view and new variants differ in the permission object they check, where the parent key comes
 * from, and whether a new id is generated.
 */
using System.Windows.Forms;
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 数据字典查看
    /// </summary>
    public class DictionaryViewCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Because this field is protected static, every command class here shares one
        /// FormEditDictionary; a disposed window is replaced on the next read of Instance.
        /// </summary>
        protected static FormEditDictionary m_instance = null;
        protected override RightInfo RightInfo { get { return rightInfo; } }
        /// <summary>
        /// DictionaryNewCommand declares its own static rightInfo and overrides the property, so
        /// the new commands check the add right while RightOperateViewCommand keeps this view
        /// right.
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_权限操作管理", "查看数据字典", "1", "查看");
 
        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditDictionary();
                }
                // These settings are reapplied on every read, which also undoes the parent flag
                // and title that RightOperateViewCommand set on an earlier read.
                m_instance.AllowChangeParent = true;
                m_instance.Title = "数据字典项";
                // 设置菜单位置，用于在本条目下新增
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Dictionary/Info";
                // Only a list owner is passed on; when the command's owner is an edit form, the
                // document keeps whatever owner it had before.
                if (m_instance.Owner != Owner && Owner is IListBase) m_instance.Owner = Owner as IListBase;
                return m_instance;
            }
        }

        public override void Run()
        {
            IListBase view = Owner as IListBase;
            IFormEdit edit = Instance as IFormEdit;
            if (edit == null || view == null) return;
            string hasright = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == hasright)
            {
                string PK = view.SelectedPK;
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(PK, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(hasright);
            }
        }
    }

    /// <summary>
    /// 权限操作数据查看
    /// </summary>
    public class RightOperateViewCommand : DictionaryViewCommand
    {
        protected override DockContent Instance
        {
            get
            {
                // Uses the base getter for creation and owner handling, then overrides the parent
                // flag and title for this view.
                m_instance = base.Instance as FormEditDictionary;
                m_instance.AllowChangeParent = false;
                m_instance.Title = "权限操作信息";
                return m_instance;
            }
        }
    }

    /// <summary>
    /// 数据字典新增
    /// </summary>
    public class DictionaryNewCommand : DictionaryViewCommand
    {
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_权限操作管理", "新增数据字典", "2", "添加");
        protected override RightInfo RightInfo { get { return rightInfo; } }
        public override void Run()
        {
            IFormEdit edit = Instance as IFormEdit;
            if (edit == null)
            {
                return;
            }
            string hasright = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == hasright)
            {
                // A fresh id from CommonSrv.GetID becomes the key of the record loaded into the
                // document.
                string PK = JALNENIA.SRV.CommonSrv.GetID();
                // 新增顶层条目：不带上一次的上级
                edit.FK = "";
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(PK, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(hasright);
            }
        }
    }

    /// <summary>
    /// 数据字典编辑界面新增
    /// </summary>
    public class DictionaryNewCommandEdit : DictionaryNewCommand
    {
        public override void Run()
        {
            IFormEdit owner = Owner as IFormEdit;
            IFormEdit edit = Instance as IFormEdit;
            if (edit == null || owner == null) return;
            string hasright = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == hasright)
            {
                string PK = JALNENIA.SRV.CommonSrv.GetID();
                // The record open in the owner edit form becomes the parent of the new entry.
                edit.FK = owner.PK;
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(PK, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(hasright);
            }
        }
    }

    /// <summary>
    /// 数据字典列表新增
    /// </summary>
    public class DictionaryNewCommandList : DictionaryNewCommand
    {
        public override void Run()
        {
            IListBase view = Owner as IListBase;
            IFormEdit edit = Instance as IFormEdit;
            if (edit == null || view == null) return;
            string hasright = edit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == hasright)
            {
                string PK = JALNENIA.SRV.CommonSrv.GetID();
                // The selected list row becomes the parent of the new entry.
                edit.FK = view.SelectedPK;
                edit.InitData();
                edit.CurrentModule = RightInfo;
                edit.ShowDoc();
                edit.LoadDataPK(PK, "view");
                edit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(hasright);
            }
        }
    }
}
