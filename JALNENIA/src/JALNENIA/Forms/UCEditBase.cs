/*
 * Base user control for editing one bound model record: BindData stores the record in Tag, Data
 * reads it back, and State carries its audit value. The current Action (add, edit, view and so on)
 * drives subclasses through ChangedAction and listeners through ActionChanged. DoTextChanged marks
 * edits only in Add or Edit. Validate walks every nested UCDataItem and gathers their failure
 * messages into validateMsg, which ValidateMessage exposes. HasData and State raise their change
 * events on every assignment, not just when the value differs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using JALNENIA.DMN;
using JALNENIA.SRV;
using JALNENIA;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class UCEditBase : UserControl
    {
        #region Consts

        /// <summary>
        /// Comma-bounded list of the lower-case action names SAction accepts; the surrounding
        /// commas stop a fragment such as "it" from matching inside "edit".
        /// </summary>
        private const string DATA_ACTION_STR = ",add,edit,delete,view,audit,print,";

        private event DataActionChangedHandler dataActionChangedEvent;
        private event EventHandler hasDataChangedEvent;
        private event AuditChangedHandler auditChangedEvent ;

        #endregion
        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UCEditBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "UCEditBase";
            this.Size = new System.Drawing.Size(595, 213);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Handler for child text changes: a change while adding or editing sets HasChanged, and a
        /// change in any other action clears it.
        /// </summary>
        protected void DoTextChanged(object sender, EventArgs e)
        {
            switch (_action)
            {
                case LZDataAction.Add:
                case LZDataAction.Edit:
                    HasChanged = true;
                    break;
                default:
                    HasChanged = false;
                    break;
            }
        }

        public string ValidateMessage
        {
            get { return validateMsg.ToString(); }
        }

        /// <summary>
        /// 数据状态改变事件
        /// </summary>
        public event DataActionChangedHandler ActionChanged
        {
            add { dataActionChangedEvent += value; }
            remove { dataActionChangedEvent -= value; }
        }

        #region Fields

        private IContainer components = null;
        private LZDataAction _action = LZDataAction.Add;
        private string _pk = string.Empty;
        private string _fk = string.Empty;
        private bool _pkBindMode = false;
        private bool _hasData = false;
        protected bool HasChanged = false;
        public StringBuilder validateMsg = new StringBuilder();

        #endregion

        #region Constructors

        public UCEditBase()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// 状态修改发起的动作
        /// </summary>
        /// <param name="readOnly"></param>
        protected virtual void ChangedAction(bool readOnly)
        {

        }
        public bool HasData
        {
            get { return _hasData; }
            // Raises HasDataChanged even when the new value equals the old one.
            set { _hasData = value;
            if (hasDataChangedEvent != null) hasDataChangedEvent(this, EventArgs.Empty);
            }
        }
        public event EventHandler HasDataChanged
        {
            add { hasDataChangedEvent += value; }
            remove { hasDataChangedEvent -= value; }
        }

        #region Virtual Methods

        public virtual bool Validate()
        {
            // Clears messages from the previous run so they do not pile up.
            validateMsg.Length = 0;
            bool result = true;
           return result & Validate(this);
        }
        /// <summary>
        /// Depth-first walk that checks a child's descendants before the child itself. Because
        /// &amp;= never short-circuits, every UCDataItem runs DoValidate, and each failing one with
        /// a message adds a line.
        /// </summary>
        private bool Validate(Control ctrl)
        {
            bool result = true;
            foreach (Control item in ctrl.Controls)
            {
                if (item.Controls.Count > 0)
                {
                    result &= Validate(item);
                }
                if (item is UCDataItem)
                {
                    UCDataItem uc = item as UCDataItem;
                    bool f =uc.DoValidate();
                    if (!f && !string.IsNullOrEmpty(uc.RegexMessage))
	                {
		                validateMsg.AppendLine(uc.RegexMessage);
	                }
                    result &= f;
                }
            }
            return result;
        }


        /// <summary>
        /// 添加初始化数据
        /// </summary>
        public virtual void AddInit()
        {
            if (Data == null) return;
            
            // Data must also implement IModel or the cast throws; HasLoaded is only switched on
            // here, never back off.
            if (!((IModel)Data).HasLoaded) ((IModel)Data).HasLoaded = true;
        }                  

        #endregion


        /// <summary>
        /// 数据默认动作(以此判断是进行保存、修改、增加、审核、打印、删除、查询等动作->方便用户自定义处理不同类型操作的行为)
        /// </summary>
        [Description("数据默认动作")]
        public virtual LZDataAction Action
        {
            get { return _action; }
            set
            {
                // Reassigning the same action only stores it again, so no ChangedAction call or
                // event fires.
                if (_action != value)
                {
                    // Only View counts as read-only; every other action passes false.
                    bool readOnly = value == LZDataAction.View;
                    ChangedAction(readOnly);
                    //触发修改动作事件
                    RaiseDataChanged(value);
                }
                // Stored after ChangedAction and the event run, so handlers that read Action still
                // see the old value.
                _action = value;
            }
        }

        /// <summary>
        /// 触发修改动作事件
        /// </summary>
        /// <param name="action"></param>
        protected virtual void RaiseDataChanged(LZDataAction action)
        {
            if (dataActionChangedEvent != null)
            {
                dataActionChangedEvent(this, new DataActionEventArgs(action));
            }
        }

        /// <summary>
        /// 数据默认动作
        /// </summary>
        [Description("数据默认动作字符串表示")]
        public string SAction
        {
            get { return Action.ToString(); }
            set
            {
                LZDataAction action = LZDataAction.Add;
                // Lower-cases only for the lookup, and Enum.Parse ignores case, so "Edit" and
                // "EDIT" both map to Edit. An unlisted name such as "save" falls back to Add, and
                // a null value throws at ToLower.
                if (DATA_ACTION_STR.IndexOf("," + value.ToLower() + ",") > -1)
                {
                    action = (LZDataAction)Enum.Parse(typeof(LZDataAction), value, true);
                }
                Action = action;
            }
        }

        /// <summary>
        /// 主键绑定数据模式
        /// </summary>
        [Description("主键绑定数据模式")]
        public bool PKBindMode
        {
            get { return _pkBindMode; }
            set { _pkBindMode = value; }
        }

        /// <summary>
        /// 数据主键标识
        /// </summary>
        [Description("数据主键")]
        public string PK
        {
            get { return _pk; }
            set { _pk = value; }
        }

        /// <summary>
        /// 数据外键标识
        /// </summary>
        [Description("数据外键")]
        public virtual string FK
        {
            get { return _fk; }
            set { _fk = value; }
        }

        /// <summary>
        /// 重新加载数据
        /// </summary>
        public virtual void ReLoadData()
        {
            
        }

        /// <summary>
        /// 更新数据状态
        /// </summary>
        public virtual void UpdateState()
        {

        }

        /// <summary>
        /// 审核状态修改事件
        /// </summary>
        [Description("审核状态改变事件")]
        public event AuditChangedHandler AuditStateChanged
        {
            add { auditChangedEvent += value; }
            remove { auditChangedEvent -= value; }
        }

        protected void RaiseAuditChanged(string state)
        {
            if (auditChangedEvent != null)
            {
                auditChangedEvent(this, new AuditEventArgs(state));
            }
        }

        #region Properties

        /// <summary>
        /// 数据
        /// </summary>
        public IDMNNamedBase Data
        {
            // Returns null when Tag is empty or holds an object that is not IDMNNamedBase.
            get { return this.Tag as IDMNNamedBase; }
        }

        private string _state="0";
        /// <summary>
        /// 数据审核状态
        /// </summary>
        public string State
        {
            get { return _state; }
            // Raises AuditStateChanged on every set, even with an unchanged value.
            set { _state = value;
            RaiseAuditChanged(value);
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="dmn"></param>
        public virtual void BindData(IDMNBase dmn)
        {
            Tag = dmn;
            // A non-null dmn must implement IDMNAudit or the cast throws; a null dmn or a null
            // audit state both give "0".
            _state = (dmn != null && ((IDMNAudit)dmn).State != null) ? ((IDMNAudit)dmn).State : "0";
            // Sets the field directly and raises the audit event once, so binding is reported the
            // same way as setting State.
            RaiseAuditChanged(_state);
        }
        #endregion
    }
}
