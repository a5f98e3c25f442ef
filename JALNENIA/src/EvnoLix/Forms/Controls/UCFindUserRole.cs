/*
 * Search panel for user-role links, with a user-id filter and a role-id filter. Each filter adds a
 * condition only when it holds non-blank text.
 */
namespace EvnoLix.Forms.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using BoLang.Forms.Common;
    using Base.Forms;

    public class UCFindUserRole : UCAjFindBase
    {
        private UCDataItem ucUser_id;
        private UCDataItem ucRole_id;
        private IContainer components = null;

        public UCFindUserRole()
        {
            // Sets the search name before the two inputs are built.
            this.FindName = "User_Role";
            this.InitializeComponent();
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
        /// Both inputs accept any text of up to 50 characters, and neither is required.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucUser_id = new UCDataItem();
            this.ucRole_id = new UCDataItem();
            base.SuspendLayout();
            this.ucUser_id.LabelText = "用户ID";
            this.ucUser_id.LabelWidth = 0x2a;
            this.ucUser_id.LabelHeight = 15;
            this.ucUser_id.LabelLeft = 0;
            this.ucUser_id.Location = new System.Drawing.Point(20, 13);
            this.ucUser_id.Name = "ucUser_id";
            this.ucUser_id.Size = new System.Drawing.Size(178, 0x15);
            this.ucUser_id.TabIndex = 0;
            this.ucUser_id.AutoValidated = true;
            this.ucUser_id.Need = false;
            this.ucUser_id.RegexMessage = "用户ID输入无效，请重新输入！\r\n长度在50内！";
            this.ucUser_id.RegexText = @"^[\s\S]{0,50}$";
            this.ucRole_id.LabelText = "角色ID";
            this.ucRole_id.LabelWidth = 0x2a;
            this.ucRole_id.LabelHeight = 15;
            this.ucRole_id.LabelLeft = 0;
            this.ucRole_id.Location = new System.Drawing.Point(210, 13);
            this.ucRole_id.Name = "ucRole_id";
            this.ucRole_id.Size = new System.Drawing.Size(178, 0x15);
            this.ucRole_id.TabIndex = 1;
            this.ucRole_id.AutoValidated = true;
            this.ucRole_id.Need = false;
            this.ucRole_id.RegexMessage = "角色ID输入无效，请重新输入！\r\n长度在50内！";
            this.ucRole_id.RegexText = @"^[\s\S]{0,50}$";
            base.Controls.Add(this.ucUser_id);
            base.Controls.Add(this.ucRole_id);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Name = "UCFindUserRole";
            base.Size = new System.Drawing.Size(800, 60);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Trims the text only to test for blanks, then adds it unchanged. For example, "7" in the
        /// role filter alone yields one Role_id condition.
        /// </summary>
        protected override System.Collections.Generic.List<EvnoLix.Common.SRV.FindEntity> GetData()
        {
            System.Collections.Generic.List<EvnoLix.Common.SRV.FindEntity> list = base.GetData();
            if (this.ucUser_id.Text.Trim() != "")
            {
                list.Add(new EvnoLix.Common.SRV.FindEntity("User_id", this.ucUser_id.Text));
            }
            if (this.ucRole_id.Text.Trim() != "")
            {
                list.Add(new EvnoLix.Common.SRV.FindEntity("Role_id", this.ucRole_id.Text));
            }
            return list;
        }

        /// <summary>
        /// There are no choices to load, so this override does nothing.
        /// </summary>
        public override void InitData()
        {
        }
    }
}
