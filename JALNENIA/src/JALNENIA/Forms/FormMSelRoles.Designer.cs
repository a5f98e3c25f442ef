namespace JALNENIA.Forms
{
    partial class FormMSelRoles
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCFindRoles ucFindRoles1;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindRoles1 = new JALNENIA.Forms.UCFindRoles();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucFindRoles1
            // 
            this.pnlFind.Controls.Add(this.ucFindRoles1);
            this.ucFindRoles1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindRoles1.FindName = "LZ_Roles";
            this.ucFindRoles1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRoles1.Name = "ucFindUser1";
            this.ucFindRoles1.Size = new System.Drawing.Size(808, 124);
            this.ucFindRoles1.TabIndex = 0;
            // 
            // FormMSelRoles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Roles";
            this.Name = "FormMSelRoles";
            this.Text = "角色单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
