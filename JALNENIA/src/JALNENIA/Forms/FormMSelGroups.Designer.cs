namespace JALNENIA.Forms
{
    partial class FormMSelGroups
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
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.ucFindGroups1 = new UCFindGroups();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindGroups1);
            // 
            // ucFindGroups1
            // 
            this.ucFindGroups1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindGroups1.FindName = "LZ_Groups";
            this.ucFindGroups1.Location = new System.Drawing.Point(0, 0);
            this.ucFindGroups1.Name = "ucFindUser1";
            this.ucFindGroups1.Size = new System.Drawing.Size(808, 124);
            this.ucFindGroups1.TabIndex = 0;
            // 
            // FormMSelGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Groups";
            this.Name = "FormMSelGroups";
            this.Text = "分组单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCFindGroups ucFindGroups1;
    }
}
