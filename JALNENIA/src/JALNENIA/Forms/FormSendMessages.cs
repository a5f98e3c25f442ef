/*
 * Lets the current user write a short message and send it to one or more receivers. The sender box
 * is read-only and filled on load from the user id. The receiver field takes a comma-separated
 * list typed by hand, names picked through FormSelect, or a value passed to the constructor.
 * Sending checks that receiver and content are non-empty, maps each name to a code through
 * SRVBLLMessages and sends the text once per receiver.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base;
using JALNENIA;
using JALNENIA.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class FormSendMessages : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSender;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnSend;
		private System.Windows.Forms.Button btnNo;
        private UCDataLink txtRUser;
        /// <summary>
        /// Public, so callers may also set it after construction; it is read only in the Load
        /// handler.
        /// </summary>
        public string r_uid;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSendMessages));
            this.label1 = new System.Windows.Forms.Label();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.txtRUser = new AldaRia.Forms.UCDataLink();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "发送人：";
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point(71, 23);
            this.txtSender.Name = "txtSender";
            this.txtSender.ReadOnly = true;
            this.txtSender.Size = new System.Drawing.Size(139, 21);
            this.txtSender.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "内容：";
            // 
            // txtInfo
            // 
            this.txtInfo.Location = new System.Drawing.Point(72, 63);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.Size = new System.Drawing.Size(370, 94);
            this.txtInfo.TabIndex = 5;
            // 
            // btnSend
            // 
            this.btnSend.Location = new System.Drawing.Point(265, 163);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 6;
            this.btnSend.Text = "发送";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(367, 163);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(75, 23);
            this.btnNo.TabIndex = 7;
            this.btnNo.Text = "取消";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // txtRUser
            // 
            this.txtRUser.AllowLinkClick = true;
            this.txtRUser.AlwaysLinkClick = false;
            this.txtRUser.AutoValidated = true;
            this.txtRUser.DataSource = null;
            this.txtRUser.DefaultText = "";
            this.txtRUser.Empty = false;
            this.txtRUser.IsValid = false;
            this.txtRUser.LabelText = "接收人";
            this.txtRUser.LabelWidth = 50;
            this.txtRUser.LableAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtRUser.Location = new System.Drawing.Point(224, 23);
            this.txtRUser.Name = "txtRUser";
            this.txtRUser.Need = true;
            this.txtRUser.ReadOnly = false;
            this.txtRUser.RegexMessage = "企业名称输入无效，请重新输入！\r\n长度在50内！";
            this.txtRUser.RegexText = "^[\\s\\S]{1,50}$";
            this.txtRUser.Size = new System.Drawing.Size(227, 21);
            this.txtRUser.TabIndex = 8;
            this.txtRUser.Value = "";
            // 
            // FormSendMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 194);
            this.Controls.Add(this.txtRUser);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtSender);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSendMessages";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "短消息";
            this.Load += new System.EventHandler(this.FormSendMessages_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <param name="sender">接收人</param>
        public FormSendMessages(string sender)
		{
            // Only stored here; the Load handler copies it into txtRUser, so a caller-supplied
            // receiver shows up prefilled when the form opens.
            r_uid = sender;
            InitializeComponent();
            txtRUser.OnLinkClick += new System.EventHandler(txtRUser_OnLinkClick);
		}
        /// <summary>
        /// Leaves r_uid null unless a caller sets it before the form loads.
        /// </summary>
        public FormSendMessages()
        {
            InitializeComponent();
            txtRUser.OnLinkClick += new System.EventHandler(txtRUser_OnLinkClick);
        }

        void txtRUser_OnLinkClick(object sender, EventArgs e)
        {
            // The chosen names replace whatever the receiver field held; a cancelled dialog leaves
            // it unchanged.
            FormSelect f = new FormSelect();
            if (f.ShowDialog() == DialogResult.OK)
            {
                txtRUser.Text = f.Names;
            }
        }
		private void btnNo_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void FormSendMessages_Load(object sender, EventArgs e)
        {
            // FixedSingle keeps the dialog from being resized by dragging its border.
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            txtRUser.Text = r_uid;
            // The sender box shows the display name for the current user id. btnSend_Click turns
            // that name back into a code with GetCode.
            txtSender.Text = SRVBLLMessages.GetCName(RightManager.RightInfo.UserId.ToString());
        }

        private void btnSend_Click(object sender, EventArgs e)
        {

            // Only an exact empty string is rejected; text made only of spaces passes on to the
            // send loop.
            if (txtRUser.Text == "")
            {
                UCGUIHelper.MessageToUser("请填写或选择接收人！");
            }
            else if (txtInfo.Text == "")
            {
                UCGUIHelper.MessageToUser("请填写信息内容！");
            }
            else
            {
                // Expects the receiver list to end in one separator: "A,B," gives ["A","B"]. A
                // trailing separator is dropped; a list without one is used as typed.
                string m_legal = txtRUser.Text.EndsWith(",") ? txtRUser.Text.Substring(0, txtRUser.Text.Length - 1) : txtRUser.Text;
                string[] array = m_legal.Split(',');
                // The sender code is looked up once and reused for every receiver.
                string m_sender = SRVBLLMessages.GetCode(txtSender.Text);
                for (int i = 0; i < array.Length; i++)
                {
                    string receiver = SRVBLLMessages.GetCode(array[i].ToString());
                    // Each receiver gets a separate send. A failed send shows a message and the
                    // loop goes on. The success message and Close happen only if the last send
                    // succeeds.
                    if (SRVBLLMessages.SendMsg(m_sender, receiver, txtInfo.Text) > 0)
                    {
                        if (i == array.Length - 1)
                        {
                            UCGUIHelper.MessageToUser("消息发送成功！");
                            // Reached only on the loop's last pass, so closing never cuts off
                            // pending sends.
                            Close();
                        }
                    }
                    else
                    {
                        // Shown once per failing receiver, so three failures give three messages.
                        UCGUIHelper.MessageToUser("消息发送失败！");
                    }
                }
            }
        }
	}
}
