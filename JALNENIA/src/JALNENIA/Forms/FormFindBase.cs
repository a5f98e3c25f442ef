/*
 * Query list document that pairs a find panel with a read-only, single-row-select result grid.
 * Callers set FindName, FK and AddWhere, then run InitData, ShowDoc and UpdateData. UpdateData
 * copies the extra conditions into the panel and runs its search. DoOnFoundChanged handles found
 * data by binding the table, showing the row count and adapting the headers. A double click runs
 * ViewCommand with this form as owner, a right click selects the row under the cursor before
 * opening a menu, and the refresh message sent by edit forms re-runs the query through WndProc.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Base;
using ICSharpCode.Core;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 查询列表文档：上部为查询面板 UCFind，下部表格显示查询结果；
    /// 双击一行执行 ViewCommand，右键菜单取自 GridMenuPath（没有时取 ContentMenuPath），
    /// 编辑窗口保存后发来消息 1280 时重新查询
    /// </summary>
    public partial class FormFindBase : FormDoc, IFormFind, IListBase, IListSelect, IGridSelect
    {
        private UCFindBase _ucFind;
        private AbstractCommand _viewCommand;
        private string _findName = "";
        private bool _findVisible = true;
        private string _gridMenuPath = "";
        private ContextMenuStrip gridMenu;
        private string _fk = "";
        private string _addWhere = "";
        private List<FindEntity> _addWhereList = new List<FindEntity>();
        private bool _gridHeaderIsAutoChanged = true;
        /// <summary>
        /// Set by InitNeedUpdate and cleared at the start of UpdateData. ShowDoc uses it to tell
        /// whether a query is still pending.
        /// </summary>
        private bool needUpdate;

        public FormFindBase()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 查询面板
        /// </summary>
        [Browsable(false)]
        public UCFindBase UCFind
        {
            get { return _ucFind; }
            set { _ucFind = value; }
        }

        /// <summary>
        /// 双击结果行时执行的命令，Owner 为本窗口
        /// </summary>
        [Browsable(false)]
        public AbstractCommand ViewCommand
        {
            get { return _viewCommand; }
            set { _viewCommand = value; }
        }

        /// <summary>
        /// 查询对象（表名或视图名），设置时一并交给查询面板；
        /// 设计器没有给出功能代码时，命令设置的查询对象即为本列表的功能代码
        /// </summary>
        [Description("查询对象名称(一般为表名或视图名称)")]
        public string FindName
        {
            // While no panel is attached, the value is kept only in _findName. It is not pushed to
            // the panel when UCFind is assigned later, so assign UCFind first.
            get { return UCFind != null ? UCFind.FindName : _findName; }
            set
            {
                _findName = value;
                if (UCFind == null) return;
                UCFind.FindName = value;
                // The command id is filled only when it is empty, so an id already set on the
                // panel is kept.
                if (string.IsNullOrEmpty(UCFind.CommandId)) UCFind.CommandId = value;
            }
        }

        /// <summary>
        /// 查询面板是否可见
        /// </summary>
        [DefaultValue(true)]
        public bool FindVisible
        {
            get { return _findVisible; }
            set
            {
                _findVisible = value;
                pnlFind.Visible = value;
            }
        }

        /// <summary>
        /// 结果表格右键菜单在插件树中的路径
        /// </summary>
        [Description("结果表格右键菜单路径")]
        public string GridMenuPath
        {
            get { return _gridMenuPath; }
            set
            {
                _gridMenuPath = value;
                // A null or empty path removes the grid menu, and right clicks then fall back to
                // the ContentMenuPath menu.
                gridMenu = string.IsNullOrEmpty(value) ? null : MenuService.CreateContextMenu(this, value);
            }
        }

        /// <summary>
        /// 查询面板的功能代码
        /// </summary>
        [Browsable(false)]
        public string CommandId
        {
            get { return UCFind != null ? UCFind.CommandId : ""; }
        }

        /// <summary>
        /// 查询面板功能代码对应的工作流结点
        /// </summary>
        [Browsable(false)]
        public string NodeCode
        {
            get { return UCFind != null ? UCFind.NodeCode : ""; }
        }

        /// <summary>
        /// 外键：打开本列表的记录主键
        /// </summary>
        [Browsable(false)]
        public string FK
        {
            get { return _fk; }
            set { _fk = value; }
        }

        /// <summary>
        /// 结果表格
        /// </summary>
        [Browsable(false)]
        public DataGridView GridView
        {
            get { return dgResult; }
        }

        /// <summary>
        /// 命令附加的查询条件，每次刷新时交给查询面板
        /// </summary>
        [Browsable(false)]
        public List<FindEntity> AddWhereList
        {
            get { return _addWhereList; }
        }

        /// <summary>
        /// 附加条件文本，形如 "and State = '1' "；设置时转为 AddWhereList 中的查询条件
        /// </summary>
        [Browsable(false)]
        public virtual string AddWhere
        {
            get { return _addWhere; }
            set
            {
                _addWhere = value ?? "";
                _addWhereList.Clear();
                // Only clauses of the form and Column = 'value' or and Column <> 'value' are
                // parsed, ignoring case. Other text, such as or, like or unquoted numbers, stays
                // in AddWhere but adds nothing to the list. For example, "and State = '1' and Kind
                // <> 'x'" gives State Equal 1 and Kind NotEqual x.
                foreach (Match m in Regex.Matches(_addWhere, @"and\s+(\w+)\s*(=|<>)\s*'([^']*)'", RegexOptions.IgnoreCase))
                {
                    _addWhereList.Add(new FindEntity(m.Groups[1].Value, m.Groups[3].Value,
                        m.Groups[2].Value == "=" ? FindEntityAction.Equal : FindEntityAction.NotEqual));
                }
            }
        }

        /// <summary>
        /// 当前行的主键（Id 列）
        /// </summary>
        [Browsable(false)]
        public virtual string SelectedPK
        {
            get { return UCGUIHelper.GetColumnByName(dgResult, "Id"); }
        }

        /// <summary>
        /// 查询结果是否自动生成列并按字段注释改表头
        /// </summary>
        [DefaultValue(true)]
        public bool GridHeaderIsAutoChanged
        {
            get { return _gridHeaderIsAutoChanged; }
            set
            {
                _gridHeaderIsAutoChanged = value;
                // With false, the grid keeps its designed columns and DoOnFoundChanged skips the
                // header and width changes.
                dgResult.AutoGenerateColumns = value;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 当前行指定列的值
        /// </summary>
        public string SelectedValue(string column)
        {
            return UCGUIHelper.GetColumnByName(dgResult, column);
        }

        public override void InitData()
        {
            base.InitData();
            if (UCFind != null) UCFind.InitData();
        }

        /// <summary>
        /// 按当前条件和命令附加条件重新查询
        /// </summary>
        public override void UpdateData()
        {
            // Cleared before searching so that a call queued by ShowDoc does not run the query a
            // second time.
            needUpdate = false;
            base.UpdateData();
            if (UCFind == null) return;
            // The panel's extra conditions are replaced rather than appended, so conditions from
            // an earlier refresh do not accumulate.
            UCFind.AddWhere.Clear();
            UCFind.AddWhere.AddRange(AddWhereList);
            UCFind.DoSearch();
        }

        /// <summary>
        /// 清除上次的查询结果，显示（ShowDoc）之后重新查询
        /// </summary>
        protected void InitNeedUpdate()
        {
            // Removing the data source empties the grid, so old rows are not shown while the new
            // query is pending.
            dgResult.DataSource = null;
            lblResult.Text = "";
            needUpdate = true;
        }

        /// <summary>
        /// 显示；InitNeedUpdate 之后若命令没有随即调用 UpdateData，则在显示完成后自行查询
        /// </summary>
        public override void ShowDoc()
        {
            base.ShowDoc();
            // The query is queued with BeginInvoke to run after the current message and checks
            // needUpdate again, so an UpdateData call right after ShowDoc turns it into a no-op.
            // Without a window handle nothing is queued and needUpdate stays set.
            if (needUpdate && IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate { if (needUpdate) UpdateData(); }));
        }

        /// <summary>
        /// 查询到数据：绑定表格，显示条数，改表头和列宽
        /// </summary>
        protected virtual void DoOnFoundChanged(object sender, FoundEventArgs e)
        {
            // A null table shows a count of 0. The Global.FoundTitle resource is used as a format
            // string that takes the row count.
            lblResult.Text = string.Format(ResourceService.GetString("Global.FoundTitle"), e.Data == null ? 0 : e.Data.Rows.Count);
            dgResult.DataSource = e.Data;
            // Headers and column widths are changed from FindName's field data only when there is
            // data and automatic headers are on.
            if (e.Data == null || !GridHeaderIsAutoChanged) return;
            ChangeShowHeader(FindName);
            AutoHideColumns(FindName);
        }

        /// <summary>
        /// 表头改为字段注释
        /// </summary>
        protected virtual void ChangeShowHeader(string tableName)
        {
            UCGUIHelper.ChangeShowHeader(dgResult, tableName);
        }

        /// <summary>
        /// 按字段显示宽度设置隐藏列和列宽
        /// </summary>
        protected void AutoHideColumns(string tableName)
        {
            UCGUIHelper.AutoHideColumns(dgResult, tableName);
        }

        /// <summary>
        /// 除选择列 colCheck 外各列只读
        /// </summary>
        protected void ChangeColumnsReadOnly()
        {
            foreach (DataGridViewColumn column in dgResult.Columns)
            {
                // Columns are matched by Name, so the checkbox column must be named exactly
                // colCheck to stay editable.
                column.ReadOnly = column.Name != "colCheck";
            }
        }

        /// <summary>
        /// 编辑窗口保存、删除、审核后发来消息 1280（FormEditExBase.MessageToOwner），重新查询
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // The message is handled here and not passed to the base, so the re-query runs inside
            // the sender's SendMessage call.
            if (m.Msg == UCGUIHelper.WM_FIND_FORM_MSG)
            {
                UpdateData();
                return;
            }
            base.WndProc(ref m);
        }

        #endregion

        #region 表格事件

        private void dgResult_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks (row index -1) and a missing command are ignored.
            if (e.RowIndex < 0 || ViewCommand == null) return;
            // Owner is set just before each run, so the command always sees this form as its
            // owner.
            ViewCommand.Owner = this;
            ViewCommand.Run();
        }

        private void dgResult_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            // 右键先选中所在行，菜单命令按当前行操作
            DataGridView.HitTestInfo hit = dgResult.HitTest(e.X, e.Y);
            // A click on a header or on empty space leaves the current cell unchanged but still
            // opens the menu.
            if (hit.RowIndex >= 0 && hit.ColumnIndex >= 0)
                dgResult.CurrentCell = dgResult[hit.ColumnIndex, hit.RowIndex];
            // The grid menu has priority; without it, the form's ContentMenuPath menu is used.
            ContextMenuStrip menu = gridMenu != null ? gridMenu : ContextMenuStrip;
            // 表格自带右键菜单时由表格自己弹出，不再弹第二个
            if (menu != null && dgResult.ContextMenuStrip == null) menu.Show(dgResult, e.Location);
        }

        #endregion
    }
}
