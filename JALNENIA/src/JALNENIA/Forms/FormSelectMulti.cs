/*
 * Turns a find form into a multi-select dialog. Each time a query result arrives, a bool check
 * column is added to its table, and rows whose value or display column matches an entry of
 * currentSelectList are ticked. Each time the dialog is shown, the ticks are rebuilt, using FK as
 * the list when no other list was set. The All and Reverse buttons rewrite every tick. OK hands
 * the ticked rows to the virtual GetSelectList, which subclasses override to build SelectList, as
 * they do DoSaveList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using JALNENIA.DMN;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 多选对话框：查询结果前加选择列 colCheck，已选的行（currentSelectList 中的值）预先勾上；
    /// 确定后 SelectedText/SelectList 给出勾选的行
    /// </summary>
    public partial class FormSelectMulti : FormFindBase
    {
        /// <summary>
        /// 选择列的列名
        /// </summary>
        protected const string CHECK_COLUMN = "colCheck";

        /// <summary>
        /// 已选的值，形如 "|v1|v2|" 或 "名称1,名称2"；按 ValueMember 或 DisplayMember 匹配
        /// </summary>
        protected string currentSelectList = "";

        private string _displayMember = "";
        private string _valueMember = "";
        private bool _isSave = false;
        /// <summary>
        /// OK replaces this with a new list, so a reference taken before OK does not see the new
        /// selection.
        /// </summary>
        private List<IDMNBase> _selectList = new List<IDMNBase>();
        /// <summary>
        /// Holds the FK value last copied into currentSelectList. This lets OnVisibleChanged tell a
        /// list it filled itself from a list set elsewhere.
        /// </summary>
        private string fkSelectList = "";

        public FormSelectMulti()
        {
            InitializeComponent();
            // The grid has to be editable, or the check boxes could not be toggled.
            dgResult.ReadOnly = false;
        }

        #region 属性

        /// <summary>
        /// 显示列
        /// </summary>
        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value; }
        }

        /// <summary>
        /// 值列
        /// </summary>
        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; }
        }

        /// <summary>
        /// 确定时是否同时保存选择
        /// </summary>
        [Browsable(false)]
        public bool IsSave
        {
            get { return _isSave; }
            protected set { _isSave = value; }
        }

        /// <summary>
        /// 确定后勾选行对应的实体（由 GetSelectList 生成）
        /// </summary>
        [Browsable(false)]
        public List<IDMNBase> SelectList
        {
            get { return _selectList; }
        }

        #endregion

        #region 选择

        /// <summary>
        /// 勾选的行
        /// </summary>
        protected DataRow[] CheckedRows()
        {
            DataTable dt = dgResult.DataSource as DataTable;
            if (dt == null || !dt.Columns.Contains(CHECK_COLUMN)) return new DataRow[0];
            // Commits a check box that is still being edited in its grid cell.
            dgResult.EndEdit();
            // 当前行的勾选在行编辑结束后才进入 DataRow，Select 才看得到
            dgResult.BindingContext[dt].EndCurrentEdit();
            return dt.Select(CHECK_COLUMN + " = true");
        }

        /// <summary>
        /// 勾选行某列的值，形如 "|v1|v2|"；没有勾选时为空串
        /// </summary>
        public string SelectedText(string column)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataRow row in CheckedRows())
            {
                // Example: ticked rows with values 3 and 7 give "|3|7|". The closing bar is added
                // only when there is a value, so every value has a bar on both sides.
                sb.Append("|").Append(row[column]);
            }
            if (sb.Length > 0) sb.Append("|");
            return sb.ToString();
        }

        /// <summary>
        /// 勾选行的显示文字（逗号隔开）与值（形如 "|v1|v2|"）；没有勾选时均为空串
        /// </summary>
        public KeyValuePair<string, string> SelectedText(string displayColumn, string valueColumn)
        {
            List<string> texts = new List<string>();
            foreach (DataRow row in CheckedRows())
            {
                texts.Add(row[displayColumn].ToString());
            }
            // The value part comes from a second CheckedRows call through the single-column
            // overload.
            return new KeyValuePair<string, string>(string.Join(",", texts.ToArray()), SelectedText(valueColumn));
        }

        /// <summary>
        /// 同 SelectedText，没有勾选时 Key 与 Value 为 null
        /// </summary>
        public KeyValuePair<string, string> GetSelectedText(string displayColumn, string valueColumn)
        {
            // Returning null lets callers tell "nothing ticked" apart from ticked rows whose texts
            // are empty.
            if (CheckedRows().Length == 0) return new KeyValuePair<string, string>(null, null);
            return SelectedText(displayColumn, valueColumn);
        }

        /// <summary>
        /// 由勾选行生成实体，子类按自己的实体类型实现
        /// </summary>
        protected virtual IEnumerable<IDMNBase> GetSelectList(DataRow[] rows)
        {
            return new List<IDMNBase>();
        }

        /// <summary>
        /// 保存选择（IsSave 时由调用者调用），子类实现
        /// </summary>
        public virtual bool DoSaveList()
        {
            return false;
        }

        /// <summary>
        /// 按已选列表 currentSelectList 勾选行
        /// </summary>
        protected virtual void ChangeSelectState(DataTable dt)
        {
            if (dt == null || !dt.Columns.Contains(CHECK_COLUMN)) return;
            // Example: "|3|7|" yields 3 and 7, and "A,B" yields A and B. Empty pieces from outer
            // bars are dropped. A null list yields no entries, so every row ends up unticked.
            List<string> selected = new List<string>(
                (currentSelectList ?? "").Split(new char[] { '|', ',' }, StringSplitOptions.RemoveEmptyEntries));
            foreach (DataRow row in dt.Rows)
            {
                // Rows that match no entry are set to false, which clears any earlier tick.
                bool check = IsSelected(selected, dt, row, ValueMember) || IsSelected(selected, dt, row, DisplayMember);
                row[CHECK_COLUMN] = check;
            }
        }

        private static bool IsSelected(List<string> selected, DataTable dt, DataRow row, string column)
        {
            // An empty column name, or a column the table lacks, counts as no match rather than
            // throwing. The comparison trims the cell text and is exact.
            return !string.IsNullOrEmpty(column) && dt.Columns.Contains(column) && selected.Contains(row[column].ToString().Trim());
        }

        #endregion

        #region 事件

        /// <summary>
        /// 查询到数据：加选择列并按已选列表勾选
        /// </summary>
        protected override void DoOnFoundChanged(object sender, FoundEventArgs e)
        {
            // The column is added before the base sees the data, so the table it receives already
            // has it. DefaultValue false gives rows already present false instead of DBNull.
            if (e.Data != null && !e.Data.Columns.Contains(CHECK_COLUMN))
            {
                DataColumn col = new DataColumn(CHECK_COLUMN, typeof(bool));
                col.DefaultValue = false;
                e.Data.Columns.Add(col);
            }
            base.DoOnFoundChanged(sender, e);
            // A null result still passes through the base, but there is nothing to tick.
            if (e.Data == null) return;
            ChangeSelectState(e.Data);
            ChangeColumnsReadOnly();
            if (dgResult.Columns.Contains(CHECK_COLUMN))
            {
                dgResult.Columns[CHECK_COLUMN].HeaderText = "选择";
                // Shows the check column first; it was added to the table last.
                dgResult.Columns[CHECK_COLUMN].DisplayIndex = 0;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // 子类设计器改了底栏宽度时，Mono 不按右锚移动按钮：显示前把确定、取消放回底栏右侧
            btnCancel.Left = pnlBottom.ClientSize.Width - btnCancel.Width - 12;
            btnOk.Left = btnCancel.Left - btnOk.Width - 6;
            InitData();
        }

        /// <summary>
        /// 每次显示时按已选列表重新勾选；未给出已选列表时以 FK 为已选列表；
        /// 没有值列和显示列（如 FormSelect）时无从匹配，不改勾选
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!Visible) return;
            if (string.IsNullOrEmpty(ValueMember) && string.IsNullOrEmpty(DisplayMember)) return;
            // Example: when a caller set "|5|", that list is kept. When the list is empty or still
            // equals the last FK copy, it is taken from FK again.
            if (string.IsNullOrEmpty(currentSelectList) || currentSelectList == fkSelectList)
            {
                fkSelectList = FK ?? "";
                currentSelectList = fkSelectList;
            }
            // Ticks the user made during an earlier showing are replaced by the list.
            ChangeSelectState(dgResult.DataSource as DataTable);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _selectList = new List<IDMNBase>();
            // A null from GetSelectList leaves SelectList empty.
            IEnumerable<IDMNBase> list = GetSelectList(CheckedRows());
            if (list != null) _selectList.AddRange(list);
            // This closes the modal dialog. Saving is left to the caller, even when IsSave is
            // true.
            DialogResult = DialogResult.OK;
        }

        private void btnAllSel_Click(object sender, EventArgs e)
        {
            SetChecks(true, false);
        }

        private void btnRevSel_Click(object sender, EventArgs e)
        {
            SetChecks(false, true);
        }

        private void SetChecks(bool value, bool reverse)
        {
            DataTable dt = dgResult.DataSource as DataTable;
            if (dt == null || !dt.Columns.Contains(CHECK_COLUMN)) return;
            // Commits a pending cell edit so that the reverse pass sees the latest tick.
            dgResult.EndEdit();
            foreach (DataRow row in dt.Rows)
            {
                // In reverse mode, DBNull or any value that is not a bool counts as unticked and
                // becomes true. Otherwise every row gets the given value.
                row[CHECK_COLUMN] = reverse ? !(row[CHECK_COLUMN] is bool && (bool)row[CHECK_COLUMN]) : value;
            }
        }

        #endregion
    }
}
