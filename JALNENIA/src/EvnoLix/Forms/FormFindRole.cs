/*
 * Builds the role query form, hosting a UCFindRole panel in the find area. The form registers the
 * panel as its finder and forwards its found events. A double-click on a result runs a role-view
 * command owned by this form.
 */
namespace EvnoLix.Forms
{
    using EvnoLix.Common.SRV;
    using EvnoLix.Forms.Controls;
    using Base.Forms;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FormFindRole : FormFindBase
    {
        private UCFindRole ucFindRole1;
        private IContainer components;

        public FormFindRole()
        {
            this.components = null;
            this.InitializeComponent();
            // The panel must be assigned as the finder after InitializeComponent has created it.
            base.UCFind = this.ucFindRole1;
            this.ucFindRole1.OnFoundChanged += new BoLang.Forms.Common.UCFindBase.FoundChanged(base.DoOnFoundChanged);
            base.dgResult.DoubleClick += new EventHandler(this.dgResult_DoubleClick);
        }

        /// <summary>
        /// Copies the parsed condition list into the panel on each set, clearing the old entries
        /// first.
        /// </summary>
        public override string AddWhere
        {
            set
            {
                base.AddWhere = value;
                base.UCFind.AddWhere.Clear();
                base.UCFind.AddWhere.AddRange(base.AddWhereList);
            }
        }

        /// <summary>
        /// Setting Owner before Run lets the command work from this form.
        /// </summary>
        private void dgResult_DoubleClick(object sender, EventArgs e)
        {
            RoleViewCommand command = new RoleViewCommand();
            command.Owner = this;
            command.Run();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// FindVisible is set to true here, so the search area shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindRole1 = new UCFindRole();
            this.pnlFind.SuspendLayout();
            base.SuspendLayout();
            this.pnlFind.Controls.Add(this.ucFindRole1);
            this.ucFindRole1.Dock = DockStyle.Fill;
            this.ucFindRole1.FindName = "Role";
            this.ucFindRole1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRole1.Name = "ucFindRole1";
            this.ucFindRole1.Size = new System.Drawing.Size(0x328, 0x7c);
            this.ucFindRole1.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.ClientSize = new System.Drawing.Size(0x328, 0x1c4);
            base.FindName = "v_aj_sckb_all";
            base.FindVisible = true;
            base.Name = "FormFindRole";
            base.TabText = "角色查询";
            this.Text = "角色查询";
            base.Title = "角色查询";
            base.ToolTipText = "角色查询";
            this.pnlFind.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// No column is overridden here, so the key comes from the base form's own lookup.
        /// </summary>
        public override string SelectedPK
        {
            get
            {
                return base.SelectedPK;
            }
        }
    }
}
