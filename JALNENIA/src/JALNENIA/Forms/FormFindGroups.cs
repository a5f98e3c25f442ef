/*
 * Search window over "v_aj_sckb_all", built like the other find forms. A UCFindGroups panel
 * becomes UCFind, its OnFoundChanged is routed to DoOnFoundChanged, and GroupsViewCommand is set
 * as the view command.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AldaRia;
using Base;

namespace JALNENIA.Forms
{
    public class FormFindGroups : FormFindBase
    {
        private UCFindGroups ucFindGroups1;
        private System.ComponentModel.IContainer components = null;

        public FormFindGroups()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the panel already exists.
            this.UCFind = ucFindGroups1;
            ucFindGroups1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);

            this.ViewCommand = new GroupsViewCommand();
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
            this.pnlFind.Size = new System.Drawing.Size(808, 77);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 81);
            // 
            // ucFindGroups1
            // 
            this.ucFindGroups1.CommandId = "";
            this.ucFindGroups1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindGroups1.FindFields = "*";
            this.ucFindGroups1.FindName = "User";
            this.ucFindGroups1.Location = new System.Drawing.Point(0, 0);
            this.ucFindGroups1.Name = "ucFindGroups1";
            this.ucFindGroups1.Size = new System.Drawing.Size(808, 77);
            this.ucFindGroups1.TabIndex = 0;
            // 
            // FormFindGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindGroups";
            this.TabText = "分组管理";
            this.Text = "分组管理";
            this.Title = "分组管理";
            this.ToolTipText = "分组管理";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
