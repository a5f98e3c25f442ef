/*
 * This is the role search window. The constructor builds the layout, registers UCFindRoles as the
 * base search control and forwards its found-changed event to the base handler. Records are opened
 * with RolesViewCommand.
 */
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Dal;
using Base;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 角色信息查询窗体
    /// </summary>
    public class FormFindRoles : FormFindBase
    {
        System.ComponentModel.IContainer components = null;

        private UCFindRoles ucFindRoles1;
        public FormFindRoles()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because ucFindRoles1 is null before that call.
            UCFind = ucFindRoles1;
            ucFindRoles1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);

            ViewCommand = new RolesViewCommand();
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
            this.ucFindRoles1 = new JALNENIA.Forms.UCFindRoles();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindRoles1);
            this.pnlFind.Size = new System.Drawing.Size(808, 74);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 78);
            // 
            // ucFindRoles1
            // 
            this.ucFindRoles1.CommandId = "";
            this.ucFindRoles1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindRoles1.FindFields = "*";
            this.ucFindRoles1.FindName = "User";
            this.ucFindRoles1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRoles1.Name = "ucFindRoles1";
            this.ucFindRoles1.Size = new System.Drawing.Size(808, 74);
            this.ucFindRoles1.TabIndex = 0;
            // 
            // FormFindRoles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindRoles";
            this.TabText = "角色管理";
            this.Text = "角色管理";
            this.Title = "角色管理";
            this.ToolTipText = "角色管理";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }

}
