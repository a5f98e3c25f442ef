/*
 * Edits one role through a single UCEditRoles control. The default constructor builds the layout,
 * adds the control to the inherited EditList and routes its action and audit-state events to the
 * inherited handlers; the id overload then sets the key on FirstEdit. Adding and editing save the
 * same way: the control's Model is flattened to entities, those are given the current user's login
 * data, and SRVRoles.Save persists the model and returns an integer result to the base form.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using JALNENIA.DMN;
using AldaRia;
using AldaRia.Forms;
using JALNENIA.SRV;
using JALNENIA.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 角色编辑
    /// </summary>
    public class FormEditRoles : Forms.FormEditExBase
    {
        /// <summary>
        /// The form's only editor; both save methods read its Model.
        /// </summary>
        private UCEditRoles uCEditRoles1;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 角色编辑
        /// </summary>
        public FormEditRoles()
        {
            InitializeComponent();
            // Registers uCEditRoles1 in EditList and hooks its ActionChanged and AuditStateChanged; the id constructor runs this one first.
            EditList.Add(uCEditRoles1);
            uCEditRoles1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            uCEditRoles1.AuditStateChanged += new AuditChangedHandler(DoAuditStateChanged);

        }

        /// <summary>
        /// 角色编辑
        /// </summary>
        /// <param name="id">主键</param>
        public FormEditRoles(string id)
            : this()
        {
            // Runs after this(), so the control already exists and its events are hooked when the
            // key is set.
            FirstEdit.PK = id;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.uCEditRoles1 = new UCEditRoles();
            this.SuspendLayout();
            // 
            // uCEditRoles1
            // 
            this.uCEditRoles1.Action = LZDataAction.UnInit;
            this.uCEditRoles1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditRoles1.Location = new System.Drawing.Point(0, 0);
            this.uCEditRoles1.Name = "uCEditRoles1";
            this.uCEditRoles1.PK = "";
            this.uCEditRoles1.Size = new System.Drawing.Size(671, 180);
            this.uCEditRoles1.TabIndex = 21;

            // 
            // FormEditRoles
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditRoles1);
            this.Name = "FormEditRoles";
            this.TabText = "角色";
            this.Text = "角色";
            this.Title = "角色";
            this.ToolTipText = "角色";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditRoles1, 0);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// 插入编辑表
        /// </summary>
        /// <returns></returns>
        protected override int AddSave()
        {
            // Built so that GetLoginInfo can be given the entities together with the logged-in
            // user id.
            List<IIdentifiedBase> list = uCEditRoles1.Model.ToArray();
            // AddSave and EditSave are identical: insert and update both go through SRVRoles.Save.
            // That call receives the model, not this list.
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVRoles.Save(uCEditRoles1.Model);
        }

        /// <summary>
        /// 修改编辑表
        /// </summary>
        /// <returns></returns>
        protected override int EditSave()
        {
            List<IIdentifiedBase> list = uCEditRoles1.Model.ToArray();
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVRoles.Save(uCEditRoles1.Model);
        }
    }
}
