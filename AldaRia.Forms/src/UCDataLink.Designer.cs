namespace AldaRia.Forms
{
	partial class UCDataLink
	{
		private System.Windows.Forms.LinkLabel lnkData;

		private System.ComponentModel.IContainer components = null;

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
			this.lnkData = new System.Windows.Forms.LinkLabel();
			this.pnlLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// _data
			// 
			this._data.Size = new System.Drawing.Size(83, 21);
			// 
			// lnkData
			// 
			this.lnkData.Dock = System.Windows.Forms.DockStyle.Right;
			this.lnkData.Location = new System.Drawing.Point(136, 0);
			this.lnkData.Name = "lnkData";
			this.lnkData.Size = new System.Drawing.Size(32, 21);
			this.lnkData.TabIndex = 6;
			this.lnkData.TabStop = true;
			this.lnkData.Text = "选择";
			this.lnkData.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lnkData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkData_LinkClicked);
			// 
			// UCDataLink
			// 
			this.Controls.Add(this.lnkData);
			this.Name = "UCDataLink";
			this.Controls.SetChildIndex(this.lnkData, 1);
			this.pnlLeft.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
