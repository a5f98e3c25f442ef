/*
 * Hosts the group search control inside the generic find form. The control's found events are
 * routed to the base handler. Double-clicking a result row runs the group view command with this
 * form as its owner. Extra filter conditions set on the form are copied into the search control.
 */
using System;
using EvnoLix.Common.SRV;
using EvnoLix.Forms.Controls;
using ICSharpCode.Core;
using EvnoLix.Common.DMN;
using Base.Forms;

namespace EvnoLix.Forms {
    public class FormFindGroup : FormFindBase {
        private EvnoLix.Forms.Controls.UCFindGroup ucFindGroup1;

        public FormFindGroup() {
            components = null;
            InitializeComponent();

            // `UCFind` must be assigned here, because the `AddWhere` setter reads it.
            UCFind = ucFindGroup1;

            ucFindGroup1.OnFoundChanged += new MelreNo.Forms.Common.UCFindBase.FoundChanged(base.DoOnFoundChanged);

            this.dgResult.DoubleClick += new EventHandler(dgResult_DoubleClick);
        }

        /// <summary>
        /// The command receives this form as its owner before it runs.
        /// </summary>
        private void dgResult_DoubleClick(object sender, EventArgs e) {
            GroupViewCommand cmd = new GroupViewCommand();
            cmd.Owner = this;
            cmd.Run();
        }

        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent() {
            this.ucFindGroup1 = new EvnoLix.Forms.Controls.UCFindGroup();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindGroup1);
            // 
            // ucFindGroup1
            // 
            this.ucFindGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindGroup1.FindName = "group";
            this.ucFindGroup1.Location = new System.Drawing.Point(0, 0);
            this.ucFindGroup1.Name = "ucFindGroup1";
            this.ucFindGroup1.Size = new System.Drawing.Size(808, 124);
            this.ucFindGroup1.TabIndex = 0;
            // 
            // FormFindGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindGroup";
            this.TabText = "分组查询";
            this.Text = "分组查询";
            this.Title = "分组查询";
            this.ToolTipText = "分组查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region 特别属性

        /// <summary>
        /// The base setter runs first, then `AddWhereList` is copied into the control. Clearing
        /// first makes the copy replace the control's old conditions instead of adding to them.
        /// </summary>
        public override string AddWhere {
            set {
                base.AddWhere = value;
                UCFind.AddWhere.Clear();
                UCFind.AddWhere.AddRange(AddWhereList);
            }
        }
        #endregion
    }
}
