namespace AldaRia.Forms
{
	partial class UCDataItem
	{
		protected System.Windows.Forms.TextBox _data;
		protected System.Windows.Forms.Label _label;
		protected System.Windows.Forms.Label lblRight;
		protected System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;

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
			this.pnlLeft = new System.Windows.Forms.Panel();
			this._label = new System.Windows.Forms.Label();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.lblRight = new System.Windows.Forms.Label();
			this._data = new System.Windows.Forms.TextBox();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this._label);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Margin = new System.Windows.Forms.Padding(0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(53, 21);
			this.pnlLeft.TabIndex = 2;
			// 
			// _label
			// 
			this._label.Dock = System.Windows.Forms.DockStyle.Fill;
			this._label.Location = new System.Drawing.Point(0, 0);
			this._label.Name = "_label";
			this._label.Size = new System.Drawing.Size(53, 21);
			this._label.TabIndex = 1;
			this._label.Text = "Caption";
			this._label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.lblRight);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(168, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(10, 21);
			this.pnlRight.TabIndex = 4;
			this.pnlRight.Visible = false;
			// 
			// lblRight
			// 
			this.lblRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblRight.ForeColor = System.Drawing.Color.Red;
			this.lblRight.Location = new System.Drawing.Point(0, 0);
			this.lblRight.Name = "lblRight";
			this.lblRight.Size = new System.Drawing.Size(10, 21);
			this.lblRight.TabIndex = 1;
			this.lblRight.Text = "*";
			this.lblRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// _data
			// 
			this._data.BackColor = System.Drawing.Color.White;
			this._data.Dock = System.Windows.Forms.DockStyle.Fill;
			this._data.Location = new System.Drawing.Point(53, 0);
			this._data.Name = "_data";
			this._data.Size = new System.Drawing.Size(115, 21);
			this._data.TabIndex = 5;
			// 
			// UCDataItem
			// 
			this.Controls.Add(this._data);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlLeft);
			this.Name = "UCDataItem";
			this.Size = new System.Drawing.Size(178, 21);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
