/*
 * Hosts one workflow query panel that fills the find area of a find form. The constructor gives
 * the panel to the base as UCFind and sends the panel's found-changed event to the base's
 * DoOnFoundChanged.
 */
namespace JALNENIA.Forms
{
    /// <summary>
    /// 工作流综合查询：查询面板 UCFindWorkflowExpert 按工作类型、当前结点、关键字、状态、创建时间等
    /// 经 dt_message_search2 / dt_message_search_gsy 查找本人发起或处理过的流程
    /// </summary>
    public class FormFindWorkflowExpert : FormFindBase
    {
        private System.ComponentModel.IContainer components = null;

        private UCFindWorkflowExpert ucFindWorkflowExpert1;

        public FormFindWorkflowExpert()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because until then the panel field is null.
            UCFind = ucFindWorkflowExpert1;
            ucFindWorkflowExpert1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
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
            this.ucFindWorkflowExpert1 = new JALNENIA.Forms.UCFindWorkflowExpert();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindWorkflowExpert1);
            this.pnlFind.Size = new System.Drawing.Size(808, 111);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 111);
            // 
            // ucFindWorkflowExpert1
            // 
            this.ucFindWorkflowExpert1.CommandId = "";
            this.ucFindWorkflowExpert1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindWorkflowExpert1.FindFields = "*";
            this.ucFindWorkflowExpert1.FindName = "Messages";
            this.ucFindWorkflowExpert1.Location = new System.Drawing.Point(0, 0);
            this.ucFindWorkflowExpert1.Name = "ucFindWorkflowExpert1";
            this.ucFindWorkflowExpert1.Size = new System.Drawing.Size(808, 111);
            this.ucFindWorkflowExpert1.TabIndex = 0;
            // 
            // FormFindWorkflowExpert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "Messages";
            this.FindVisible = true;
            this.Name = "FormFindWorkflowExpert";
            this.TabText = "综合查询";
            this.Text = "综合查询";
            this.Title = "综合查询";
            this.ToolTipText = "综合查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
