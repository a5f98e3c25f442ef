namespace JALNENIA.Forms
{
    partial class FormFindRole
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindRole1 = new JALNENIA.Forms.UCFindRole();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindRole1);
            // 
            // ucFindRole1
            // 
            this.ucFindRole1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindRole1.FindName = "Role";
            this.ucFindRole1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRole1.Name = "ucFindRole1";
            this.ucFindRole1.Size = new System.Drawing.Size(808, 124);
            this.ucFindRole1.TabIndex = 0;
            // 
            // FormFindRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindRole";
            this.TabText = "角色查询";
            this.Text = "角色查询";
            this.Title = "角色查询";
            this.ToolTipText = "角色查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCFindRole ucFindRole1;
    }
}
