/*
 * A single-select dialog over the roles query panel. The constructor names Name as the shown
 * column and Id as the value column, and hides the panel's Excel button. It then joins the panel
 * to the base through the found event and UCFind.
 */
namespace JALNENIA.Forms
{
    /// <summary>
    /// 角色单选：显示 Name，取值 Id（UCEditRoles 选择上级角色）
    /// </summary>
    public class FormSSelRoles : FormSelectOne
    {
        private UCFindRoles ucFindRoles1;
        private System.ComponentModel.IContainer components = null;

        public FormSSelRoles()
        {
            // This creates the panel; the settings below need it first.
            InitializeComponent();

            this.DisplayMember = "Name";
            this.ValueMember = "Id";

            this.ucFindRoles1.BTNExcelVisible = false;

            ucFindRoles1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            this.UCFind = ucFindRoles1;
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
            this.ucFindRoles1 = new UCFindRoles();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindRoles1);
            // 
            // ucFindRoles1
            // 
            this.ucFindRoles1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindRoles1.FindName = "LZ_Roles";
            this.ucFindRoles1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRoles1.Name = "ucFindRoles1";
            this.ucFindRoles1.Size = new System.Drawing.Size(808, 80);
            this.ucFindRoles1.TabIndex = 0;
            // 
            // FormSSelRoles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Roles";
            this.Name = "FormSSelRoles";
            this.Text = "角色单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
