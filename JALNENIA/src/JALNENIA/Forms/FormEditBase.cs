/*
 * Base class for edit documents that hold a list of edit controls, with the first control treated
 * as the main record. LoadData sends a key to LoadDataPK or LoadDataFK, which set the first
 * control's action, bind mode and key, and bind data only when the key is non-empty. Save
 * validates every control and gathers their messages. If all pass, it saves only the first
 * control's entity through CommonSrv with the logged-in user's id and then sends the refresh
 * message to the owner form. Cancel rebinds or clears each control and sets it back to the Normal
 * action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Base;
using ICSharpCode.Core;
using JALNENIA.DMN;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 编辑文档基类：EditList 中登记编辑控件（第一个为 FirstEdit），
    /// 底部按钮栏 pnlBottom 有“保存”“取消”；Owner 为打开本窗口的列表，保存后通知它刷新
    /// </summary>
    public partial class FormEditBase : FormDoc, IFormEdit
    {
        /// <summary>
        /// Subclasses add the controls. Order matters because index 0 is the main editor wherever
        /// FirstEdit is used.
        /// </summary>
        private List<IUCEdit> _editList = new List<IUCEdit>();
        private string _message = "";
        private string _pk = "";
        private string _fk = "";
        private object _owner;

        public FormEditBase()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 编辑控件列表
        /// </summary>
        [Browsable(false)]
        public List<IUCEdit> EditList
        {
            get { return _editList; }
        }

        /// <summary>
        /// 主编辑控件：EditList 的第一个，没有时为 null
        /// </summary>
        [Browsable(false)]
        public IUCEdit FirstEdit
        {
            get { return _editList.Count > 0 ? _editList[0] : null; }
        }

        /// <summary>
        /// 操作结果提示，由 ShowMessage 显示
        /// </summary>
        [Browsable(false)]
        public string Message
        {
            get { return _message; }
            set { _message = value ?? ""; }
        }

        /// <summary>
        /// 主键：即主编辑控件的主键
        /// </summary>
        [Browsable(false)]
        public string PK
        {
            // The stored value is returned only while EditList is empty. Once a control is
            // registered, its PK wins, even over a value set before it was added.
            get { return FirstEdit != null ? FirstEdit.PK : _pk; }
            set
            {
                _pk = value;
                if (FirstEdit != null) FirstEdit.PK = value;
            }
        }

        /// <summary>
        /// 外键：上级记录的主键，一并交给各编辑控件
        /// </summary>
        [Browsable(false)]
        public string FK
        {
            get { return _fk; }
            set
            {
                _fk = value;
                // Only controls deriving from UCEditBase receive the key; other IUCEdit
                // implementations are skipped. Controls added after this set do not get it.
                foreach (IUCEdit edit in EditList)
                {
                    UCEditBase uc = edit as UCEditBase;
                    if (uc != null) uc.FK = value;
                }
            }
        }

        /// <summary>
        /// 打开本窗口的对象（一般为列表窗口），保存后向它发送刷新消息
        /// </summary>
        [Browsable(false)]
        public new virtual object Owner
        {
            // This hides Form.Owner, so a value set through this type is only stored and does not
            // make the form a WinForms owned window.
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// 是否显示按钮栏（嵌入其他窗口时不显示）
        /// </summary>
        [Browsable(false)]
        public bool IsShowBatn
        {
            set { pnlBottom.Visible = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 显示或隐藏按钮栏
        /// </summary>
        public void IsVisible(bool visible)
        {
            pnlBottom.Visible = visible;
        }

        /// <summary>
        /// 初始化数据：各编辑控件先回到没有数据，由随后的 LoadData 重新绑定
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            // With HasData cleared, a cancel made before any load clears the controls instead of
            // rebinding them.
            foreach (IUCEdit edit in EditList) edit.HasData = false;
        }

        /// <summary>
        /// 显示操作结果提示；没有提示时不显示
        /// </summary>
        public void ShowMessage()
        {
            if (Message.Length > 0) MessageService.ShowMessage(Message);
        }

        /// <summary>
        /// 载入数据：pkBindMode 为 true 时按主键，否则按外键
        /// </summary>
        public void LoadData(string id, string sAction, bool pkBindMode)
        {
            if (pkBindMode)
                LoadDataPK(id, sAction);
            else
                LoadDataFK(id, sAction);
        }

        /// <summary>
        /// 按主键载入数据
        /// </summary>
        public virtual void LoadDataPK(string id, string sAction)
        {
            BindFirstEdit(id, sAction, true);
        }

        /// <summary>
        /// 按外键载入数据
        /// </summary>
        public virtual void LoadDataFK(string id, string sAction)
        {
            BindFirstEdit(id, sAction, false);
        }

        private void BindFirstEdit(string id, string sAction, bool pkBindMode)
        {
            if (FirstEdit == null) return;
            // A null action defaults to add and a null id becomes empty. With an empty key nothing
            // is bound, so LoadData(null, null, true) leaves a blank form in add mode.
            FirstEdit.SAction = sAction ?? "add";
            FirstEdit.PKBindMode = pkBindMode;
            FirstEdit.PK = id ?? "";
            if (FirstEdit.PK.Length > 0) FirstEdit.BindData(FirstEdit.PK);
        }

        /// <summary>
        /// 通知 Owner 窗口刷新（消息 1280）
        /// </summary>
        public virtual void MessageToOwner()
        {
            Form ownerForm = Owner as Form;
            // Nothing is sent when the owner is missing, is not a Form, or is already disposed.
            if (ownerForm == null || ownerForm.IsDisposed) return;
            // SendMessage is synchronous, so the owner's WndProc handles the message (a find list
            // re-queries) before this returns.
            UCGUIHelper.SendMessage(ownerForm.Handle, UCGUIHelper.WM_FIND_FORM_MSG, 0, 0);
        }

        /// <summary>
        /// 点击保存：校验后保存，显示结果
        /// </summary>
        protected virtual void DoSaveClick()
        {
            // Message is reset first so that texts from an earlier click do not pile up.
            Message = "";
            bool valid = true;
            foreach (IUCEdit edit in EditList)
            {
                // Every control is validated even after one fails, so all messages are shown
                // together, each followed by a CRLF.
                if (!edit.Validate())
                {
                    valid = false;
                    Message += edit.ValidateMessage + "\r\n";
                }
            }
            // When validation fails nothing is saved, and ShowMessage shows only the validation
            // texts.
            if (valid) DoSave();
            ShowMessage();
        }

        /// <summary>
        /// 保存主编辑控件的数据
        /// </summary>
        protected virtual bool DoSave()
        {
            IIdentifiedBase dmn = FirstEdit == null ? null : FirstEdit.GetData();
            // Success needs a non-null entity and a non-negative result from the single-entity
            // save. An entity that is not an IDMNBase reaches that overload as null and returns
            // -1, which counts as failure.
            bool ret = dmn != null && DoSave(dmn as IDMNBase) >= 0;
            Message = ret ? "保存数据成功！" : "保存失败！";
            // The owner is notified only after a successful save.
            if (ret) MessageToOwner();
            return ret;
        }

        /// <summary>
        /// 保存一个实体（存在则更新）
        /// </summary>
        protected virtual int DoSave(IDMNBase dmn)
        {
            if (dmn == null) return -1;
            CommonSrv.GetLoginInfo(dmn as IDMNOperate, RightInfo.UserId);
            return CommonSrv.SaveOrUpdate(dmn);
        }

        /// <summary>
        /// 在一个事务中先执行 sqls，再保存 list 中的实体
        /// </summary>
        protected bool DoSave(List<IDMNBase> list, List<string> sqls)
        {
            // The entities are copied into a new IIdentifiedBase list, and that list is what both
            // CommonSrv calls receive. A null list throws here.
            List<IIdentifiedBase> dmnList = new List<IIdentifiedBase>();
            foreach (IDMNBase dmn in list) dmnList.Add(dmn);
            CommonSrv.GetLoginInfo(dmnList, RightInfo.UserId);
            // Unlike the single-entity overload, this succeeds only when the result is greater
            // than zero, so a result of 0 counts as failure.
            return CommonSrv.SaveOrUpdate(dmnList, sqls) > 0;
        }

        /// <summary>
        /// 取消编辑：有数据的控件重新载入原数据，新增的控件清空，回到浏览状态
        /// </summary>
        protected virtual void DoCancelClick()
        {
            foreach (IUCEdit edit in EditList)
            {
                // A control that was bound reloads its own stored PK, which discards unsaved
                // edits. A control without data is cleared.
                if (edit.HasData)
                    edit.BindData(edit.PK);
                else
                    edit.Clear();
                // Every control is set back to Normal, whichever branch ran.
                edit.Action = LZDataAction.Normal;
            }
        }

        #endregion

        #region 按钮事件

        private void btnSave_Click(object sender, EventArgs e)
        {
            DoSaveClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DoCancelClick();
        }

        #endregion
    }
}
