/*
 * Base user control that loads one row of a given table and shows it as a two-column grid of field
 * label and value, with the bjbh value moved into the ucBjbh item at the top. Subclasses pass the
 * table name to the protected constructor. BindData looks the row up by id or by bjbh, depending
 * on PKBindMode, and records PK, State and HasData for the host form; InitData resets all of them.
 * Setting Action to View, or calling SetReadOnly, locks the bjbh item and the value column
 * together.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using AldaRia.Dal;

namespace BL.Forms.Controls
{
    /// <summary>
    /// 业务模块的单记录编辑控件：按主键（或按报建编号）载入表中一行，
    /// 报建编号显示在 ucBjbh，其余字段按“项目 / 内容”逐行列出
    /// </summary>
    public class UCEditRow : UserControl
    {
        private Base.Forms.LZDataAction _action = Base.Forms.LZDataAction.None;
        private string _tableName;
        private string _fk = "";
        private string _pk = "";
        private string _sAction = "";
        /// <summary>
        /// Reset to "0" by InitData, and it stays "0" when the loaded table has no state column.
        /// </summary>
        private string _state = "0";
        private bool _hasData;
        private bool _pkBindMode;

        public AldaRia.Forms.UCDataItem ucBjbh;
        protected DataGridView dgRow;
        private DataGridViewTextBoxColumn colField;
        private DataGridViewTextBoxColumn colValue;

        /// <param name="tableName">记录所在的表</param>
        protected UCEditRow(string tableName)
        {
            _tableName = tableName;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ucBjbh = new AldaRia.Forms.UCDataItem();
            this.dgRow = new DataGridView();
            this.colField = new DataGridViewTextBoxColumn();
            this.colValue = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.dgRow)).BeginInit();
            this.SuspendLayout();
            // 
            // ucBjbh
            // 
            this.ucBjbh.Dock = DockStyle.Top;
            this.ucBjbh.LabelText = "报建编号：";
            this.ucBjbh.LabelWidth = 80;
            this.ucBjbh.Name = "ucBjbh";
            this.ucBjbh.Size = new System.Drawing.Size(400, 24);
            this.ucBjbh.TabIndex = 0;
            // 
            // dgRow
            // 
            this.dgRow.AllowUserToAddRows = false;
            this.dgRow.AllowUserToDeleteRows = false;
            this.dgRow.AutoGenerateColumns = false;
            this.dgRow.Columns.AddRange(new DataGridViewColumn[] { this.colField, this.colValue });
            this.dgRow.Dock = DockStyle.Fill;
            this.dgRow.Name = "dgRow";
            this.dgRow.RowHeadersVisible = false;
            this.dgRow.TabIndex = 1;
            // 
            // colField
            // 
            this.colField.HeaderText = "项目";
            this.colField.Name = "colField";
            this.colField.ReadOnly = true;
            this.colField.Width = 160;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.HeaderText = "内容";
            this.colValue.Name = "colValue";
            // 
            // UCEditRow
            // 
            this.Controls.Add(this.dgRow);
            this.Controls.Add(this.ucBjbh);
            this.Name = "UCEditRow";
            this.Size = new System.Drawing.Size(600, 240);
            ((ISupportInitialize)(this.dgRow)).EndInit();
            this.ResumeLayout(false);
        }

        #region 属性

        /// <summary>
        /// 编辑状态：View 为只读
        /// </summary>
        [DefaultValue(Base.Forms.LZDataAction.None)]
        public Base.Forms.LZDataAction Action
        {
            get { return _action; }
            set
            {
                _action = value;
                // Any value other than View makes the control editable again.
                SetReadOnly(value == Base.Forms.LZDataAction.View);
            }
        }

        public string FK
        {
            get { return _fk; }
            set { _fk = value; }
        }

        public string PK
        {
            get { return _pk; }
            set { _pk = value; }
        }

        public string SAction
        {
            get { return _sAction; }
            set { _sAction = value; }
        }

        /// <summary>
        /// 记录的审核状态（载入时取 state 字段，没有时为 "0"）
        /// </summary>
        public string State
        {
            get { return _state; }
            set { _state = value; }
        }

        public bool HasData
        {
            get { return _hasData; }
            set { _hasData = value; }
        }

        /// <summary>
        /// true 按主键 id 载入，false 按报建编号 bjbh 载入
        /// </summary>
        public bool PKBindMode
        {
            get { return _pkBindMode; }
            set { _pkBindMode = value; }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 清空显示，回到未载入状态
        /// </summary>
        public virtual void InitData()
        {
            ucBjbh.Clear();
            dgRow.Rows.Clear();
            HasData = false;
            PK = "";
            State = "0";
        }

        /// <summary>
        /// 载入一行并显示；没有该行时清空
        /// </summary>
        public virtual void BindData(string id)
        {
            // Clearing first means an empty id, a missing table name or an unmatched key leaves
            // the control blank with HasData false.
            InitData();
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(_tableName)) return;
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery(
                string.Format("select * from {0} where {1} = @Key", _tableName, PKBindMode ? "id" : "bjbh"),
                new Pair("@Key", id));
            if (dt == null || dt.Rows.Count == 0) return;

            DataRow row = dt.Rows[0];
            HasData = true;
            // PK is read from the id column in both lookup modes, so the table must have an id
            // column.
            PK = row["id"].ToString();
            ucBjbh.Text = dt.Columns.Contains("bjbh") ? row["bjbh"].ToString() : "";
            if (dt.Columns.Contains("state")) State = row["state"].ToString();
            // Only the first matching row is shown; every other column, id and state included,
            // becomes one grid row, and DBNull values show as empty text.
            foreach (DataColumn column in dt.Columns)
            {
                if (column.ColumnName == "bjbh") continue;
                dgRow.Rows.Add(JALNENIA.Forms.UCGUIHelper.GetFieldNote(_tableName, column.ColumnName), row[column].ToString());
            }
        }

        /// <summary>
        /// 只读或可编辑
        /// </summary>
        protected void SetReadOnly(bool readOnly)
        {
            ucBjbh.ReadOnly = readOnly;
            // The label column stays read-only regardless.
            colValue.ReadOnly = readOnly;
        }

        #endregion
    }
}
