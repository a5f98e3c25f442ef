namespace JALNENIA.Forms
{
    partial class FormFindFieldNote
    {
        private UCFindFieldNote ucFindFieldNote1;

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
            this.ucFindFieldNote1 = new UCFindFieldNote();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindFieldNote1);
            // 
            // ucFindFieldNote1
            // 
            this.ucFindFieldNote1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindFieldNote1.FindName = "User";
            this.ucFindFieldNote1.Location = new System.Drawing.Point(0, 0);
            this.ucFindFieldNote1.Name = "ucFindUser1";
            this.ucFindFieldNote1.Size = new System.Drawing.Size(808, 124);
            this.ucFindFieldNote1.TabIndex = 0;
            // 
            // FormFindFieldNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Field_Note";
            this.Name = "FormFindFieldNote";
            this.TabText = "字段注释查询";
            this.Text = "字段注释查询";
            this.Title = "字段注释查询";
            this.ToolTipText = "字段注释查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
