/*
 * Role-grant window in SD work mode: one UCEditRoleGrant editor fills the form. Both save paths
 * take the editor's list and pass it with the user id to CommonSrv.GetLoginInfo. They then hand
 * the list and the form's FK, as role id, to SRVRoles.Grant, which works out adds, edits and
 * deletes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using JALNENIA.Forms;

namespace JALNENIA.Forms
{
    public class FormRoleGrant : FormEditExBase
    {
        private UCEditRoleGrant ucEditRoleGrant1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 类属性设计器支持所必须的方法-不要使用代码编辑器修改
        private void InitializeComponent()
        {
            this.ucEditRoleGrant1 = new JALNENIA.Forms.UCEditRoleGrant();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucEditRoleGrant1
            // 
            this.ucEditRoleGrant1.Action = JALNENIA.LZDataAction.AddOrEdit;
            this.ucEditRoleGrant1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEditRoleGrant1.FK = "";
            this.ucEditRoleGrant1.HasData = false;
            this.ucEditRoleGrant1.Location = new System.Drawing.Point(0, 48);
            this.ucEditRoleGrant1.Name = "ucEditRoleGrant1";
            this.ucEditRoleGrant1.PK = "";
            this.ucEditRoleGrant1.PKBindMode = false;
            this.ucEditRoleGrant1.SAction = "Add";
            this.ucEditRoleGrant1.Size = new System.Drawing.Size(671, 368);
            this.ucEditRoleGrant1.State = "0";
            this.ucEditRoleGrant1.TabIndex = 25;
            // 
            // FormRoleGrant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.ucEditRoleGrant1);
            this.Name = "FormRoleGrant";
            this.TabText = "角色授权";
            this.Text = "角色授权";
            this.Title = "角色授权";
            this.ToolTipText = "角色授权";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.ucEditRoleGrant1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Declared after InitializeComponent, but as a field initializer it is already null before
        /// the constructor body runs, so Dispose sees null unless something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        public FormRoleGrant()
        {
            InitializeComponent();
            ucEditRoleGrant1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            EditList.Add(ucEditRoleGrant1);
            WorkMode = AppWorkMode.SD;
        }

        public override void InitData()
        {
            base.InitData();
        }

        /// <summary>
        /// Runs after the base update so that, for every action, delete and re-add end up disabled.
        /// </summary>
        protected override void ChangeToolbarStates(LZDataAction action)
        {
            base.ChangeToolbarStates(action);
            this.btnDel.Enabled = false;
            this.btnReAdd.Enabled = false;
        }

        /// <summary>
        /// 添加时的保存
        /// </summary>
        /// <returns>0不成功,1成功</returns>
        protected override int AddSave()
        {
            // FK is passed as the role id; Grant compares this list with what is stored for that
            // role.
            System.Collections.Generic.List<IIdentifiedBase> list = ucEditRoleGrant1.GetList();
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVRoles.Grant(list, this.FK);
        }

        /// <summary>
        /// 修改时保存
        /// </summary>
        /// <returns>0不成功,1成功</returns>
        protected override int EditSave()
        {
            System.Collections.Generic.List<IIdentifiedBase> list = ucEditRoleGrant1.GetList();
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVRoles.Grant(list, this.FK);
        }
    }
}
