/*
 * Search window whose UCFindWorkflow panel becomes UCFind and reports result changes to
 * DoOnFoundChanged. Unlike the other find forms it sets no ViewCommand itself. WorkflowListCommand
 * installs a WorkflowViewCommand and rewrites Title and FindName each time it hands the form out,
 * replacing the designer defaults.
 */
namespace JALNENIA.Forms
{
    /// <summary>
    /// 工作流列表（草稿、收件(待处理)、发件(由我发起)、已处理项目）：
    /// 由列表命令设置 Title 和 FindName（draft、receive_to_be_handle、send_not_finish、handled），
    /// 查询面板 UCFindWorkflow 按 FindName 取列表
    /// </summary>
    public class FormFindWorkflow : FormFindBase
    {
        private System.ComponentModel.IContainer components = null;

        private UCFindWorkflow ucFindWorkflow1;

        public FormFindWorkflow()
        {
            InitializeComponent();
            UCFind = ucFindWorkflow1;
            ucFindWorkflow1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
        }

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

        private void InitializeComponent()
        {
            this.ucFindWorkflow1 = new JALNENIA.Forms.UCFindWorkflow();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindWorkflow1);
            this.pnlFind.Size = new System.Drawing.Size(808, 64);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 64);
            // 
            // ucFindWorkflow1
            // 
            this.ucFindWorkflow1.CommandId = "";
            this.ucFindWorkflow1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindWorkflow1.FindFields = "*";
            this.ucFindWorkflow1.FindName = "receive_to_be_handle";
            this.ucFindWorkflow1.Location = new System.Drawing.Point(0, 0);
            this.ucFindWorkflow1.Name = "ucFindWorkflow1";
            this.ucFindWorkflow1.Size = new System.Drawing.Size(808, 64);
            this.ucFindWorkflow1.TabIndex = 0;
            // 
            // FormFindWorkflow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "receive_to_be_handle";
            this.FindVisible = true;
            this.Name = "FormFindWorkflow";
            this.TabText = "收件(待处理）";
            this.Text = "收件(待处理）";
            this.Title = "收件(待处理）";
            this.ToolTipText = "收件(待处理）";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
