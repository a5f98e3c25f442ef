using JALNENIA.SRV;
using JALNENIA.DMN;
using AldaRia.Forms;
namespace JALNENIA.Forms
{
    partial class FormFindUser
    {
    private UCFindUser ucFindUser1;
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
            this.ucFindUser1 = new JALNENIA.Forms.UCFindUser();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindUser1);
            // 
            // ucFindUser1
            // 
            this.ucFindUser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindUser1.FindName = "User";
            this.ucFindUser1.Location = new System.Drawing.Point(0, 0);
            this.ucFindUser1.Name = "ucFindUser1";
            this.ucFindUser1.Size = new System.Drawing.Size(808, 124);
            this.ucFindUser1.TabIndex = 0;
            // 
            // FormFindUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindUser";
            this.TabText = "用户查询";
            this.Text = "用户查询";
            this.Title = "用户查询";
            this.ToolTipText = "用户查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
