namespace AldaRia.Rights.Forms.History
{
    partial class HistorySetting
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
            this.button2 = new System.Windows.Forms.Button();
            this.btnAdd20 = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.PubDate = new System.Windows.Forms.DateTimePicker();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gvRecord = new System.Windows.Forms.DataGridView();
            this.编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.年 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.月 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.日 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.备注 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvRecord)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.btnAdd20);
            this.groupBox1.Controls.Add(this.btnDel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtRemark);
            this.groupBox1.Controls.Add(this.PubDate);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(885, 87);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(799, 48);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 7;
            this.button2.Text = "全部删除";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnAdd20
            // 
            this.btnAdd20.Location = new System.Drawing.Point(799, 20);
            this.btnAdd20.Name = "btnAdd20";
            this.btnAdd20.Size = new System.Drawing.Size(75, 23);
            this.btnAdd20.TabIndex = 6;
            this.btnAdd20.Text = "添加20年";
            this.btnAdd20.UseVisualStyleBackColor = true;
            this.btnAdd20.Click += new System.EventHandler(this.btnAdd20_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(703, 49);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(79, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(259, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "备注：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "日期：";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(311, 32);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(361, 21);
            this.txtRemark.TabIndex = 2;
            // 
            // PubDate
            // 
            this.PubDate.Location = new System.Drawing.Point(74, 32);
            this.PubDate.Name = "PubDate";
            this.PubDate.Size = new System.Drawing.Size(159, 21);
            this.PubDate.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(703, 20);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(79, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gvRecord
            // 
            this.gvRecord.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvRecord.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.编号,
            this.年,
            this.月,
            this.日,
            this.日期,
            this.备注});
            this.gvRecord.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvRecord.Location = new System.Drawing.Point(0, 91);
            this.gvRecord.Name = "gvRecord";
            this.gvRecord.RowTemplate.Height = 23;
            this.gvRecord.Size = new System.Drawing.Size(885, 495);
            this.gvRecord.TabIndex = 2;
            // 
            // 编号
            // 
            this.编号.DataPropertyName = "HolidayID";
            this.编号.HeaderText = "编号";
            this.编号.Name = "编号";
            // 
            // 年
            // 
            this.年.DataPropertyName = "HolidayYear";
            this.年.HeaderText = "年";
            this.年.Name = "年";
            // 
            // 月
            // 
            this.月.DataPropertyName = "HolidayMonth";
            this.月.HeaderText = "月";
            this.月.Name = "月";
            // 
            // 日
            // 
            this.日.DataPropertyName = "HolidayDay";
            this.日.HeaderText = "日";
            this.日.Name = "日";
            // 
            // 日期
            // 
            this.日期.DataPropertyName = "HolidayDate";
            this.日期.HeaderText = "日期";
            this.日期.Name = "日期";
            // 
            // 备注
            // 
            this.备注.DataPropertyName = "Remark";
            this.备注.HeaderText = "备注";
            this.备注.Name = "备注";
            // 
            // HistorySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(885, 586);
            this.Controls.Add(this.gvRecord);
            this.Controls.Add(this.groupBox1);
            this.Name = "HistorySetting";
            this.TabText = "休息日管理";
            this.Text = "休息日管理";
            this.Title = "休息日管理";
            this.ToolTipText = "休息日管理";
            this.Load += new System.EventHandler(this.HistorySetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvRecord)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.DateTimePicker PubDate;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridView gvRecord;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnAdd20;
        private System.Windows.Forms.DataGridViewTextBoxColumn 编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 年;
        private System.Windows.Forms.DataGridViewTextBoxColumn 月;
        private System.Windows.Forms.DataGridViewTextBoxColumn 日;
        private System.Windows.Forms.DataGridViewTextBoxColumn 日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 备注;
    }
}
