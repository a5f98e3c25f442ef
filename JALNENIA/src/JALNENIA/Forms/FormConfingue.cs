/*
 * Settings dialog for the database connection and application options. On construction it copies
 * the AppConfig fields into its controls. On OK it writes the edited values back to AppConfig,
 * calls SaveConfig, shows a restart notice and sets DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 系统设置：数据库连接（访问方式、服务器、数据库、用户名、口令、Web服务地址）及应用程序设置，
    /// 确定后经 AppConfig.SaveConfig 写入程序配置文件，重新启动程序后生效
    /// </summary>
    public class FormConfingue : FormDialog
    {
        private GroupBox gbDb;
        private Label label1;
        private ComboBox cmbProvider;
        private Label label2;
        private TextBox txtServer;
        private Label label3;
        private TextBox txtDbName;
        private Label label4;
        private TextBox txtUid;
        private Label label5;
        private TextBox txtPwd;
        private Label label6;
        private TextBox txtWeb;
        private GroupBox gbApp;
        private Label label7;
        private TextBox txtAppTitle;
        private Label label8;
        private TextBox txtDefaultForm;
        private CheckBox chkShowSkin;
        private Label label9;
        private TextBox txtSkinFile;

        private System.ComponentModel.IContainer components = null;

        public FormConfingue()
        {
            InitializeComponent();
            InitData();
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
            this.gbDb = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbProvider = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDbName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUid = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtWeb = new System.Windows.Forms.TextBox();
            this.gbApp = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAppTitle = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDefaultForm = new System.Windows.Forms.TextBox();
            this.chkShowSkin = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtSkinFile = new System.Windows.Forms.TextBox();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.gbDb.SuspendLayout();
            this.gbApp.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(250, 11);
            this.btnOk.TabIndex = 2;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(346, 11);
            this.btnCancel.TabIndex = 3;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Size = new System.Drawing.Size(428, 32);
            this.lblTitle.Text = "　　设置数据库连接和系统参数，保存后重新启动系统时生效";
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(450, 52);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(450, 48);
            // 
            // gbDb
            // 
            this.gbDb.Controls.Add(this.label1);
            this.gbDb.Controls.Add(this.cmbProvider);
            this.gbDb.Controls.Add(this.label2);
            this.gbDb.Controls.Add(this.txtServer);
            this.gbDb.Controls.Add(this.label3);
            this.gbDb.Controls.Add(this.txtDbName);
            this.gbDb.Controls.Add(this.label4);
            this.gbDb.Controls.Add(this.txtUid);
            this.gbDb.Controls.Add(this.label5);
            this.gbDb.Controls.Add(this.txtPwd);
            this.gbDb.Controls.Add(this.label6);
            this.gbDb.Controls.Add(this.txtWeb);
            this.gbDb.Location = new System.Drawing.Point(12, 62);
            this.gbDb.Name = "gbDb";
            this.gbDb.Size = new System.Drawing.Size(426, 200);
            this.gbDb.TabIndex = 0;
            this.gbDb.TabStop = false;
            this.gbDb.Text = "数据库连接";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.Text = "数据访问方式：";
            // 
            // cmbProvider
            // 
            this.cmbProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProvider.Items.AddRange(new object[] {
            "SqlClient",
            "Wsdl"});
            this.cmbProvider.Location = new System.Drawing.Point(112, 23);
            this.cmbProvider.Name = "cmbProvider";
            this.cmbProvider.Size = new System.Drawing.Size(290, 20);
            this.cmbProvider.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.Text = "　　服务器：";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(112, 51);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(290, 21);
            this.txtServer.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.Text = "　　数据库：";
            // 
            // txtDbName
            // 
            this.txtDbName.Location = new System.Drawing.Point(112, 79);
            this.txtDbName.Name = "txtDbName";
            this.txtDbName.Size = new System.Drawing.Size(290, 21);
            this.txtDbName.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 111);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.Text = "　　用户名：";
            // 
            // txtUid
            // 
            this.txtUid.Location = new System.Drawing.Point(112, 107);
            this.txtUid.Name = "txtUid";
            this.txtUid.Size = new System.Drawing.Size(290, 21);
            this.txtUid.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.Text = "　　　口令：";
            // 
            // txtPwd
            // 
            this.txtPwd.Location = new System.Drawing.Point(112, 135);
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.PasswordChar = '*';
            this.txtPwd.Size = new System.Drawing.Size(290, 21);
            this.txtPwd.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 167);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.Text = "Web服务地址：";
            // 
            // txtWeb
            // 
            this.txtWeb.Location = new System.Drawing.Point(112, 163);
            this.txtWeb.Name = "txtWeb";
            this.txtWeb.Size = new System.Drawing.Size(290, 21);
            this.txtWeb.TabIndex = 5;
            // 
            // gbApp
            // 
            this.gbApp.Controls.Add(this.label7);
            this.gbApp.Controls.Add(this.txtAppTitle);
            this.gbApp.Controls.Add(this.label8);
            this.gbApp.Controls.Add(this.txtDefaultForm);
            this.gbApp.Controls.Add(this.chkShowSkin);
            this.gbApp.Controls.Add(this.label9);
            this.gbApp.Controls.Add(this.txtSkinFile);
            this.gbApp.Location = new System.Drawing.Point(12, 272);
            this.gbApp.Name = "gbApp";
            this.gbApp.Size = new System.Drawing.Size(426, 140);
            this.gbApp.TabIndex = 1;
            this.gbApp.TabStop = false;
            this.gbApp.Text = "系统参数";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 27);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.Text = "　系统标题：";
            // 
            // txtAppTitle
            // 
            this.txtAppTitle.Location = new System.Drawing.Point(112, 23);
            this.txtAppTitle.Name = "txtAppTitle";
            this.txtAppTitle.Size = new System.Drawing.Size(290, 21);
            this.txtAppTitle.TabIndex = 0;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 55);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.Text = "　初始窗体：";
            // 
            // txtDefaultForm
            // 
            this.txtDefaultForm.Location = new System.Drawing.Point(112, 51);
            this.txtDefaultForm.Name = "txtDefaultForm";
            this.txtDefaultForm.Size = new System.Drawing.Size(290, 21);
            this.txtDefaultForm.TabIndex = 1;
            // 
            // chkShowSkin
            // 
            this.chkShowSkin.AutoSize = true;
            this.chkShowSkin.Location = new System.Drawing.Point(112, 81);
            this.chkShowSkin.Name = "chkShowSkin";
            this.chkShowSkin.Size = new System.Drawing.Size(96, 16);
            this.chkShowSkin.TabIndex = 2;
            this.chkShowSkin.Text = "使用第三方皮肤";
            this.chkShowSkin.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(20, 109);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.Text = "　皮肤文件：";
            // 
            // txtSkinFile
            // 
            this.txtSkinFile.Location = new System.Drawing.Point(112, 105);
            this.txtSkinFile.Name = "txtSkinFile";
            this.txtSkinFile.Size = new System.Drawing.Size(290, 21);
            this.txtSkinFile.TabIndex = 3;
            // 
            // FormConfingue
            // 
            this.ClientSize = new System.Drawing.Size(450, 472);
            this.Controls.Add(this.gbDb);
            this.Controls.Add(this.gbApp);
            this.Name = "FormConfingue";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "系统设置";
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.gbDb.ResumeLayout(false);
            this.gbDb.PerformLayout();
            this.gbApp.ResumeLayout(false);
            this.gbApp.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 显示程序启动时读入（或本窗口上次保存）的设置
        /// </summary>
        private void InitData()
        {
            // An empty stored provider falls back to SqlClient. Any other stored name missing from
            // the two-item list is added, so the DropDownList can still select it as a third item.
            string provider = string.IsNullOrEmpty(AppConfig._dbType) ? "SqlClient" : AppConfig._dbType;
            if (!this.cmbProvider.Items.Contains(provider))
            {
                this.cmbProvider.Items.Add(provider);
            }
            this.cmbProvider.SelectedItem = provider;
            this.txtServer.Text = AppConfig._dbServer;
            this.txtDbName.Text = AppConfig._dbName;
            this.txtUid.Text = AppConfig._dbUid;
            this.txtPwd.Text = AppConfig._dbPwd;
            this.txtWeb.Text = AppConfig._dbWeb;
            this.txtAppTitle.Text = AppConfig._AppName;
            this.txtDefaultForm.Text = AppConfig._defaultForm;
            bool showSkin;
            // TryParse accepts only true or false in any letter case, so "True" checks the box,
            // while "yes", an empty string or null leave it clear.
            this.chkShowSkin.Checked = bool.TryParse(AppConfig._ShowSkin, out showSkin) && showSkin;
            this.txtSkinFile.Text = AppConfig._SkinFileName;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // InitData selects an item and the DropDownList style allows no typed text, so
            // SelectedItem holds one of the listed names here.
            AppConfig._dbType = this.cmbProvider.SelectedItem.ToString();
            // The server and user name are trimmed but the password is passed as typed, so any
            // leading or trailing spaces stay part of it.
            AppConfig.SetDBLocal(this.txtServer.Text.Trim(), this.txtUid.Text.Trim(), this.txtPwd.Text);
            AppConfig._dbName = this.txtDbName.Text.Trim();
            AppConfig.SetDBWEB(this.txtWeb.Text.Trim());
            AppConfig._AppName = this.txtAppTitle.Text.Trim();
            AppConfig._defaultForm = this.txtDefaultForm.Text.Trim();
            // Stored as bool.ToString, which gives "True" or "False"; InitData parses this back
            // with TryParse.
            AppConfig._ShowSkin = this.chkShowSkin.Checked.ToString();
            AppConfig._SkinFileName = this.txtSkinFile.Text.Trim();

            // Every field is assigned before SaveConfig, so the whole edited set is written in one
            // save; the message tells the user the changes take effect after a restart.
            AppConfig.SaveConfig();
            ICSharpCode.Core.MessageService.ShowMessage("系统设置已保存，重新启动系统后生效！");
            this.DialogResult = DialogResult.OK;
        }
    }
}
