namespace JALNENIA.Forms
{
    partial class FormSelectMulti
    {
        protected System.Windows.Forms.Panel pnlBottom;
        protected System.Windows.Forms.Button btnOk;
        protected System.Windows.Forms.Button btnCancel;
        protected System.Windows.Forms.Button btnAllSel;
        protected System.Windows.Forms.Button btnRevSel;

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAllSel = new System.Windows.Forms.Button();
            this.btnRevSel = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnAllSel);
            this.pnlBottom.Controls.Add(this.btnRevSel);
            this.pnlBottom.Controls.Add(this.btnOk);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 404);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(808, 48);
            this.pnlBottom.TabIndex = 3;
            // 
            // btnAllSel
            // 
            this.btnAllSel.Location = new System.Drawing.Point(12, 12);
            this.btnAllSel.Name = "btnAllSel";
            this.btnAllSel.Size = new System.Drawing.Size(75, 25);
            this.btnAllSel.TabIndex = 0;
            this.btnAllSel.Text = "全选";
            this.btnAllSel.UseVisualStyleBackColor = true;
            this.btnAllSel.Click += new System.EventHandler(this.btnAllSel_Click);
            // 
            // btnRevSel
            // 
            this.btnRevSel.Location = new System.Drawing.Point(93, 12);
            this.btnRevSel.Name = "btnRevSel";
            this.btnRevSel.Size = new System.Drawing.Size(75, 25);
            this.btnRevSel.TabIndex = 1;
            this.btnRevSel.Text = "反选";
            this.btnRevSel.UseVisualStyleBackColor = true;
            this.btnRevSel.Click += new System.EventHandler(this.btnRevSel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(640, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 25);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(721, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormSelectMulti
            // 
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "FormSelectMulti";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
