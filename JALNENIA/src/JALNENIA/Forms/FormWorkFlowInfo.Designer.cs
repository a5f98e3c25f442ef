using Base;

namespace JALNENIA.Forms
{
    partial class FormWorkFlowInfo
    {
        private UCWorkflowInfo ucWorkflowInfo1;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button btnHistroy;
        protected System.Windows.Forms.Label lblGGZFMessage;
        private System.Windows.Forms.ImageList imButton;

        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWorkFlowInfo));
            this.ucWorkflowInfo1 = new UCWorkflowInfo();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnHistroy = new System.Windows.Forms.Button();
            this.lblGGZFMessage = new System.Windows.Forms.Label();
            this.imButton = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucWorkflowInfo1
            // 
            this.ucWorkflowInfo1.Action = LZDataAction.Add;
            this.ucWorkflowInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucWorkflowInfo1.FK = "";
            this.ucWorkflowInfo1.HasData = false;
            this.ucWorkflowInfo1.Location = new System.Drawing.Point(0, 53);
            this.ucWorkflowInfo1.Name = "ucWorkflowInfo1";
            this.ucWorkflowInfo1.PK = "";
            this.ucWorkflowInfo1.PKBindMode = false;
            this.ucWorkflowInfo1.SAction = "Add";
            this.ucWorkflowInfo1.Size = new System.Drawing.Size(800, 363);
            this.ucWorkflowInfo1.State = "0";
            this.ucWorkflowInfo1.TabIndex = 24;
            this.ucWorkflowInfo1.Load += new System.EventHandler(this.ucWorkflowInfo1_Load);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnHistroy);
            this.panel1.Controls.Add(this.lblGGZFMessage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(741, 49);
            this.panel1.TabIndex = 35;
            // 
            // btnHistroy
            // 
            this.btnHistroy.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnHistroy.ImageIndex = 6;
            this.btnHistroy.ImageList = this.imButton;
            this.btnHistroy.Location = new System.Drawing.Point(3, 3);
            this.btnHistroy.Name = "btnHistroy";
            this.btnHistroy.Size = new System.Drawing.Size(65, 44);
            this.btnHistroy.TabIndex = 36;
            this.btnHistroy.Text = "处理记录";
            this.btnHistroy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHistroy.UseVisualStyleBackColor = true;
            this.btnHistroy.Click += new System.EventHandler(this.btnHistroy_Click);
            // 
            // lblGGZFMessage
            // 
            this.lblGGZFMessage.AutoSize = true;
            this.lblGGZFMessage.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblGGZFMessage.ForeColor = System.Drawing.Color.Red;
            this.lblGGZFMessage.Location = new System.Drawing.Point(80, 23);
            this.lblGGZFMessage.Name = "lblGGZFMessage";
            this.lblGGZFMessage.Size = new System.Drawing.Size(65, 15);
            this.lblGGZFMessage.TabIndex = 0;
            this.lblGGZFMessage.Text = "";
            // 
            // imButton
            // 
            this.imButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imButton.ImageStream")));
            this.imButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imButton.Images.SetKeyName(0, "");
            this.imButton.Images.SetKeyName(1, "");
            this.imButton.Images.SetKeyName(2, "");
            this.imButton.Images.SetKeyName(3, "");
            this.imButton.Images.SetKeyName(4, "");
            this.imButton.Images.SetKeyName(5, "");
            this.imButton.Images.SetKeyName(6, "");
            this.imButton.Images.SetKeyName(7, "");
            this.imButton.Images.SetKeyName(8, "");
            this.imButton.Images.SetKeyName(9, "");
            this.imButton.Images.SetKeyName(10, "");
            this.imButton.Images.SetKeyName(11, "");
            this.imButton.Images.SetKeyName(12, "new.ico");
            this.imButton.Images.SetKeyName(13, "rollback.ico");
            this.imButton.Images.SetKeyName(14, "commit.ico");
            this.imButton.Images.SetKeyName(15, "draft.ico");
            // 
            // FormWorkFlowInfo
            // 
            this.ClientSize = new System.Drawing.Size(820, 416);
            this.Controls.Add(this.ucWorkflowInfo1);
            this.Controls.Add(this.panel1);
            this.Name = "FormWorkFlowInfo";
            this.TabText = "项目查询";
            this.Text = "项目查询";
            this.Title = "项目查询";
            this.ToolTipText = "项目查询";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
