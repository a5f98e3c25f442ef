/*
 * A single-select dialog over the groups query panel. The constructor names Name as the shown
 * column and Id as the value column, and hides the panel's Excel button. It then connects the
 * panel to the base through the found event and UCFind.
 */
namespace JALNENIA.Forms
{
    /// <summary>
    /// 分组单选：显示 Name，取值 Id（UCEditGroups 选择上级分组）
    /// </summary>
    public class FormSSelGroups : FormSelectOne
    {
        private UCFindGroups ucFindGroups1;
        private System.ComponentModel.IContainer components = null;

        public FormSSelGroups()
        {
            // This creates the panel; the settings and event hookup below need it to exist.
            InitializeComponent();

            this.DisplayMember = "Name";
            this.ValueMember = "Id";

            this.ucFindGroups1.BTNExcelVisible = false;

            ucFindGroups1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            this.UCFind = ucFindGroups1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.ucFindGroups1.Name = "ucFindGroups1";
            this.ucFindGroups1.Size = new System.Drawing.Size(808, 80);
            this.ucFindGroups1.TabIndex = 0;
            // 
            // FormSSelGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Groups";
            this.Name = "FormSSelGroups";
            this.Text = "分组单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
