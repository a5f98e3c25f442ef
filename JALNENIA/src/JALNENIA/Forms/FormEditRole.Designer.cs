namespace JALNENIA.Forms
{
    partial class FormEditRole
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.uCEditRole1 = new JALNENIA.Forms.UCEditRole();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCEditRole1
            // 
            this.uCEditRole1.Action = JALNENIA.LZDataAction.None;
            this.uCEditRole1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uCEditRole1.FK = "";
            this.uCEditRole1.HasData = false;
            this.uCEditRole1.Location = new System.Drawing.Point(0, 48);
            this.uCEditRole1.Name = "uCEditRole1";
            this.uCEditRole1.PK = "";
            this.uCEditRole1.PKBindMode = false;
            this.uCEditRole1.SAction = "Add";
            this.uCEditRole1.Size = new System.Drawing.Size(671, 368);
            this.uCEditRole1.TabIndex = 24;
            // 
            // FormEditRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditRole1);
            this.Name = "FormEditRole";
            this.TabText = "角色";
            this.Text = "角色";
            this.Title = "角色";
            this.ToolTipText = "角色";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditRole1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCEditRole uCEditRole1;

    }
}
