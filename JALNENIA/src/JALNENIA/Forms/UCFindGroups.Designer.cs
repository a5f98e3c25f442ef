namespace JALNENIA.Forms
{
    partial class UCFindGroups
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.ucCode = new AldaRia.Forms.UCDataItem();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.ucParentName = new AldaRia.Forms.UCDataItem();
            this.SuspendLayout();
            // 
            // ucCode
            // 
            this.ucCode.AutoValidated = true;
            this.ucCode.DataSource = null;
            this.ucCode.DefaultText = "";
            this.ucCode.Empty = true;
            this.ucCode.LabelText = "编码";
            this.ucCode.LabelWidth = 30;
            this.ucCode.Location = new System.Drawing.Point(44, 13);
            this.ucCode.Name = "ucCode";
            this.ucCode.Need = false;
            this.ucCode.ReadOnly = false;
            this.ucCode.RegexMessage = "编码输入无效，请重新输入！\r\n长度在50内！";
            this.ucCode.RegexText = "^[\\s\\S]{0,50}$";
            this.ucCode.Size = new System.Drawing.Size(178, 21);
            this.ucCode.TabIndex = 1;
            this.ucCode.Value = "";
            // 
            // ucName
            // 
            this.ucName.AutoValidated = true;
            this.ucName.DataSource = null;
            this.ucName.DefaultText = "";
            this.ucName.Empty = true;
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.Location = new System.Drawing.Point(241, 13);
            this.ucName.Name = "ucName";
            this.ucName.Need = false;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucName.Size = new System.Drawing.Size(246, 21);
            this.ucName.TabIndex = 2;
            this.ucName.Value = "";
            // 
            // ucComment
            // 
            this.ucComment.AutoValidated = true;
            this.ucComment.DataSource = null;
            this.ucComment.DefaultText = "";
            this.ucComment.Empty = true;
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 30;
            this.ucComment.Location = new System.Drawing.Point(241, 42);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(246, 21);
            this.ucComment.TabIndex = 3;
            this.ucComment.Value = "";
            // 
            // ucParentName
            // 
            this.ucParentName.AutoValidated = true;
            this.ucParentName.DataSource = null;
            this.ucParentName.DefaultText = "";
            this.ucParentName.Empty = true;
            this.ucParentName.LabelText = "上级名称";
            this.ucParentName.LabelWidth = 54;
            this.ucParentName.Location = new System.Drawing.Point(20, 42);
            this.ucParentName.Name = "ucParentName";
            this.ucParentName.Need = false;
            this.ucParentName.ReadOnly = false;
            this.ucParentName.RegexMessage = "上级名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentName.Size = new System.Drawing.Size(202, 21);
            this.ucParentName.TabIndex = 9;
            this.ucParentName.Value = "";
            // 
            // UCFindGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.ucParentName);
            this.Controls.Add(this.ucCode);
            this.Controls.Add(this.ucComment);
            this.Name = "UCFindGroups";
            this.Size = new System.Drawing.Size(800, 75);
            this.Controls.SetChildIndex(this.ucComment, 0);
            this.Controls.SetChildIndex(this.ucCode, 0);
            this.Controls.SetChildIndex(this.ucParentName, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private AldaRia.Forms.UCDataItem ucCode;
        private AldaRia.Forms.UCDataItem ucName;
        private AldaRia.Forms.UCDataItem ucComment;
        private AldaRia.Forms.UCDataItem ucParentName;
    }
}
