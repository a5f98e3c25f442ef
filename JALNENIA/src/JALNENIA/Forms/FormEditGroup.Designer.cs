namespace JALNENIA.Forms
{
    partial class FormEditGroup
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

        #region 设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.uCEditGroup1 = new JALNENIA.Forms.UCEditGroup();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCEditGroup1
            // 
            this.uCEditGroup1.Action = JALNENIA.LZDataAction.Add;
            this.uCEditGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditGroup1.FK = "";
            this.uCEditGroup1.HasData = false;
            this.uCEditGroup1.Location = new System.Drawing.Point(0, 48);
            this.uCEditGroup1.Name = "uCEditGroup1";
            this.uCEditGroup1.PK = "";
            this.uCEditGroup1.PKBindMode = false;
            this.uCEditGroup1.SAction = "Add";
            this.uCEditGroup1.Size = new System.Drawing.Size(671, 180);
            this.uCEditGroup1.TabIndex = 24;
            // 
            // FormEditGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditGroup1);
            this.Name = "FormEditGroup";
            this.TabText = "用户分组";
            this.Text = "用户分组";
            this.Title = "用户分组";
            this.ToolTipText = "用户分组";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditGroup1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCEditGroup uCEditGroup1;

    }
}
