namespace JALNENIA.Forms
{
    partial class FormEditRights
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
            this.uCEditRights1 = new JALNENIA.Forms.UCEditRights();
            this.SuspendLayout();
            // 
            // uCEditRights1
            // 
            this.uCEditRights1.Action = JALNENIA.LZDataAction.Add;
            this.uCEditRights1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditRights1.Location = new System.Drawing.Point(0, 0);
            this.uCEditRights1.Name = "uCEditRights1";
            this.uCEditRights1.PK = "";
            this.uCEditRights1.Size = new System.Drawing.Size(671, 180);
            this.uCEditRights1.TabIndex = 21;
            // 
            // FormEditRights
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditRights1);
            this.Name = "FormEditRights";
            this.TabText = "权限查询";
            this.Text = "权限查询";
            this.Title = "权限查询";
            this.ToolTipText = "权限查询";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UCEditRights uCEditRights1;
    }
}
