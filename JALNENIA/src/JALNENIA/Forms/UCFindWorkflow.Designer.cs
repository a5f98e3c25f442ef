namespace JALNENIA.Forms
{
    partial class UCFindWorkflow
    {
        private AldaRia.Forms.UCDataItem ucKey;
        private System.Windows.Forms.Timer timer1;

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
            this.components = new System.ComponentModel.Container();
            this.ucKey = new AldaRia.Forms.UCDataItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(592, 19);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(514, 19);
            // 
            // ucKey
            // 
            this.ucKey.AutoValidated = true;
            this.ucKey.DataSource = null;
            this.ucKey.DefaultText = "";
            this.ucKey.Empty = false;
            this.ucKey.IsValid = false;
            this.ucKey.LabelText = "搜索条件：";
            this.ucKey.LabelWidth = 65;
            this.ucKey.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucKey.Location = new System.Drawing.Point(2, 19);
            this.ucKey.Name = "ucKey";
            this.ucKey.Need = false;
            this.ucKey.ReadOnly = false;
            this.ucKey.RegexMessage = "搜索条件输入无效！请重新输入。长度在10以内";
            this.ucKey.RegexText = "^[\\s\\S]{0,100}$";
            this.ucKey.Size = new System.Drawing.Size(383, 21);
            this.ucKey.TabIndex = 327;
            this.ucKey.Value = "";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // UCFindWorkflow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucKey);
            this.Name = "UCFindWorkflow";
            this.Size = new System.Drawing.Size(767, 100);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.ucKey, 0);
            this.ResumeLayout(false);
        }
    }
}
