/*
 * Contracts between menu commands and the docked windows they drive. A command casts its Owner to
 * IListBase, IFormEdit or IGridSelect to read the selected key or the parent record, then steps an
 * IFormDoc through CurrentModule, InitData, ShowDoc and UpdateData. Edit documents hold IUCEdit
 * controls that bind a record by key or by entity, validate it and hand it back through GetData.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JALNENIA;
using JALNENIA.DMN;
using WeifenLuo.WinFormsUI.Docking;

namespace Base
{
    /// <summary>
    /// 由菜单命令显示的窗口
    /// </summary>
    public interface IFormDisplay
    {
        string PersistString { get; }
        DockContent DockContent { get; }
    }

    /// <summary>
    /// 命令驱动的停靠文档：先设 CurrentModule，再 InitData、ShowDoc、UpdateData
    /// </summary>
    public interface IFormDoc
    {
        IRight RightInfo { get; }
        RightInfo CurrentModule { get; set; }
        void InitData();
        void ShowDoc();
        void UpdateData();
    }

    /// <summary>
    /// 编辑文档
    /// </summary>
    public interface IFormEdit : IFormDoc
    {
        string PK { get; set; }
        string FK { get; set; }
        object Owner { get; set; }
        bool IsDisposed { get; }
        bool IsShowBatn { set; }
        /// <summary>
        /// The dictionary commands assign FK before InitData and then open the record through
        /// LoadDataPK with the action string view.
        /// </summary>
        void LoadData(string id, string sAction, bool pkBindMode);
        void LoadDataPK(string id, string sAction);
        void LoadDataFK(string id, string sAction);
        void MessageToOwner();
        void Close();
    }

    /// <summary>
    /// 列表：当前选中行的主键
    /// </summary>
    public interface IListBase
    {
        string SelectedPK { get; }
    }

    /// <summary>
    /// Declares the same SelectedPK as IListBase but does not inherit from it, so a class that
    /// implements only one of the two cannot be cast to the other.
    /// </summary>
    public interface IListSelect
    {
        string SelectedPK { get; }
    }

    /// <summary>
    /// 表格列表：删除选中行后刷新
    /// </summary>
    public interface IGridSelect
    {
        IRight RightInfo { get; }
        string SelectedPK { get; }
        void UpdateData();
    }

    /// <summary>
    /// 编辑控件（登记在编辑窗口的 EditList 中）
    /// </summary>
    public interface IUCEdit
    {
        LZDataAction Action { get; set; }
        string SAction { get; set; }
        bool PKBindMode { get; set; }
        string PK { get; set; }
        bool HasData { get; set; }
        string State { get; }
        string ValidateMessage { get; }
        bool Validate();
        void Clear();
        void ClearButFK();
        void InitData();
        void AddInit();
        void BindData(string id);
        void BindData(IDMNBase dmn);
        IIdentifiedBase GetData();
        void UpdateState();
    }

    public interface IUCEditBase
    {
        string SAction { get; set; }
        bool HasData { get; set; }
        string PK { get; set; }
        bool PKBindMode { get; set; }
        string ValidateMessage { get; }
    }

    public interface IUCEditList
    {
    }

    public interface IUCFind
    {
    }
}
