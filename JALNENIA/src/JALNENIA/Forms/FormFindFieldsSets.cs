/*
 * A field-selection dialog based on FormFieldSel that adds a "save settings" check box, which
 * drives the inherited IsSave flag, and that ticks a row when its value appears in the
 * pipe-delimited currentSelectList.
 */
using System;
using System.Data;

namespace JALNENIA.Forms
{
    public class FormFindFieldsSets: FormFieldSel
    {
        private System.Windows.Forms.CheckBox cbSave;
        private System.ComponentModel.IContainer components = null;

        public FormFindFieldsSets()
        {
            InitializeComponent();
        }


        private void cbSave_CheckedChanged(object sender, EventArgs e)
        {
            // IsSave follows the check box on every change, so it holds the box's state when the
            // dialog closes.
            IsSave = cbSave.Checked;
        }
    

        protected override void ChangeSelectState(DataTable dt)
        {
            if (dt == null) return;
            foreach(DataRow row in dt.Rows)
            {
                // The value is wrapped in pipes before the case-insensitive search, so with
                // currentSelectList "|ab|c|" the value "AB" matches but "a" does not.
                row["colCheck"] = currentSelectList.IndexOf(string.Format("|{0}|", row[ValueMember]), StringComparison.CurrentCultureIgnoreCase) > -1;
            }
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbSave = new System.Windows.Forms.CheckBox();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.cbSave);
            this.pnlBottom.Controls.SetChildIndex(this.cbSave, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnOk, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnAllSel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnRevSel, 0);
            // 
            // cbSave
            // 
            this.cbSave.AutoSize = true;
            this.cbSave.Location = new System.Drawing.Point(325, 16);
            this.cbSave.Name = "cbSave";
            this.cbSave.Size = new System.Drawing.Size(72, 16);
            this.cbSave.TabIndex = 6;
            this.cbSave.Text = "保存设置";
            this.cbSave.UseVisualStyleBackColor = true;
            this.cbSave.CheckedChanged += new System.EventHandler(this.cbSave_CheckedChanged);
            // 
            // FormFindFieldsSets
            // 
            this.ClientSize = new System.Drawing.Size(594, 483);
            this.Name = "FormFindFieldsSets";
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
