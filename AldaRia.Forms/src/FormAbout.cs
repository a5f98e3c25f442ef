/*
 * Shows a modal about dialog with version and product details, fading it in from fully
 * transparent. ShowAbout builds the form and shows it modally. The Load handler fills the title,
 * the version label and the details box, then starts timer1, whose ticks raise Opacity until the
 * form is opaque. The two GetVersion overloads read either the application's product version or a
 * given file's version.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AldaRia.Forms
{
	public class FormAbout : System.Windows.Forms.Form
	{
		private const string PRODUCT_NAME = "LZ代码助手";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox productInfo;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblMail;
		private System.Windows.Forms.Label lblTechSupport;
		private System.Windows.Forms.Label lblProductInfo;
		private System.Windows.Forms.Label lblCopyRight;

		private System.Windows.Forms.Timer timer1;
		
		public FormAbout()
		{
			InitializeComponent();
		}
		
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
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

		#region 窗体加载，获取版本信息，设置窗体标题：FormAbout_Load
		/// <summary>
		/// The displayed version comes from the local string, not from the assembly. It goes into
		/// the title, the label and, by replacement, the details text, while {VERSION} gets
		/// GetVersion(). With version "2.3", the "Version 2.0" line becomes "Version 2.3".
		/// </summary>
		private void FormAbout_Load(object sender, System.EventArgs e)
		{
			string version = "2.3";

			this.Text = "关于" + PRODUCT_NAME + " V"+version;

			this.lblVersion.Text = "LZ代码助手 V"+version;
			productInfo.Text = "产品名称：LZ代码助手 Script版\r\n当前版本 Version 2.0\r\n内部版本 Version {VERSION}\r\n作者：张三 保留所有权利\r\n版权所有 (C) 2005-2008\r\n";
			productInfo.Text = productInfo.Text.Replace("Version 2.0","Version "+version);
			productInfo.Text = productInfo.Text.Replace("{VERSION}",FormAbout.GetVersion());
			timer1.Enabled = true;
			this.Opacity = 0;
		}
		#endregion

		#region 窗体图标处理函数，窗体初始化函数：InitializeComponent
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormAbout));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.lblProductInfo = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.productInfo = new System.Windows.Forms.TextBox();
			this.lblCopyRight = new System.Windows.Forms.Label();
			this.lblMail = new System.Windows.Forms.Label();
			this.lblTechSupport = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			this.lblProductInfo.AutoSize = true;
			this.lblProductInfo.Location = new System.Drawing.Point(168, 132);
			this.lblProductInfo.Name = "lblProductInfo";
			this.lblProductInfo.Size = new System.Drawing.Size(91, 17);
			this.lblProductInfo.TabIndex = 50;
			this.lblProductInfo.Text = "产品详细信息：";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(168, 106);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(352, 3);
			this.groupBox2.TabIndex = 49;
			this.groupBox2.TabStop = false;
			// 
			this.productInfo.Location = new System.Drawing.Point(168, 158);
			this.productInfo.Multiline = true;
			this.productInfo.Name = "productInfo";
			this.productInfo.Size = new System.Drawing.Size(347, 103);
			this.productInfo.TabIndex = 48;
			this.productInfo.Text = "";
			// 
			this.lblCopyRight.Location = new System.Drawing.Point(16, 287);
			this.lblCopyRight.Name = "lblCopyRight";
			this.lblCopyRight.Size = new System.Drawing.Size(416, 43);
			this.lblCopyRight.TabIndex = 47;
			this.lblCopyRight.Text = "警告：本计算机程序受版权法和国际条约保护。如未经授权而擅自复制或传播本程序(或其中任何部分)，将会受到严厉的民事和刑事制裁，并将在法律许可的最大限度内受到起诉。";
			// 
			this.lblMail.AutoSize = true;
			this.lblMail.Location = new System.Drawing.Point(168, 76);
			this.lblMail.Name = "lblMail";
			this.lblMail.Size = new System.Drawing.Size(178, 17);
			this.lblMail.TabIndex = 46;
			this.lblMail.Text = "支持邮箱： support@mail.example";
			// 
			this.lblTechSupport.AutoSize = true;
			this.lblTechSupport.Location = new System.Drawing.Point(168, 46);
			this.lblTechSupport.Name = "lblTechSupport";
			this.lblTechSupport.Size = new System.Drawing.Size(215, 17);
			this.lblTechSupport.TabIndex = 45;
			this.lblTechSupport.Text = "技术支持： http://www.support.example/";
			// 
			this.groupBox1.Location = new System.Drawing.Point(16, 269);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(504, 3);
			this.groupBox1.TabIndex = 44;
			this.groupBox1.TabStop = false;
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(16, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(152, 258);
			this.pictureBox1.TabIndex = 43;
			this.pictureBox1.TabStop = false;
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.BackColor = System.Drawing.SystemColors.Control;
			this.lblVersion.Location = new System.Drawing.Point(168, 10);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(140, 17);
			this.lblVersion.TabIndex = 42;
			this.lblVersion.Text = "代码生成器 Version 2.0";
			// 
			// FormAbout
			// 

			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(528, 333);
			this.Controls.Add(this.lblProductInfo);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.productInfo);
			this.Controls.Add(this.lblCopyRight);
			this.Controls.Add(this.lblMail);
			this.Controls.Add(this.lblTechSupport);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.lblVersion);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(@"$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAbout";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "关于";
			this.Load += new System.EventHandler(this.FormAbout_Load);
			this.ResumeLayout(false);
		}
		#endregion
		
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			about dlg = new about();
			dlg.TopMost = true;
			dlg.Show();
			
			this.Close();
		}
		/// <summary>
		/// 定时器，窗体逐渐显示
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// Each tick adds 0.2, so Opacity steps 0, 0.2, 0.4 and up to 1 in about five ticks.
			// Once it is no longer below 1, the timer stops itself.
			if(this.Opacity < 1)
				this.Opacity+= 0.2;
			else
				this.timer1.Enabled = false;
		}
		/// <summary>
		/// 显示关于窗体
		/// </summary>
		/// <param name="owner"></param>
		public static void ShowAbout(IWin32Window owner)
		{
			FormAbout frm= null;
			try
			{
				frm = new FormAbout();
				frm.ShowDialog(owner);
			}
			catch
			{}
			// A form shown with ShowDialog is not disposed by closing it, so it is disposed here
			// after the dialog returns.
			frm.Dispose();
			frm = null;
		}
		/// <summary>
		/// 获取产品内部版本号
		/// </summary>
		/// <returns></returns>
		public static string GetVersion()
		{
			System.Version version = new Version(Application.ProductVersion);
			return version.ToString();
		}
		/// <summary>
		/// 获取指定文件的版本号
		/// </summary>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public static string GetVersion(string sFileName)
		{
			try
			{
				// Any exception, such as a missing file, yields an empty string instead of
				// propagating.
				System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(sFileName);
				return fileVersion.FileVersion;
			}
			catch
			{
				return string.Empty;
			}
		}
	}
}
