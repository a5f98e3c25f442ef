namespace JALNENIA.Forms
{
    partial class FormGzbaSH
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnNoPass = new System.Windows.Forms.Button();
            this.btnPass = new System.Windows.Forms.Button();
            this.gvRecord = new System.Windows.Forms.DataGridView();
            this.企业编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.企业名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.机构代码 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.上传人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.审核状态 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.picboxShow = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvRecord)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxShow)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnNoPass);
            this.groupBox1.Controls.Add(this.btnPass);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(885, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnNoPass
            // 
            this.btnNoPass.Location = new System.Drawing.Point(112, 20);
            this.btnNoPass.Name = "btnNoPass";
            this.btnNoPass.Size = new System.Drawing.Size(90, 23);
            this.btnNoPass.TabIndex = 1;
            this.btnNoPass.Text = "审核不通过";
            this.btnNoPass.UseVisualStyleBackColor = true;
            this.btnNoPass.Click += new System.EventHandler(this.btnNoPass_Click);
            // 
            // btnPass
            // 
            this.btnPass.Location = new System.Drawing.Point(12, 20);
            this.btnPass.Name = "btnPass";
            this.btnPass.Size = new System.Drawing.Size(90, 23);
            this.btnPass.TabIndex = 0;
            this.btnPass.Text = "审核通过";
            this.btnPass.UseVisualStyleBackColor = true;
            this.btnPass.Click += new System.EventHandler(this.btnPass_Click);
            // 
            // gvRecord
            // 
            this.gvRecord.AllowUserToAddRows = false;
            this.gvRecord.AllowUserToDeleteRows = false;
            this.gvRecord.AutoGenerateColumns = false;
            this.gvRecord.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvRecord.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.企业编号,
            this.企业名称,
            this.机构代码,
            this.上传人,
            this.审核状态});
            this.gvRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvRecord.Location = new System.Drawing.Point(0, 56);
            this.gvRecord.MultiSelect = false;
            this.gvRecord.Name = "gvRecord";
            this.gvRecord.ReadOnly = true;
            this.gvRecord.RowTemplate.Height = 23;
            this.gvRecord.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvRecord.Size = new System.Drawing.Size(505, 530);
            this.gvRecord.TabIndex = 1;
            this.gvRecord.SelectionChanged += new System.EventHandler(this.gvRecord_SelectionChanged);
            // 
            // 企业编号
            // 
            this.企业编号.DataPropertyName = "Qybh";
            this.企业编号.HeaderText = "企业编号";
            this.企业编号.Name = "企业编号";
            // 
            // 企业名称
            // 
            this.企业名称.DataPropertyName = "Qymc";
            this.企业名称.HeaderText = "企业名称";
            this.企业名称.Name = "企业名称";
            this.企业名称.Width = 140;
            // 
            // 机构代码
            // 
            this.机构代码.DataPropertyName = "Jgdm";
            this.机构代码.HeaderText = "机构代码";
            this.机构代码.Name = "机构代码";
            // 
            // 上传人
            // 
            this.上传人.DataPropertyName = "Uname";
            this.上传人.HeaderText = "上传人";
            this.上传人.Name = "上传人";
            this.上传人.Width = 80;
            // 
            // 审核状态
            // 
            this.审核状态.DataPropertyName = "Shzt";
            this.审核状态.HeaderText = "审核状态";
            this.审核状态.Name = "审核状态";
            this.审核状态.Width = 80;
            // 
            // picboxShow
            // 
            this.picboxShow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picboxShow.Dock = System.Windows.Forms.DockStyle.Right;
            this.picboxShow.Location = new System.Drawing.Point(505, 56);
            this.picboxShow.Name = "picboxShow";
            this.picboxShow.Size = new System.Drawing.Size(380, 530);
            this.picboxShow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picboxShow.TabIndex = 2;
            this.picboxShow.TabStop = false;
            // 
            // FormGzbaSH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 586);
            this.Controls.Add(this.gvRecord);
            this.Controls.Add(this.picboxShow);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormGzbaSH";
            this.TabText = "公章备案审核";
            this.Text = "公章备案审核";
            this.Title = "公章备案审核";
            this.ToolTipText = "公章备案审核";
            this.Load += new System.EventHandler(this.FormGzbaSH_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvRecord)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxShow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPass;
        private System.Windows.Forms.Button btnNoPass;
        private System.Windows.Forms.DataGridView gvRecord;
        private System.Windows.Forms.DataGridViewTextBoxColumn 企业编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 企业名称;
        private System.Windows.Forms.DataGridViewTextBoxColumn 机构代码;
        private System.Windows.Forms.DataGridViewTextBoxColumn 上传人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 审核状态;
        private System.Windows.Forms.PictureBox picboxShow;
    }
}
