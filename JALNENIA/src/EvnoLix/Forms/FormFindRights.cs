/*
 * Builds the rights query form, hosting a UCFindRights panel that fills the find area. The
 * constructor registers the panel as the form's finder, forwards its found events to the base form
 * and gives the result grid a menu built from a workbench path. AddWhere keeps the panel's extra
 * conditions in line with the form's.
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

    public class FormFindRights : FormFindBase
    {
        private UCFindRights ucFindRights1;
        private IContainer components;

        public FormFindRights()
        {
            this.components = null;
            this.InitializeComponent();
            // The panel exists only after InitializeComponent, so it must run before the panel is
            // registered and subscribed.
            base.UCFind = this.ucFindRights1;
            this.ucFindRights1.OnFoundChanged += new BoLang.Forms.Common.UCFindBase.FoundChanged(base.DoOnFoundChanged);
            base.dgResult.DoubleClick += new EventHandler(this.dgResult_DoubleClick);
            // The menu items come from the workbench path, so items are added there and not here.
            ContextMenuStrip cStrip = ICSharpCode.Core.MenuService.CreateContextMenu(this, "/Workbench/MainPopMenu/Right");
            base.dgResult.ContextMenuStrip = cStrip;
        }

        /// <summary>
        /// After the base parses the value, the panel's list is cleared and refilled. This keeps
        /// conditions from an earlier setting from piling up.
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
        /// Double-clicking a result row does nothing yet.
        /// </summary>
        private void dgResult_DoubleClick(object sender, EventArgs e)
        {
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
        /// The FindName set on the panel here replaces the one its constructor set. The panel fills
        /// the find area because of DockStyle.Fill.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindRights1 = new UCFindRights();
            this.pnlFind.SuspendLayout();
            base.SuspendLayout();
            this.pnlFind.Controls.Add(this.ucFindRights1);
            this.ucFindRights1.Dock = DockStyle.Fill;
            this.ucFindRights1.FindName = "User";
            this.ucFindRights1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRights1.Name = "ucFindUser1";
            this.ucFindRights1.Size = new System.Drawing.Size(0x328, 0x7c);
            this.ucFindRights1.TabIndex = 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.ClientSize = new System.Drawing.Size(0x328, 0x1c4);
            base.FindName = "v_aj_sckb_all";
            base.Name = "FormFindRights";
            base.TabText = "权限查询";
            this.Text = "权限查询";
            base.Title = "权限查询";
            base.ToolTipText = "权限查询";
            this.pnlFind.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public override string SelectedPK
        {
            get
            {
                // FK is cleared on every read, and the key is taken from the selected row's
                // Right_Id column.
                this.FK = "";
                return base.SelectedValue("Right_Id");
            }
        }
    }
}
