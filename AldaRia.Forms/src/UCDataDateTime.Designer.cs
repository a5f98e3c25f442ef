namespace AldaRia.Forms
{
	partial class UCDataDateTime
	{
		private System.Windows.Forms.DateTimePicker dtData;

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
			this.dtData = new System.Windows.Forms.DateTimePicker();
			this.pnlLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// _data
			// 
			this._data.Size = new System.Drawing.Size(97, 21);
			this._data.TextChanged += new System.EventHandler(this._data_TextChanged);
			// 
			// dtData
			// 
			this.dtData.Dock = System.Windows.Forms.DockStyle.Right;
			this.dtData.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtData.Location = new System.Drawing.Point(150, 0);
			this.dtData.Name = "dtData";
			this.dtData.Size = new System.Drawing.Size(18, 21);
			this.dtData.TabIndex = 6;
			this.dtData.TabStop = false;
			this.dtData.ValueChanged += new System.EventHandler(this.dtData_ValueChanged);
			// 
			// UCDataDateTime
			// 
			this.Controls.Add(this.dtData);
			this.Name = "UCDataDateTime";
			this.Controls.SetChildIndex(this.dtData, 1);
			this.pnlLeft.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
