/*
 * Base search panel: the Find button validates the nested input items, then DoSearch builds SQL
 * from GetData's conditions, FindName and the field list. It fetches the result page by page and
 * hands the table to OnFoundChanged listeners. The last result is kept in found, which the Excel
 * button exports after a permission check. Setting CommandId loads the field list for that
 * command, and subclasses add their own conditions by overriding GetData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AldaRia.Forms;
using JALNENIA.SRV;
using AldaRia.Dal;
using Base;

using ICSharpCode.Core;

namespace JALNENIA.Forms
{
    public class UCFindBase : UserControl, IUCFind
    {
        #region Fields

        public StringBuilder validateMsg = new StringBuilder();
        protected DataTable found = null;

        private event FoundChangedHandler foundChangedEvent;
        private string _findName = "";
        private string _commandId = "";
        private List<FindEntity> _addWhere = new List<FindEntity>();
        /// <summary>
        /// Field list handed to the SQL builder; it stays "*" until CommandId or FindFields
        /// replaces it.
        /// </summary>
        private string _findFields = "*";

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.Button btnExcel;
        protected System.Windows.Forms.Button btnFind;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCFindBase));
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnFind = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnExcel
            // 
            this.btnExcel.Image = ((System.Drawing.Image)(resources.GetObject("btnExcel.Image")));
            this.btnExcel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnExcel.Location = new System.Drawing.Point(792, 19);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(72, 40);
            this.btnExcel.TabIndex = 326;
            this.btnExcel.Text = "导出Excel";
            this.btnExcel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnFind
            // 
            this.btnFind.Image = ((System.Drawing.Image)(resources.GetObject("btnFind.Image")));
            this.btnFind.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFind.Location = new System.Drawing.Point(711, 19);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(72, 40);
            this.btnFind.TabIndex = 325;
            this.btnFind.Text = "查询(&F)";
            this.btnFind.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // UCFindBase
            // 
            this.Controls.Add(this.btnExcel);
            this.Controls.Add(this.btnFind);
            this.Name = "UCFindBase";
            this.Size = new System.Drawing.Size(870, 80);
            this.ResumeLayout(false);
        }

        #endregion

        #region Constructors

        public UCFindBase()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        public event FoundChangedHandler OnFoundChanged
        {
            add { foundChangedEvent += value; }
            remove { foundChangedEvent -= value; }
        }

        #endregion
        #region Virtual Methods

        public virtual void InitData()
        {

        }

        /// <summary>
        /// 发起数据找到事件
        /// </summary>
        /// <param name="found"></param>
        protected void RaiseFoundChanged(DataTable found)
        {
            if (foundChangedEvent != null)
            {
                FoundEventArgs e = new FoundEventArgs(found);
                foundChangedEvent(this, e);
            }
        }

        /// <summary>
        /// 状态修改发起的动作
        /// </summary>
        /// <param name="readOnly"></param>
        protected virtual void ChangedAction(bool readOnly)
        {

        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        public virtual bool DoValidate()
        {
            // Clears messages from the previous check, then the inherited Validate runs validation
            // for the control that has focus; its return value is not used.
            validateMsg.Length = 0;
            this.Validate();
            bool result = true;
            return result & DoValidate(this);
        }

        /// <summary>
        /// Same depth-first walk as in UCEditBase: descendants before the item itself, every
        /// UCDataItem validated, and one message line per failing item that has a message.
        /// </summary>
        private bool DoValidate(Control ctrl)
        {
            bool result = true;
            foreach (Control item in ctrl.Controls)
            {
                if (item.Controls.Count > 0)
                {
                    result &= DoValidate(item);
                }
                if (item is UCDataItem)
                {
                    UCDataItem uc = item as UCDataItem;
                    bool f = uc.DoValidate();
                    if (!f && !string.IsNullOrEmpty(uc.RegexMessage))
                    {
                        validateMsg.AppendLine(uc.RegexMessage);
                    }
                    result &= f;
                }
            }
            return result;
        }



        #endregion

        /// <summary>
        /// 查询的大概名称
        /// </summary>
        [Description("查询对象名称(一般为表名或视图名称)")]
        public string FindName
        {
            get { return _findName; }
            set { _findName = value; }
        }

        /// <summary>
        /// 查询命令ID
        /// </summary>
        [Browsable(false)]
        public string CommandId
        {
            get { return _commandId; }
            set
            {
                // The lookup runs only when the id actually changes, so reassigning the same id
                // keeps any list set through FindFields.
                if (_commandId != value)
                {
                    _commandId = value;
                    //根据功能代码查询查询字段
                    _findFields = SRVFindFields.GetFindFields(_commandId);
                }
            }
        }

        /// <summary>
        /// 节点代码
        /// </summary>
        [Browsable(false)]
        public string NodeCode
        {
            get
            {
                // Looked up again on every read, not cached.
                return SRVFindFields.GetNodeCode(_commandId);
            }
        }

        /// <summary>
        /// 查询附加条件
        /// </summary>
        [Description("查询附加条件")]
        public List<FindEntity> AddWhere
        {
            get { return _addWhere; }
        }

        /// <summary>
        /// 获取查询的数据Key->Value
        /// </summary>
        /// <returns></returns>
        protected virtual List<FindEntity> GetData()
        {
            // Copies AddWhere into a new list so overrides can append conditions without growing
            // the shared list across searches.
            List<FindEntity> addWhere = new List<FindEntity>();
            addWhere.AddRange(AddWhere);
            return addWhere;
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            // On failure the gathered messages are shown and no search runs.
            if (!DoValidate())
            {
                MessageService.ShowMessage(validateMsg.ToString());
                return;
            }
            DoSearch();
        }

        /// <summary>
        /// 搜索查询
        /// </summary>
        public virtual void DoSearch()
        {
            // The wait indicator is closed in the finally block even if building or running the
            // query throws; in that case no found event is raised.
            FormWait.StartWait();
            try
            {
                List<FindEntity> paging = GetData();
                string findFs = GetFindFields(_findFields);
                string sql = CommonSrv.GetSQLText(FindName, findFs, paging);
                // The first page is index 0 with CommonSrv.AppPageSize rows.
                found = CommonSrv.ExecuteQuery(new PagedInfo(CommonSrv.AppPageSize, 0), sql, CommonSrv.FindEntitys2Pairs(paging));
                int i = 1;
                DataTable t = found;
                // A full page means more rows may follow, so the user is asked before each extra
                // page. With a page size of 500 and 1200 matching rows: page 0 gives 500 (ask),
                // page 1 gives 500 (ask), and page 2 gives 200, which ends the loop with 1200 rows
                // in found. Answering No keeps what was merged so far.
                while (t != null && t.Rows.Count == CommonSrv.AppPageSize)
                {
                    string message=string.Format ("已查询数据{0}条，建议增加查询条件提高查询效率！\r\n继续检索吗？",CommonSrv.AppPageSize);
                    if (MessageBox.Show(message, "提示", MessageBoxButtons.YesNo,  MessageBoxIcon.Question) == DialogResult.No) break;
                    t = CommonSrv.ExecuteQuery(new PagedInfo(CommonSrv.AppPageSize, i), sql, CommonSrv.FindEntitys2Pairs(paging)); 
                    // A null page is skipped and then ends the loop at the next check.
                    if (t != null)
                        found.Merge(t);
                    i++;
                }
                RaiseFoundChanged(found);
            }
            finally
            {
                FormWait.EndWait();
            }
        }
        /// <summary>
        /// 导出Excel
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            // Exports the table from the last search; before any search, found is null and
            // DoExportExcel shows a warning.
            if (isExportExcel())
                DoExportExcel(found);
        }

        /// <summary>
        /// 导出到EXCEL
        /// </summary>
        /// <param name="dt"></param>
        public virtual void DoExportExcel(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                UCGUIHelper.MessageToUserWarning("没有可以导出的记录！");
                return;
            }
            UCGUIHelper.ExportToExcel(dt);
        }

        /// <summary>
        /// 判断是否有权限导出数据
        /// </summary>
        /// <returns></returns>
        public bool isExportExcel()
        {
            // A non-empty string from isRight is shown as the refusal message and stops the
            // export, while an empty one allows it. The check uses the parent form's title, so the
            // control must sit on a form.
            string returnValue = CommonSrv.isRight(RightManager.RightInfo.UserId, ParentForm.Text, 32);
            if (returnValue.Length > 0)
            {
                UCGUIHelper.MessageToUser(returnValue);
                return false;
            }
            return true;
        }

        public string FindFields
        {
            get { return _findFields; }
            set { _findFields = value; }
        }

        /// <summary>
        /// 获取查询字段
        /// </summary>
        /// <returns></returns>
        protected virtual string GetFindFields(string findFields)
        {
            // Builds the list from _findFields, not from the argument. Pipes become spaces, outer
            // spaces are trimmed, and the remaining spaces become commas, so "|Code|Name|" turns
            // into "Code,Name".
            return _findFields.Replace('|', ' ').Trim().Replace(' ', ',');
        }

        [Description("查询按钮是否可见")]
        [DefaultValue(true)]
        public bool BTNFindVisible
        {
            // Hiding the button still leaves DoSearch callable from code.
            get { return btnFind.Visible; }
            set { btnFind.Visible = value; }
        }

        [DefaultValue(true)]
        [Description("导出Excel按钮是否可见")]
        public bool BTNExcelVisible
        {
            get { return btnExcel.Visible; }
            set { btnExcel.Visible = value; }
        }
    }
}
