/*
 * Shows the columns of the current search object as a checkable list, so the user can pick which
 * fields to display. The constructor loads the FieldInfo table layout from an embedded XSD schema.
 * UpdateData asks the database for the column list only, builds one FieldInfo row per column,
 * binds those rows to the grid and then ticks the rows already chosen. DoOnFoundChanged handles
 * ordinary search results instead, adding a checkbox column before binding them.
 * UpdateNotSelectedColumns must run after UpdateData, because it edits whatever table is currently
 * bound to the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using ICSharpCode.Core;
using Base.Forms;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 显示字段选择窗口基类
    /// </summary>
    public class FormFieldSel : FormSelectMulti
    {
        /// <summary>
        /// 字段配置数据
        /// </summary>
        private DataSet configData = new DataSet();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormFieldSel()
        {
            InitializeComponent();
            this.dgResult.ReadOnly = false;
            this.dgResult.AllowUserToAddRows = false;
            this.dgResult.AllowUserToDeleteRows = false;
            Assembly asm = Assembly.GetExecutingAssembly();
            // The FieldInfo table used by UpdateData gets its columns only from this schema; if
            // the resource is not found, no schema is read.
            System.IO.Stream s = asm.GetManifestResourceStream("AldaRia.Rights.Resources.FindFields.xsd");
            if (s != null) configData.ReadXmlSchema(s);
        }

 
        #region Disposer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 业务处理

        /// <summary>
        /// 查询结果改变时刷新显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void DoOnFoundChanged(object sender, FoundEventArgs e)
        {
            // The count is 0 when there is no result table, so the label is still updated on an
            // empty search.
            this.lblResult.Text = string.Format(ResourceService.GetString("Global.FoundTitle"), e.Data == null ? 0 : e.Data.Rows.Count);
            DataColumn col = new DataColumn("colCheck", typeof(bool));
            col.DefaultValue = false;
            // The column is added before binding so the grid creates a checkbox column for it,
            // with every row starting unticked.
            if (e.Data != null) e.Data.Columns.Add(col);
            this.dgResult.DataSource = e.Data;
            //改变显示
            if (e.Data != null) ChangeShowHeader(e.Data.TableName);
            if (e.Data != null) AutoHideColumns(e.Data.TableName);
            if (e.Data != null) ChangeColumnsReadOnly();
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Tag = "";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Location = new System.Drawing.Point(0, 435);
            this.pnlBottom.Size = new System.Drawing.Size(594, 48);
            // 
            // pnlFind
            // 
            this.pnlFind.Size = new System.Drawing.Size(594, 65);
            this.pnlFind.Visible = false;
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 65);
            this.lblResult.Size = new System.Drawing.Size(594, 24);
            // 
            // FormFieldSel
            // 
            this.ClientSize = new System.Drawing.Size(594, 483);
            this.Name = "FormFieldSel";
            this.Text = "显示字段设置";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public override void UpdateData()
        {
            base.UpdateData();
            configData.Tables["FieldInfo"].Clear();
            // The condition 0=1 matches no rows, so the query returns only the column structure of
            // FindName.
            DataTable dtCurr = CommonSrv.ExecuteQuery(String.Format("select * from {0} where 0=1", FindName));
            if (dtCurr != null)
            {
                // Xh numbers the fields in the order the query returns them, starting at 1.
                int xh = 1;
                foreach (DataColumn column in dtCurr.Columns)
                {
                    DataRow dr = configData.Tables["FieldInfo"].NewRow();
                    dr["Code"] = column.ColumnName;
                    dr["Name"] = UCGUIHelper.GetFieldNote(dtCurr.TableName, column.ColumnName);
                    dr["Xh"] = xh++;
                    configData.Tables["FieldInfo"].Rows.Add(dr);
                }
            }
            this.dgResult.DataSource = configData.Tables["FieldInfo"];
            foreach (DataGridViewColumn column in this.dgResult.Columns)
            {
                // A header is replaced only while it still equals the column name, so captions
                // already set elsewhere are kept.
                if (column.HeaderText.Equals(column.Name) && column.Name.Equals("Xh")) column.HeaderText = "序号";
                if (column.HeaderText.Equals(column.Name) && column.Name.Equals("Code")) column.HeaderText = "字段编码";
                if (column.HeaderText.Equals(column.Name) && column.Name.Equals("Name")) column.HeaderText = "字段名称";
                if (column.HeaderText.Equals(column.Name) && column.Name.Equals("HasSel")) column.HeaderText = "选择标志";
            }
            ChangeSelectState(this.dgResult.DataSource as DataTable);
        }

        public void UpdateNotSelectedColumns(string selectedFields)
        {
            // "*" means every field is selected, so no row is marked.
            if (selectedFields.Equals("*")) return;
            DataTable dt = this.dgResult.DataSource as DataTable;
            if (dt == null) return;
            foreach (DataRow row in dt.Rows)
            {
                // Codes are matched with pipes on both sides and case matters, so with "|ID|NAME|"
                // the code "ID" counts as selected while "id" or "I" does not, and those rows get
                // HasSel set to "无效".
                if (selectedFields.IndexOf(String.Format("|{0}|", row["Code"])) == -1)
                {
                    row["HasSel"] = "无效";
                }
            }
        }

        protected override void ChangeSelectState(DataTable dt)
        {
            if (dt == null) return;
            foreach (DataRow dr in dt.Rows)
            {
                // The lookup ignores case, so with currentSelectList "|A|B|" a row whose
                // ValueMember value is "b" searches for "|b|", finds it and is ticked.
                dr["colCheck"] = this.currentSelectList.IndexOf(String.Format("|{0}|", dr[ValueMember]), StringComparison.CurrentCultureIgnoreCase) > -1 ? true : false;
            }
        }
    }
}
