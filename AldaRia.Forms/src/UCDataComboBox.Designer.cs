namespace AldaRia.Forms
{
	partial class UCDataComboBox
	{
		private System.Windows.Forms.ComboBox cbData;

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
			this.cbData = new System.Windows.Forms.ComboBox();
			this.pnlLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// _data
			// 
			this._data.Size = new System.Drawing.Size(115, 21);
			this._data.TextChanged += new System.EventHandler(this._data_TextChanged);
			// 
			// cbData
			// 
			this.cbData.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cbData.FormattingEnabled = true;
			this.cbData.Location = new System.Drawing.Point(53, 0);
			this.cbData.Name = "cbData";
			this.cbData.Size = new System.Drawing.Size(115, 20);
			this.cbData.TabIndex = 6;
			this.cbData.SelectedIndexChanged += new System.EventHandler(this.cbData_SelectedIndexChanged);
			// 
			// UCDataComboBox
			// 
			this.Controls.Add(this.cbData);
			this.Name = "UCDataComboBox";
			this.Need = true;
			this.Controls.SetChildIndex(this.pnlLeft, 0);
			this.Controls.SetChildIndex(this._data, 0);
			this.Controls.SetChildIndex(this.cbData, 0);
			this.pnlLeft.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
