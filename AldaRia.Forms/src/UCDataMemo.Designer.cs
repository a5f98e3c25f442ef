namespace AldaRia.Forms
{
	partial class UCDataMemo
	{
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
			this.pnlLeft.SuspendLayout();
			this.SuspendLayout();
			// 
			// _data
			// 
			this._data.AcceptsReturn = true;
			this._data.Multiline = true;
			this._data.Size = new System.Drawing.Size(115, 60);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(53, 60);
			// 
			// UCDataMemo
			// 
			this.Name = "UCDataMemo";
			this.Size = new System.Drawing.Size(178, 60);
			this.pnlLeft.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
