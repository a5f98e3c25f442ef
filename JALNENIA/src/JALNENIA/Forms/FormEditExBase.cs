/*
 * Adds two toolbars to an edit form: a record toolbar (new, edit, delete, print, audit,
 * continue-adding) and a workflow toolbar (commit, temp save, rollback, get back). WorkMode
 * decides which toolbar is visible, and ChangeToolbarStates re-enables buttons after each action
 * from FirstEdit.HasData, the audit State, rights checks and the loaded workflow node. LoadData is
 * the entry point: it sets the key, loads workflow node data in Audit or Apply mode, binds the
 * record and may switch straight into add or edit. _wfData, _nodeData, State and the inherited
 * Message are shared by all handlers, and each workflow handler sends _wfData to SRVWorkflow, then
 * updates _nodeData locally so the toolbar matches the result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;
using Base;
using JALNENIA.DMN;

namespace JALNENIA.Forms
{
    public partial class FormEditExBase : FormEditBase, IWorkflow
    {
        /// <summary>
        /// Audit state of the bound record, set by DoAuditStateChanged; "1" blocks edit and delete
        /// in ChangeToolbarStates, while null, empty or "0" shows the lock text on btnAudit.
        /// </summary>
        protected string State = "0";
        /// <summary>
        /// True whenever the work mode is not None; save, delete and audit then skip ShowMessage.
        /// </summary>
        private bool WorkModeIsWorkFlow = false;
        /// <summary>
        /// Stays true until the first OnLoad; ChangeToolbarStates returns at once while it is set,
        /// so calls made before the form is shown change no buttons.
        /// </summary>
        private bool formIsInit = true;
        /// <summary>
        /// Set by the WFData setter when the node code equals USER_RECENT_NODE; generated commit
        /// buttons are created hidden while it is true.
        /// </summary>
        private bool workflowIsReadOnly = false;

        /// <summary>
        /// When true, LoadData enters add mode (or, below, edit mode) by itself if the matching
        /// button came out enabled.
        /// </summary>
        public bool AutoAddMode = true;
        public bool AutoEditMode = true;

        /// <summary>
        /// Starts at None; the constructor applies it through DoWorkModeChanged because the
        /// WorkMode setter only reacts to a change.
        /// </summary>
        private AppWorkMode _workMode = AppWorkMode.None;

        /// <summary>
        /// Per-target commit buttons built by InitLogicData for parallel sending; they live both
        /// here and in pnlBottom and are removed from both and rebuilt on each load.
        /// </summary>
        private List<System.Windows.Forms.Button> commitButtons = new List<System.Windows.Forms.Button>();
        #region WorkflowServer Data

        /// <summary>
        /// Carries message id, node code, user id, note, target node and the form itself to every
        /// SRVWorkflow call; filled by the WFData and Owner setters, InitLogicData,
        /// InitWorkflowData and the click handlers.
        /// </summary>
        protected WorkFlowData _wfData;
        /// <summary>
        /// Result of SRVWorkflow.Load; Current.Status and MessageStatus drive workflow button
        /// enabling and are changed locally after commit, temp save, rollback and get back.
        /// </summary>
        protected WorkFlowNodeData _nodeData;

        #endregion

        /// <summary>
        /// The DoWorkModeChanged call with None hides the four workflow buttons and shows the
        /// record buttons.
        /// </summary>
        public FormEditExBase()
        {
            InitializeComponent();
            DoWorkModeChanged(_workMode);
        }


        #region ChangeToolbarStates

        /// <summary>
        /// Intended as a handler for FirstEdit's action change, so the toolbar follows the edit
        /// control's action.
        /// </summary>
        protected void FirstEdit_ActionChanged(object sender, DataActionEventArgs e)
        {
            ChangeToolbarStates(e.Action);
        }

        /// <summary>
        /// Only direct Button children of pnlBottom are touched, which includes the inherited save
        /// and cancel buttons and any generated commit buttons.
        /// </summary>
        protected internal void DisableAllToolButton()
        {
            foreach (Control c in pnlBottom.Controls)
            {
                if (c is Button)
                {
                    Button btn = c as Button;
                    if (btn.Enabled) btn.Enabled = false;
                }
            }
        }
        /// <summary>
        /// 界面载入后只会执行一次
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The flag is cleared before ChangeToolbarStates runs, since that method returns early
            // while it is set; this catches up on toolbar calls made by a LoadData that ran before
            // the form was loaded.
            if (formIsInit)
            {
                formIsInit = false;
                if (FirstEdit != null)
                {
                    ChangeToolbarStates(FirstEdit.Action);
                }
            }
        }

        /// <summary>
        /// Worked case in the default branch: record loaded, State "1", every right granted gives
        /// print, continue and audit enabled, edit and delete disabled, new disabled because data
        /// exists. With State null the audit button is always disabled.
        /// </summary>
        protected virtual void ChangeToolbarStates(LZDataAction action)
        {
            if (formIsInit) return;

            // Everything starts disabled so each case only lists the buttons it turns on.
            DisableAllToolButton();

            // In Apply or Audit mode the workflow buttons are set here, once _nodeData is loaded,
            // and the switch below still runs for the normal buttons.
            if ((WorkMode == AppWorkMode.Apply || WorkMode == AppWorkMode.Audit) && _nodeData != null)
            {
                ChangeWorkflowToolbarStates();
            }
            switch (action)
            {
                // Add and Edit leave only save and cancel enabled among the record buttons.
                case LZDataAction.Add:
                case LZDataAction.Edit:
                    btnSave.Enabled = true;
                    btnCancel.Enabled = true;
                    break;
                // Audit and Print enable no record buttons; only the workflow block above can
                // enable anything.
                case LZDataAction.Audit:
                case LZDataAction.Print:
                    break;
                case LZDataAction.Delete:
                    // After a delete only new can be enabled; every button here needs HasRight to
                    // return exactly the empty string.
                    btnNew.Enabled = 
                        RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "2", "添加").Equals("");
                    break;
                default:
                    // Default covers Normal and any other action; new is offered only when no
                    // record is loaded.
                    btnNew.Enabled = 
                        !FirstEdit.HasData &&
                        RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "2", "添加").Equals("");
                    // Print depends on data being loaded and the print right.
                    btnPrint.Enabled = 
                        FirstEdit.HasData &&
                        RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "64", "打印").Equals("");
                    // Continue-adding depends on the add right alone, not on loaded data.
                    btnReAdd.Enabled =
                        RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "2", "添加").Equals("");
                    // A null State never enables audit; edit and delete then need only data and
                    // the right.
                    if (State == null)
                    {
                        btnDel.Enabled = 
                            FirstEdit.HasData &&
                            RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "4", "删除").Equals("");
                        btnEdit.Enabled =
                            FirstEdit.HasData &&
                            RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "8", "编辑").Equals("");
                        btnAudit.Enabled =
                            false;
                    }
                    else
                    {
                        // State "1" locks the record against delete and edit; any other non-null
                        // value allows them.
                        btnDel.Enabled =
                            FirstEdit.HasData &&
                            !State.Equals("1") &&
                            RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "4", "删除").Equals("");
                        btnEdit.Enabled =
                            FirstEdit.HasData &&
                            !State.Equals("1") &&
                            RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "8", "编辑").Equals("");
                        // Audit stays enabled whatever the State value, because the same button
                        // both audits and unaudits.
                        btnAudit.Enabled =
                            FirstEdit.HasData &&
                            RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "16", AUDIT_LOCK_TEXT).Equals("");
                    }

                    break;
            }
        }

        /// <summary>
        /// Commit and temp save need Current.Status strictly between 0 and 3: after temp save sets
        /// it to 2 they stay enabled, after commit sets it to 3 they are disabled.
        /// </summary>
        private void ChangeWorkflowToolbarStates()
        {
            btnCommit.Enabled = _nodeData.Current.Status > 0 && _nodeData.Current.Status < 3;
            btnTempSave.Enabled = _nodeData.Current.Status > 0 && _nodeData.Current.Status < 3;
            // Rollback checks the server with _wfData.UserId, get back with RightInfo.UserId; get
            // back also needs MessageStatus below 2, which a finished flow (MessageStatus 2)
            // fails.
            btnRollback.Enabled = _nodeData.MessageStatus == 1 && 
                JALNENIA.SRV.SRVWorkflow.AllowRollback(
                    _wfData.MessageId, _wfData.NodeCode, _wfData.UserId);
            btnGetBack.Enabled = _nodeData.MessageStatus < 2 && 
                JALNENIA.SRV.SRVWorkflow.AllowGetBack(
                    _wfData.MessageId, _wfData.NodeCode, RightInfo.UserId);

            // Each generated button adds a server AllowCommit check, one call per button, which
            // btnCommit itself does not get.
            foreach (Button cmd in commitButtons)
            {
                cmd.Enabled = _nodeData.Current.Status > 0 && _nodeData.Current.Status < 3 &&
                    JALNENIA.SRV.SRVWorkflow.AllowCommit(
                    _wfData.MessageId, _wfData.NodeCode, _wfData.UserId);
            }
        }

        #endregion


        #region WorkflowServer

        /// <summary>
        /// Read-only nodes hide rollback, commit and temp save; other nodes hide get back. Set
        /// WorkMode before this, because a later mode change runs DoWorkModeChanged and makes all
        /// four visible again.
        /// </summary>
        public WorkFlowData WFData
        {
            get { return _wfData; }
            set
            {
                _wfData = value;
                workflowIsReadOnly = _wfData.NodeCode == JALNENIA.SRV.SRVWorkflow.USER_RECENT_NODE;
                if (workflowIsReadOnly)
                {
                    btnRollback.Visible = false;
                    btnCommit.Visible = false;
                    btnTempSave.Visible = false;
                }
                else
                {
                    btnGetBack.Visible = false;
                }
            }
        }

        #endregion

        #region IWorkflow 成员
        public AppWorkMode WorkMode
        {
            get { return _workMode; }
            set
            {
                // The flag is recomputed even when the mode is unchanged; _workMode is assigned
                // after DoWorkModeChanged, so that method must use its parameter, not WorkMode.
                WorkModeIsWorkFlow = (value != AppWorkMode.None);
                if (_workMode != value)
                {
                    DoWorkModeChanged(value);
                }
                _workMode = value;
            }
        }

        /// <summary>
        /// Record buttons show only in None mode and workflow buttons only in any other mode; edit,
        /// print and continue-adding are left as they are.
        /// </summary>
        protected virtual void DoWorkModeChanged(AppWorkMode workMode)
        {
            WorkModeIsWorkFlow = (workMode != AppWorkMode.None);
            btnNew.Visible = !WorkModeIsWorkFlow;
            btnSave.Visible = !WorkModeIsWorkFlow;
            btnDel.Visible = !WorkModeIsWorkFlow;
            btnCancel.Visible = !WorkModeIsWorkFlow;
            btnAudit.Visible = !WorkModeIsWorkFlow;
            btnCommit.Visible = WorkModeIsWorkFlow;
            btnRollback.Visible = WorkModeIsWorkFlow;
            btnTempSave.Visible = WorkModeIsWorkFlow;
            btnGetBack.Visible = WorkModeIsWorkFlow;
        }

        public override object Owner
        {
            get
            {
                return base.Owner;
            }
            set
            {
                // In Apply mode with a FormFindBase owner, its NodeCode becomes the node later
                // passed to SRVWorkflow.Load, so WorkMode must already be Apply when Owner is set.
                base.Owner = value;

                if (WorkMode == AppWorkMode.Apply && Owner is FormFindBase)
                {
                    _wfData.NodeCode = (Owner as FormFindBase).NodeCode;
                }
            }
        } 
        #endregion

        #region 内部方法

        /// <summary>
        /// 重设Help为审定/解审按钮
        /// </summary>
        protected void DoAuditStateChanged(object sender, AuditEventArgs e)
        {
            // Applies the same edit rule as ChangeToolbarStates and swaps the audit button between
            // lock and unlock text and icon.
            State = e.State;

            if (State == null)
            {
                btnEdit.Enabled =
                    FirstEdit.HasData &&
                    RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "8", "编辑").Equals("");
            }
            else
            {
                btnEdit.Enabled =
                    FirstEdit.HasData &&
                    !State.Equals("1") &&
                    RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "8", "编辑").Equals("");
            }

            Bitmap b = null;
            // Null, empty or "0" shows the lock text and icon; anything else, such as "1", shows
            // the unlock pair.
            if (String.IsNullOrEmpty(State) || State == "0")
            {
                btnAudit.Text = AUDIT_LOCK_TEXT;
                b = ResourceService.GetIcon(AUDIT_LOCK_ICON).ToBitmap();
            }
            else
            {
                btnAudit.Text = AUDIT_UNLOCK_TEXT;
                b = ResourceService.GetIcon(AUDIT_UNLOCK_ICON).ToBitmap();
            }
            // The button gets a new 16 by 16 copy of the icon bitmap.
            if (b != null)
                btnAudit.Image = new Bitmap(b, new Size(16, 16));
        }

        #endregion

        #region IToolbar 成员
        public override void InitData()
        {
            base.InitData();
            // Each edit control is cleared before it is initialized.
            foreach (IUCEdit uc in EditList)
            {
                uc.Clear();
                uc.InitData();
            }
        }

        /// <summary>
        /// 根据主键绑定当前窗口的从表数据(绑定数据会自动判断从表有没有数据，如果表中数据不存在，则转入新增模式)
        /// </summary>
        /// <param name="id"></param>
        public override void LoadDataPK(string id, string saction)
        {
            // Primary-key loading; differs from LoadDataFK only in the pkBindMode flag.
            LoadData(id, saction, true);
        }

        /// <summary>
        /// 根据主键绑定当前窗口的从表数据(绑定数据会自动判断从表有没有数据，如果表中数据不存在，则转入新增模式)
        /// </summary>
        /// <param name="id"></param>
        public override void LoadDataFK(string id, string saction)
        {
            // Foreign-key loading; the false flag reaches FirstEdit.PKBindMode and
            // GetWorkflowMsgId.
            LoadData(id, saction, false);
        }

        /// <summary>
        /// Example: record exists with State "0" and the edit right, so after binding new is
        /// disabled and edit enabled, and with AutoEditMode DoEditClick runs. With no record and
        /// the add right, DoNewClick runs instead.
        /// </summary>
        protected virtual void LoadData(string id, string saction, bool pkBindMode)
        {
            // A null saction is stored as "add".
            FirstEdit.SAction = saction == null ? "add" : saction;
            FirstEdit.PKBindMode = pkBindMode;
            // In Audit mode the id is a workflow message id and InitLogicData sets FirstEdit.PK
            // itself; otherwise a null id becomes an empty key.
            if (WorkMode == AppWorkMode.Audit)
            {
                InitLogicData(id);
            }
            else
            {
                FirstEdit.PK = id == null ? "" : id.Trim();
            }
            InitWorkflowData(id, pkBindMode);
            // A blank key skips binding and leaves the form empty; the record's State is passed on
            // only when binding found data.
            if (FirstEdit.PK.Trim().Length > 0)
            {

                FirstEdit.BindData(FirstEdit.PK);
                if (FirstEdit.HasData)
                {
                    //绑定数据时将状态回传给当前窗口
                    DoAuditStateChanged(this, new AuditEventArgs(FirstEdit.State));
                }
            }
            ChangeToolbarStates(FirstEdit.Action);
            // Both auto checks read the button states computed just above.
            if (AutoAddMode && btnNew.Enabled)
            {
                DoNewClick();
            }
            if (AutoEditMode && btnEdit.Enabled)
            {
                DoEditClick();
            }
            // The auto actions change the controls' action, so the toolbar is computed again from
            // FirstEdit.Action.
            if (AutoAddMode || AutoEditMode)
                ChangeToolbarStates(FirstEdit.Action);
        }

        /// <summary>
        /// Audit-mode setup: loads the node, replaces the node code with the node's current code
        /// and builds CurrentModule from the node's module, so later rights checks use that module.
        /// </summary>
        protected virtual void InitLogicData(String messageId)
        {
            _wfData.MessageId = messageId;
            _wfData.UserId = RightInfo.UserId;
            _nodeData = JALNENIA.SRV.SRVWorkflow.Load(_wfData.MessageId, _wfData.NodeCode, _wfData.UserId);
            _wfData.Note = _nodeData.Comment;
            
            _wfData.NodeCode = _nodeData.Current.Code;
            CurrentModule = new BaseRightInfo(_nodeData.ModuleId, "用户模块", "1", "查看");
            // SendMode 1 gets one commit button per target node; any other value uses btnCommit
            // with the first target.
            if (_nodeData.Current.SendMode == 1)
            {
                // 并行发送
                Button btn;
                // Earlier generated buttons are removed so repeated loads do not stack them.
                foreach (Button cmd in commitButtons)
                {
                    btn = cmd;
                    if (pnlBottom.Controls.Contains(btn)) pnlBottom.Controls.Remove(btn);
                }
                commitButtons.Clear();

                foreach (WorkFlowNode node in _nodeData.Targets)
                {
                    btn = new Button();

                    // The target node in Tag is what btnCommit_Click turns into
                    // _wfData.TargetNode; all generated buttons share that handler.
                    btn.Tag = node;
                    btn.Name = "btn" + node.Code;
                    btn.ImageAlign = ContentAlignment.TopCenter;
                    btn.TextAlign = ContentAlignment.BottomCenter;
                    btn.Click += new EventHandler(btnCommit_Click);
                    btn.Text = node.Name;
                    btn.ImageList = imButton;
                    btn.ImageIndex = btnCommit.ImageIndex;
                    btn.Height = btnCommit.Height;
                    btn.Dock = DockStyle.Left;
                    pnlBottom.Controls.Add(btn);
                    
                    commitButtons.Add(btn);

                    btn.Visible = !workflowIsReadOnly;
                }
                
                // The plain commit button is hidden once per-target buttons replace it.
                btnCommit.Visible = false;
            }
            else
            {
                // 串行发送
                if (_nodeData.Targets == null || _nodeData.Targets.Count == 0)
                {
                    btnCommit.Tag = null;
                }
                else
                {
                    btnCommit.Tag = _nodeData.Targets[0];
                }
            }
            // In Audit mode the record is bound by the message id.
            FirstEdit.PK = messageId;
        }

        /// <summary>
        /// Apply-mode setup: unlike InitLogicData it keeps the existing node code and never builds
        /// per-target buttons.
        /// </summary>
        protected virtual void InitWorkflowData(string id, bool pkBindMode)
        {
            if (WorkMode == AppWorkMode.Apply)
            {
                _wfData.MessageId = GetWorkflowMsgId(id, pkBindMode);
                _wfData.UserId = RightInfo.UserId;
                _nodeData = JALNENIA.SRV.SRVWorkflow.Load(_wfData.MessageId,
                    _wfData.NodeCode, _wfData.UserId);
                _wfData.Note = _nodeData.Comment;
                CurrentModule = new BaseRightInfo(_nodeData.ModuleId, "用户模块", "1", "查看");

                if (_nodeData.Targets == null || _nodeData.Targets.Count == 0)
                {
                    btnCommit.Tag = null;
                }
                else
                {
                    btnCommit.Tag = _nodeData.Targets[0];
                }
            }
        }

        /// <summary>
        /// Hook for mapping a record id to a message id; here the id passes through unchanged.
        /// </summary>
        protected virtual string GetWorkflowMsgId(string id, bool pkBindMode)
        {
            return id;
        }

        /// <summary>
        /// Returns whatever SRVWorkflow.Create returns for the current WFData.
        /// </summary>
        protected int CreateWorkflow()
        {
            return JALNENIA.SRV.SRVWorkflow.Create(WFData);
        }

        /// <summary>
        /// 执行全部UC编辑控件的数据验证
        /// </summary>
        protected virtual bool DoValidate()
        {
            // The non-short-circuit &= validates every control and gathers all messages: if the
            // first of two fails, the second is still checked.
            bool ret = true;
            foreach (IUCEdit edt in EditList)
            {
                ret &= DoValidate(edt);
            }
            return ret;
        }

        /// <summary>
        /// 执行单个UC编辑控件的数据验证
        /// </summary>
        protected virtual bool DoValidate(IUCEdit edit)
        {
            // Failure text is appended with a line break; callers clear Message first.
            bool ret = edit.Validate();
            if (!ret)
            {
                Message += edit.ValidateMessage + "\r\n";
            }
            return ret;
        }

        protected virtual void DoChangeAction(LZDataAction action)
        {
            // Pushes one action to every edit control.
            foreach (IUCEdit edit in EditList)
            {
                edit.Action = action;
            }
        }

        /// <summary>
        /// Skipped when the owner is not a Form or is already disposed; otherwise the owner's
        /// handle and 1280 go to UCGUIHelper.SendMessage.
        /// </summary>
        public override void MessageToOwner()
        {
            Form ownerForm = Owner as Form;
            if (ownerForm == null || ownerForm.IsDisposed) return;
            UCGUIHelper.SendMessage(ownerForm.Handle, 1280, 0, 0); 
        }
        #endregion

        #region ToolStrip Events

        private void btnNew_Click(object sender, EventArgs e)
        {
            DoNewClick();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            DoEditClick();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            DoPrintClick();
        }

        private void btnAudit_Click(object sender, EventArgs e)
        {
            DoAuditClick();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            DoDelClick();
        }

        /// <summary>
        /// Tag decides the target: a WorkFlowNode sets its code, a List&lt;WorkFlowData&gt; leaves
        /// TargetNode unchanged, anything else clears it. Commit runs only when the tag is non-null
        /// or the current node's Type is 4.
        /// </summary>
        private void btnCommit_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null) return;

            if (btn.Tag is WorkFlowNode)
            {
                WorkFlowNode node = (WorkFlowNode)btn.Tag;
                _wfData.TargetNode = node.Code;
            }
            else if (btn.Tag is List<WorkFlowData>)
            {
                // Do nothing here.
            }
            else
            {
                _wfData.TargetNode = "";
            }

            if (_nodeData.Current.Type == 4 || btn.Tag != null)
            {
                DoCommitClick();
            }
            else
            {
                // 本结点作为结束结点!
            }
        }

        private void btnTempSave_Click(object sender, EventArgs e)
        {
            DoTempSaveClick();
        }

        private void btnRollback_Click(object sender, EventArgs e)
        {
            DoRollbackClick();
        }

        private void btnGetBack_Click(object sender, EventArgs e)
        {
            DoGetBackClick();
        }

        private void btnReAdd_Click(object sender, EventArgs e)
        {
            DoReAddClick();
        }

        #endregion

        #region 新增

        /// <summary>
        /// 点击添加按钮时调用
        /// DoChangeAction(AddAction)
        /// </summary>
        protected virtual void DoNewClick()
        {
            // Resetting DialogResult to None keeps a modal form open; errors from AddInit are
            // collected and shown only if some text was produced.
            Message = "";
            this.DialogResult = DialogResult.None;
            try
            {
                FirstEdit.AddInit();
                DoChangeAction(LZDataAction.Add);

            }
            catch (Exception ex)
            {
                Message += String.Format("添加初始错误：{0}", ex.Message);
            }
            //有错误时弹出窗口
            if (Message.Length > 0)
            {
                ShowMessage();
            }
        }

        /// <summary>
        /// Only the controls' action changes here; the toolbar follows through the action event if
        /// it is subscribed.
        /// </summary>
        protected virtual void DoEditClick()
        {
            DoChangeAction(LZDataAction.Edit);
        }

        protected virtual void DoDelClick()
        {
            Message = "";
            this.DialogResult = DialogResult.None;
            // Returns without changes if the user declines.
            if (!MessageService.AskQuestion("删除以后无法恢复，您确定要删除吗？", "删除")) return;

            DoChangeAction(LZDataAction.Delete);
            bool ret = DoDelete();
            // On failure the controls remain in the Delete action.
            if (!WorkModeIsWorkFlow) ShowMessage();
            if (ret)
            {
                DoChangeAction(LZDataAction.Normal);
                MessageToOwner();
            }
        }

        /// <summary>
        /// Save runs only when every control validates; on a passing validation controls return to
        /// Normal and FirstEdit refreshes its state.
        /// </summary>
        protected override void DoSaveClick()
        {
            Message = "";
            this.DialogResult = DialogResult.None;

            bool ret = DoValidate();
            if (ret)
            {
                DoSave();
            }

            if (!WorkModeIsWorkFlow) ShowMessage();

            if (ret)
            {
                DoChangeAction(LZDataAction.Normal);
                if (FirstEdit != null)
                {
                    FirstEdit.UpdateState();
                }
            }
        }

        protected virtual void DoPrintClick()
        {
            // Print is signalled by switching to Print and straight back to Normal, so controls
            // react to the action change.
            DoChangeAction(LZDataAction.Print);
            DoChangeAction(LZDataAction.Normal);
        }

        protected virtual void DoAuditClick()
        {
            Message = "";
            this.DialogResult = DialogResult.None;
            // FirstEdit.Action is set directly before the loop sets it on every control.
            FirstEdit.Action = LZDataAction.Audit;
            DoChangeAction(LZDataAction.Audit);
            bool ret = DoAudit();
            if (!WorkModeIsWorkFlow) ShowMessage();
            // On failure the controls stay in the Audit action.
            if (!ret) return;

            DoChangeAction(LZDataAction.Normal);
            MessageToOwner();
        }

        #endregion

        #region Basic Operate

		/// <summary>
		/// The model from FirstEdit is stamped with login details for the current user before
		/// saving.
		/// </summary>
		protected IIdentifiedBase GetData()
		{
            IIdentifiedBase model = FirstEdit.GetData();
            JALNENIA.SRV.CommonSrv.GetLoginInfo(model as IDMNOperate, RightInfo.UserId);
			return model;
		}

        protected List<IIdentifiedBase> GetDataList()
        {
            // Works only when FirstEdit's data implements IModel; its ToArray result is returned.
            List<IIdentifiedBase> models = ((IModel)FirstEdit.GetData()).ToArray();
            return models;
        }

		protected virtual int AddSave()
		{
			// Returns the service's count; DoSave treats any value of 0 or more as success.
			return JALNENIA.SRV.CommonSrv.AddEntity(GetData());
		}

		protected virtual int EditSave()
		{
			return JALNENIA.SRV.CommonSrv.UpdateEntity(GetData());
		}

        protected override bool DoSave()
        {
            bool ret = false;
            int num = 0;

			try
			{
                // Add action uses AddSave; every other action uses EditSave.
                num = FirstEdit.Action == LZDataAction.Add ? AddSave() : EditSave();
                // Zero counts as success here, while DoAudit and DoDelete need a positive count.
                ret = num >= 0;
				if (ret)
				{
                    FirstEdit.HasData = true;
                    this.DialogResult = DialogResult.OK;
                    Message = "保存数据成功！";
                    MessageToOwner();
                }
				else
				{
					Message = "保存失败！";
				}
			}
			catch (Exception ex)
			{
				// Exceptions are caught, and their full text replaces the message.
				Message = "保存错误：" + ex.ToString();
			}
			return ret;
        }

        /// <summary>
        /// The state toggles: "1" becomes "0" and any other value, null included, becomes "1". A
        /// model that is not IDMNAudit sets a message and returns true.
        /// </summary>
        protected virtual bool DoAudit()
        {
            bool ret = false;
            IDMNAudit dmn = FirstEdit.GetData() as IDMNAudit;

            if (dmn == null)
            {
                Message = "本模块没有审核功能！";
                return true;
            }
            dmn.State = dmn.State == "1" ? "0" : "1";
            int num = 0;
            try
            {
                JALNENIA.SRV.CommonSrv.GetLoginInfo(dmn as IDMNOperate, RightInfo.UserId);
                num = JALNENIA.SRV.CommonSrv.UpdateEntity(dmn as IIdentifiedBase);
                // On success the edit control is rebound with the changed model and the audit
                // button updated.
                ret = num > 0;
                if (ret)
                {
                    this.DialogResult = DialogResult.OK;
                    Message = dmn.State == "1" ? "数据审核成功！" : "数据取消审核！";
                    FirstEdit.BindData(dmn as IDMNBase);
                    DoAuditStateChanged(this, new AuditEventArgs(dmn.State));
                }
                else
                {
                    Message = dmn.State == "1" ? "数据审核失败！" : "数据取消审核失败！";
                }
            }
            catch (Exception ex)
            {
                Message = "审核错误：" + ex.ToString();
            }
            return ret;
        }

		protected virtual bool DoDelete()
		{
			bool ret = false;
			IIdentifiedBase dmn = FirstEdit.GetData();
			int num = 0;
			const string operate = "删除";

			try
			{
				// A positive count clears FirstEdit and marks it empty, so the toolbar can offer
				// new again.
				num = JALNENIA.SRV.CommonSrv.DelEntity(dmn);
				ret = num > 0;
				if (ret)
				{
					this.DialogResult = DialogResult.OK;
					FirstEdit.HasData = false;
					FirstEdit.Clear();
                    Message = GetMessage(operate, MessageType.Success, null);
				}
				else
				{					
                    Message = GetMessage(operate, MessageType.Failed, null);
				}
			}
			catch (Exception ex)
			{
                Message = GetMessage(operate, MessageType.Error, ex);
			}
			return ret;
        }

        private enum MessageType
        {
            Success,
            Failed,
            Error
        }
        /// <summary>
        /// Builds the text from the operation name; only the Error case reads the exception, so it
        /// needs a non-null e.
        /// </summary>
        private string GetMessage(String operate, MessageType msgType, Exception e)
        {
            string strMessage = "";
            switch (msgType)
            {
                case MessageType.Failed:
                    strMessage = String.Format("{0}数据失败！", operate);
                    break;

                case MessageType.Success:
                    strMessage = String.Format("{0}数据成功！", operate);
                    break;

                case MessageType.Error:
                    strMessage = String.Format("{0}错误：{1}", operate, e.ToString());
                    break;
            }
            return strMessage;
        }

		/// <summary>
		/// Same as DoNewClick but clears through ClearButFK instead of AddInit.
		/// </summary>
		protected virtual void DoReAddClick()
		{
			Message = "";
            this.DialogResult = DialogResult.None;
			try
			{
                if (FirstEdit != null)
				{
                    FirstEdit.ClearButFK();
				}
                DoChangeAction(LZDataAction.Add);
			}
			catch (Exception ex)
			{
                Message += String.Format("添加初始错误：{0}", ex.Message);
			}
			//有错误时弹出窗口
			if (Message.Length > 0)
			{
				ShowMessage();
			}
		} 

        #endregion

        #region Workflow Server

        protected virtual void DoCommitClick()
        {
            // The form is attached as _wfData.Data before each service call.
            if (_wfData.Data != this) _wfData.Data = this;
            Message = "";
            int ret = JALNENIA.SRV.SRVWorkflow.Commit(WFData);
            // The listed codes show the service's error text; 0 does nothing; 2 ends the flow; any
            // other value is a normal commit.
            switch (ret)
            {
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                case 501:
                    Message = JALNENIA.SRV.SRVWorkflow.GetErrorMessage(ret);
                    break;
                case 0:
                    break;
                case 2:
                    MessageToOwner();
                    this.DialogResult = DialogResult.OK;
                    // Status 3 disables commit and temp save, and MessageStatus 2 disables get
                    // back, before the form closes.
                    _nodeData.Current.Status = 3;
                    _nodeData.MessageStatus = 2;
                    Message = "信息流程已结束！";
                    ChangeToolbarStates(LZDataAction.Normal);
                    this.Close();
                    break;
                default:
                    MessageToOwner();
                    this.DialogResult = DialogResult.OK;
                    Message = "提交成功！";
                    _nodeData.Current.Status = 3;
                    ChangeToolbarStates(LZDataAction.Normal);
                    this.Close();
                    break;
            }

            // The message is still shown after Close has been called.
            if (Message.Length > 0) ShowMessage();
        }

        protected virtual void DoTempSaveClick()
        {
            if (_wfData.Data != this) _wfData.Data = this;
            Message = "";
            // 0 only notifies the owner and keeps the form open; other non-error results set
            // Status 2, which keeps commit and temp save enabled.
            int ret = JALNENIA.SRV.SRVWorkflow.Save(WFData);
            switch (ret)
            {
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                case 501:
                    Message = JALNENIA.SRV.SRVWorkflow.GetErrorMessage(ret);
                    break;
                case 0:
                    MessageToOwner();
                    break;
                default:
                    MessageToOwner();
                    this.DialogResult = DialogResult.OK;
                    Message = "临时保存成功！";
                    _nodeData.Current.Status = 2;
                    ChangeToolbarStates(LZDataAction.Normal);
                    break;
            }

            if (Message.Length > 0) ShowMessage();
        }

        protected virtual void DoRollbackClick()
        {
            if (_wfData.Data != this) _wfData.Data = this;
            // Rollback targets the previous node's code from _nodeData.Preview.
            _wfData.TargetNode = _nodeData.Preview.Code;
            Message = "";
            int ret = JALNENIA.SRV.SRVWorkflow.Rollback(WFData);
            switch (ret)
            {
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                    Message = JALNENIA.SRV.SRVWorkflow.GetErrorMessage(ret);
                    break;
                // 0 notifies the owner and closes without a message.
                case 0:
                    MessageToOwner();
                    this.Close();
                    break;
                default:
                    MessageToOwner();
                    this.DialogResult = DialogResult.OK;
                    Message = "退回成功！";
                    _nodeData.Current.Status = 3;
                    ChangeToolbarStates(LZDataAction.Normal);
                    this.Close();
                    break;
            }

            if (Message.Length > 0) ShowMessage();
        }

        protected virtual void DoGetBackClick()
        {
            if (_wfData.Data != this) _wfData.Data = this;
            // Get back also targets the previous node and calls SRVWorkflow.Retake; result
            // handling matches rollback.
            _wfData.TargetNode = _nodeData.Preview.Code;
            Message = "";
            int ret = JALNENIA.SRV.SRVWorkflow.Retake(WFData);
            switch (ret)
            {
                case 401:
                case 402:
                case 403:
                case 404:
                case 405:
                case 406:
                    Message = JALNENIA.SRV.SRVWorkflow.GetErrorMessage(ret);
                    break;
                case 0:
                    MessageToOwner();
                    this.Close();
                    break;
                default:
                    MessageToOwner();
                    this.DialogResult = DialogResult.OK;
                    Message = "取回成功！";
                    _nodeData.Current.Status = 3;
                    ChangeToolbarStates(LZDataAction.Normal);
                    this.Close();
                    break;
            }

            if (Message.Length > 0) ShowMessage();
        }

        /// <summary>
        /// Empty here; any behaviour comes from a subclass override.
        /// </summary>
        protected virtual void WriteLog(IIdentifiedBase dmn)
        {
        }

        #endregion
    }
}
