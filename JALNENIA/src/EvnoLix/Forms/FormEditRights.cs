using System;
using System.Windows.Forms;
using EvnoLix.Forms.Controls;
using Base.Forms;

namespace EvnoLix.Forms {
    /// <summary>
    /// Form hosting the right edit panel; the base form drives save and state through the panels in
    /// EditList.
    /// </summary>
    public class FormEditRights : FormEditAjBase
    {
        private EvnoLix.Forms.Controls.UCEditRights uCEditRights1;

        public FormEditRights()
        {
            components = null;
            InitializeComponent();

            // Registering the panel lets the base form save it; the event keeps the form's buttons
            // in step with the panel's add, edit or view state.
            EditList.Add(uCEditRights1);
            uCEditRights1.ActionChanged += new MelreNo.Forms.Common.UCEditBase.DataActionChanged(base.FirstEdit_ActionChanged);
        }

        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// This constructor skips EditList registration and the ActionChanged hookup, so only the
        /// key is handed to the first edit panel.
        /// </summary>
        public FormEditRights(string id) {
			InitializeComponent();
			FirstEdit.PK = id;
		}
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {
			this.uCEditRights1 = new EvnoLix.Forms.Controls.UCEditRights();
			this.SuspendLayout();
			// 
			// uCEditRights1
			// 
			this.uCEditRights1.Action = MelreNo.Forms.Common.DataAction.Add;
			this.uCEditRights1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uCEditRights1.Location = new System.Drawing.Point(0, 0);
			this.uCEditRights1.Name = "uCEditRights1";
			this.uCEditRights1.PK = "";
			this.uCEditRights1.Size = new System.Drawing.Size(671, 180);
			this.uCEditRights1.TabIndex = 21;
			// 
			// FormEditRights
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(671, 416);
			this.Controls.Add(this.uCEditRights1);
			this.Name = "FormEditRights";
			this.TabText = "权限查询";
			this.Text = "权限查询";
			this.Title = "权限查询";
			this.ToolTipText = "权限查询";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion
    }
}
