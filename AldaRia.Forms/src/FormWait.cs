/*
 * Keeps one shared wait window in a static field while work runs on the calling thread. StartWait
 * creates and shows it, UpdateWaitPos forwards progress to it, and EndWait closes, disposes and
 * clears it. The last two do nothing when no window is open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
namespace AldaRia.Forms
{
	/// <summary>
	/// 等待窗体
	/// </summary>
	public class FormWait : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar1;

		private System.ComponentModel.Container components = null;

		public FormWait()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.Location = new System.Drawing.Point(112, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "正在处理中，请稍候...";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(16, 32);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(344, 23);
			this.progressBar1.TabIndex = 1;
			this.progressBar1.Value = 20;
			this.progressBar1.Visible = false;
			// 
			// FormWait
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(394, 104);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormWait";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "正在处理...";
			this.Load += new System.EventHandler(this.frmWait_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// 更新进度条级别
		/// </summary>
		/// <param name="AMax">进度条最大值</param>
		/// <param name="AMin">进度条最小值</param>
		/// <param name="AValue">进度条当前值</param>
		public void UpdateProgressPos(int AMax,int AMin,int AValue)
		{
			// A value outside the given range is dropped, so the ProgressBar never receives an
			// out-of-range Value; with max 100, min 0 and value 150 nothing changes. The first
			// accepted call swaps the message label for the bar.
			if(AValue < AMin || AValue > AMax)
				return;

			this.label1.Visible = false;
			this.progressBar1.Visible = true;
			this.progressBar1.Maximum = AMax;
			this.progressBar1.Minimum = AMin;
			this.progressBar1.Value = AValue;
		}

		private void frmWait_Load(object sender, System.EventArgs e)
		{
			this.label1.Update();
		}
		static FormWait frmwait;
		/// <summary>
		/// 开始等待窗口
		/// </summary>
		public static void StartWait()
		{
			frmwait = new FormWait();
			frmwait.Show();
			frmwait.Update();
			// Blocks the calling thread for 200 ms after the window has been shown and repainted.
			System.Threading.Thread.Sleep(200);
		}
		/// <summary>
		/// 结束等待窗口
		/// </summary>
		public static void EndWait()
		{
			if(frmwait == null)
				return;
			frmwait.Close();
			frmwait.Dispose();
			frmwait = null;
		}
		/// <summary>
		/// 更新等待进度条
		/// </summary>
		public static void UpdateWaitPos(int AMax,int AMin,int AValue)
		{
			if(frmwait == null)
				return;
			frmwait.UpdateProgressPos(AMax,AMin,AValue);
		}
	}
}
