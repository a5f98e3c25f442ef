// Stand-in for the fingerprint reader's enrolment window (a device): no reader is attached, nothing is enrolled.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BLBiokey
{
    /// <summary>
    /// 指纹录入窗口：没有连接指纹仪，只提示后关闭，返回 Cancel
    /// </summary>
    public class FormCj : Form
    {
        private Label lblUser;
        private Label lblMessage;
        private Button btnClose;

        private string _userName = string.Empty;

        public FormCj()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 录入指纹的用户帐号
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value ?? string.Empty;
                this.lblUser.Text = "用户帐号：" + _userName;
            }
        }

        private void InitializeComponent()
        {
            this.lblUser = new System.Windows.Forms.Label();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(24, 24);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "用户帐号：";
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.Location = new System.Drawing.Point(24, 56);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Text = "未连接指纹仪，无法录入指纹。";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(116, 96);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // FormCj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(312, 140);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCj";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "指纹录入";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
