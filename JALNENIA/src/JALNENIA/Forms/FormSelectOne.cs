/*
 * Offers a pick-one dialog. A search panel assigned through UCFind fills a read-only, single-row
 * grid, and the user confirms a row by double-clicking it or pressing OK. Callers then read the
 * display and value columns of the current row through SelectedText or GetSelectedText. Settings
 * made before a panel exists are held locally: AddWhere entries wait in a buffer that the UCFind
 * setter moves into the panel, while FindName is passed only to a panel already present.
 * DoOnFoundChanged binds a found table and shows its row count, and OnLoad has the panel load its
 * data after the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 单选对话框：上部查询面板，下部查询结果；双击一行或按“确定”选中当前行
    /// </summary>
    public partial class FormSelectOne : FormDoc
    {
        /// <summary>
        /// Null until a caller assigns UCFind; the members below that use it check for null first.
        /// </summary>
        private UCFindBase _ucFind;
        private string _findName = "";
        private string _displayMember = "";
        private string _valueMember = "";
        /// <summary>
        /// Holds conditions added while no panel is assigned. The UCFind setter moves them into the
        /// panel and empties this list, so each buffered condition reaches the panel once.
        /// </summary>
        private List<FindEntity> _addWhere = new List<FindEntity>();

        public FormSelectOne()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 查询面板；AddWhere 中已有的条件一并交给它
        /// </summary>
        [Browsable(false)]
        public UCFindBase UCFind
        {
            get { return _ucFind; }
            set
            {
                _ucFind = value;
                if (_ucFind != null && _addWhere.Count > 0)
                {
                    _ucFind.AddWhere.AddRange(_addWhere);
                    _addWhere.Clear();
                }
            }
        }

        /// <summary>
        /// 查询对象（表名或视图名），设置时一并交给查询面板
        /// </summary>
        [Description("查询对象名称(一般为表名或视图名称)")]
        public string FindName
        {
            // Prefers the panel's own FindName whenever a panel is set, so _findName answers only
            // while UCFind is null. A panel assigned after this setter ran does not receive the
            // stored value.
            get { return UCFind != null ? UCFind.FindName : _findName; }
            set
            {
                _findName = value;
                if (UCFind != null) UCFind.FindName = value;
            }
        }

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
        /// 查询附加条件（即查询面板的 AddWhere）
        /// </summary>
        [Browsable(false)]
        public List<FindEntity> AddWhere
        {
            get { return UCFind != null ? UCFind.AddWhere : _addWhere; }
        }

        #endregion

        #region 选择

        /// <summary>
        /// 当前行的显示文字与值；没有当前行时均为空串
        /// </summary>
        public KeyValuePair<string, string> SelectedText(string displayColumn, string valueColumn)
        {
            return new KeyValuePair<string, string>(
                UCGUIHelper.GetColumnByName(dgResult, displayColumn),
                UCGUIHelper.GetColumnByName(dgResult, valueColumn));
        }

        /// <summary>
        /// 同 SelectedText，没有当前行时 Key 与 Value 为 null
        /// </summary>
        public KeyValuePair<string, string> GetSelectedText(string displayColumn, string valueColumn)
        {
            if (dgResult.CurrentRow == null) return new KeyValuePair<string, string>(null, null);
            return SelectedText(displayColumn, valueColumn);
        }

        /// <summary>
        /// 查询到数据：绑定表格，显示条数，改表头
        /// </summary>
        protected virtual void DoOnFoundChanged(object sender, FoundEventArgs e)
        {
            // A null table shows a count of 0 and clears the grid; the header change runs only for
            // a real table and is keyed by FindName.
            lblResult.Text = string.Format(ResourceService.GetString("Global.FoundTitle"), e.Data == null ? 0 : e.Data.Rows.Count);
            dgResult.DataSource = e.Data;
            if (e.Data != null) UCGUIHelper.ChangeShowHeader(dgResult, FindName);
        }

        #endregion

        #region 事件

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so the panel loads its data once the form itself has loaded.
            if (UCFind != null) UCFind.InitData();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // OK needs a current row; without one the form stays open and shows a prompt.
            if (dgResult.CurrentRow == null)
            {
                MessageService.ShowMessage("请选择一条记录！");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void dgResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when the header is double-clicked, and that must not confirm a
            // choice.
            if (e.RowIndex >= 0) DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
