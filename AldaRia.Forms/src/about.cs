/*
 * Small fixed dialog that shows the product name and build version. A click on the form, the label
 * or OK closes it.
 */
using System;
using System.Windows.Forms;

namespace AldaRia.Forms
{
	/// <summary>
	/// 关于窗体中单击图片后显示的简要版本窗体，单击确定或窗体即关闭
	/// </summary>
	public class about : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Button btnOK;

		public about()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region 窗体初始化函数：InitializeComponent
		private void InitializeComponent()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(16, 16);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(264, 60);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "LZ代码助手";
			this.lblInfo.Click += new System.EventHandler(this.about_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(205, 84);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "确定";
			this.btnOK.Click += new System.EventHandler(this.about_Click);
			// 
			// about
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(296, 120);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "about";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "关于";
			this.Click += new System.EventHandler(this.about_Click);
			this.Load += new System.EventHandler(this.about_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void about_Load(object sender, EventArgs e)
		{
			// The label text is built at load time so that the version comes from
			// FormAbout.GetVersion, replacing the designer text.
			this.lblInfo.Text = "LZ代码助手\r\n内部版本 Version " + FormAbout.GetVersion() + "\r\n版权所有 (C) 2005-2008";
		}

		private void about_Click(object sender, EventArgs e)
		{
			// The same handler serves the label, the form and OK, so any of these clicks closes
			// the dialog.
			this.Close();
		}
	}
}
