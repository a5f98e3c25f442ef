namespace JALNENIA.Forms {
    partial class FormFindUsers
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCFindUsers ucFindUsers1;
        private System.Windows.Forms.Button btnNew;

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindUsers1 = new JALNENIA.Forms.UCFindUsers();
            this.btnNew = new System.Windows.Forms.Button();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(btnNew);
            this.pnlFind.Controls.Add(this.ucFindUsers1);
            this.pnlFind.Size = new System.Drawing.Size(808, 74);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 78);
            // 
            // ucFindUsers1
            // 
            this.ucFindUsers1.CommandId = "";
            this.ucFindUsers1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindUsers1.FindFields = "*";
            this.ucFindUsers1.FindName = "User";
            this.ucFindUsers1.Location = new System.Drawing.Point(0, 0);
            this.ucFindUsers1.Name = "ucFindUsers1";
            this.ucFindUsers1.Size = new System.Drawing.Size(808, 74);
            this.ucFindUsers1.TabIndex = 0;
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(624, 48);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(70, 23);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "新    增";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // FormFindUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindUsers";
            this.TabText = "用户管理";
            this.Text = "用户管理";
            this.Title = "用户管理";
            this.ToolTipText = "用户管理";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
