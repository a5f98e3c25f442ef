/*
 * Login dialog: Enter in the account box moves to the password box, and Enter in the password box
 * or the OK button runs DoLogin; a successful check ends the dialog with OK. DoLogin validates the
 * account, checks the password, records the login and loads rights, in that order, and counts each
 * press in loginTimes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using JALNENIA.SRV;

namespace Base
{
    /// <summary>
    /// 登录窗口：用户帐号和密码经 SRVUsers.CheckUser 在 LZ_Users 中验证，
    /// 通过后由 RightManager.RightInfo.Login 载入该用户的模块权限
    /// 取消返回 Cancel；重试次数太多返回 Abort
    /// </summary>
    public class FormLogin : JALNENIA.Forms.FormDialog
    {
        private const int MAX_LOGIN_TIMES = 3;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPassword;

        private int loginTimes = 0;

        private System.ComponentModel.IContainer components = null;

        public FormLogin()
        {
            InitializeComponent();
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
            this.label1 = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(196, 11);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "登录";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(292, 11);
            this.btnCancel.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Size = new System.Drawing.Size(368, 32);
            this.lblTitle.Text = "　　请输入用户帐号和密码登录系统";
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(390, 52);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(390, 48);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(70, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "用户帐号：";
            // 
            // txtUserId
            // 
            this.txtUserId.Location = new System.Drawing.Point(141, 76);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.Size = new System.Drawing.Size(168, 21);
            this.txtUserId.TabIndex = 0;
            this.txtUserId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUserId_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "　　密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(141, 116);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(168, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
            // 
            // FormLogin
            // 
            this.ClientSize = new System.Drawing.Size(390, 220);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.label1);
            this.Name = "FormLogin";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void txtUserId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) this.txtPassword.Focus();
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) this.DoLogin();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DoLogin();
        }

        /// <summary>
        /// 每按一次登录算一次尝试，超过 MAX_LOGIN_TIMES 次后关闭窗口
        /// </summary>
        private void DoLogin()
        {
            // The check comes before the increment, so presses one to three reach validation, even
            // with an empty account, and the fourth shows the error and closes the dialog with
            // Abort.
            if (this.loginTimes >= MAX_LOGIN_TIMES)
            {
                MessageService.ShowError("重试次数太多，系统将自动退出！");
                this.DialogResult = DialogResult.Abort;
                return;
            }
            this.loginTimes++;

            string userId = this.txtUserId.Text.Trim();
            // The account is trimmed, but the password is used exactly as typed.
            string password = this.txtPassword.Text;
            if (userId == "")
            {
                MessageService.ShowError("用户帐号不能为空！");
                this.txtUserId.Focus();
            }
            else if (SRVUsers.CheckUser(userId, password) != 1)
            {
                MessageService.ShowError("用户帐号或密码输入错误！");
                this.txtPassword.SelectAll();
                this.txtPassword.Focus();
            }
            else if (SRVUsers.Login(userId, SRVUsers.EncryptPwd(password)) < 0)
            {
                // A negative result from Login is reported as a disabled account, and the dialog
                // stays open.
                MessageService.ShowError("该用户已被禁用！");
            }
            else
            {
                // 用户 Id 与登录帐号 Code 相同（新用户以帐号为主键保存）
                RightManager.RightInfo.Login(userId, userId, password);
                // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
