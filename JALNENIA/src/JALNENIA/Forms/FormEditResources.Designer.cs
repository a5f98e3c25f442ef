using Base;

namespace JALNENIA.Forms
{
    partial class FormEditResources
    {
        private UCEditResources uCEditResources1;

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
            this.uCEditResources1 = new UCEditResources();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCEditResources1
            // 
            this.uCEditResources1.Action = LZDataAction.Add;
            this.uCEditResources1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditResources1.FK = "";
            this.uCEditResources1.HasData = false;
            this.uCEditResources1.Location = new System.Drawing.Point(0, 48);
            this.uCEditResources1.Name = "uCEditResources1";
            this.uCEditResources1.PK = "";
            this.uCEditResources1.PKBindMode = false;
            this.uCEditResources1.SAction = "Add";
            this.uCEditResources1.Size = new System.Drawing.Size(671, 147);
            this.uCEditResources1.State = "0";
            this.uCEditResources1.TabIndex = 21;
            // 
            // FormEditResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditResources1);
            this.Name = "FormEditResources";
            this.TabText = "资源";
            this.Text = "资源";
            this.Title = "资源";
            this.ToolTipText = "资源";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditResources1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
