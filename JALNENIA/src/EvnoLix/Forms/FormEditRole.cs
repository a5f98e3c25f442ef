using System;
using System.Windows.Forms;
using EvnoLix.Common.DMN;
using EvnoLix.Common.SRV;
using MelreNo.Forms.Common;
using EvnoLix.Forms.Controls;
using Base.Forms;

namespace EvnoLix.Forms {
    /// <summary>
    /// 角色界面类
    /// </summary>
    public class FormEditRole : FormEditAjBase
    {
        private EvnoLix.Forms.Controls.UCEditRole uCEditRole1;

        public FormEditRole()
        {
            components = null;
            InitializeComponent();

            EditList.Add(uCEditRole1);
            uCEditRole1.ActionChanged += new MelreNo.Forms.Common.UCEditBase.DataActionChanged(base.FirstEdit_ActionChanged);

            // Makes the base form call SaveList instead of saving a single entity, since a role is
            // saved together with its rights.
            SaveDataIsList = true;
        }
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 角色界面参数构造
        /// </summary>
        /// <param name = "id"></param>
        public FormEditRole(string id) : this() {
            uCEditRole1.PK = id;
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
			this.uCEditRole1 = new EvnoLix.Forms.Controls.UCEditRole();
			this.pnlBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// uCEditRole1
			// 
			this.uCEditRole1.Action = MelreNo.Forms.Common.DataAction.Add;
			this.uCEditRole1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uCEditRole1.FK = "";
			this.uCEditRole1.HasData = false;
			this.uCEditRole1.Location = new System.Drawing.Point(0, 48);
			this.uCEditRole1.Name = "uCEditRole1";
			this.uCEditRole1.PK = "";
			this.uCEditRole1.PKBindMode = false;
			this.uCEditRole1.SAction = "Add";
			this.uCEditRole1.Size = new System.Drawing.Size(671, 368);
			this.uCEditRole1.TabIndex = 24;
			// 
			// FormEditRole
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.ClientSize = new System.Drawing.Size(671, 416);
			this.Controls.Add(this.uCEditRole1);
			this.Name = "FormEditRole";
			this.TabText = "角色";
			this.Text = "角色";
			this.Title = "角色";
			this.ToolTipText = "角色";
			this.Controls.SetChildIndex(this.pnlBottom, 0);
			this.Controls.SetChildIndex(this.uCEditRole1, 0);
			this.pnlBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
        /// <summary>
        /// 保存
        /// </summary>
        protected override int SaveList() {
            // The role must be stored first. Only when that succeeds is the role entry taken off
            // the front of the list, and the remaining right links are saved under the role's key.
            // A failed role save returns its result without touching the links.
            int result = 0;
            System.Collections.Generic.List<DMNBase> listDMN = uCEditRole1.GetList();
            result = CommonSrv.SaveOrUpdate(listDMN[0]);
            if(result > 0) {
                listDMN.RemoveAt(0);
                result = SRVRoleRight.SaveOrUpdate(listDMN, uCEditRole1.PK);
            }
            return result;
        }
    }
}
