namespace JALNENIA.Forms
{
    partial class UCFindUser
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要.
        /// 使用代码编辑器修改此方法的内容.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucUser_name = new AldaRia.Forms.UCDataItem();
            this.ucGroup_id = new AldaRia.Forms.UCDataItem();
            this.ucCn_name = new AldaRia.Forms.UCDataItem();
            this.ucSzdq = new AldaRia.Forms.UCDataItem();
            this.ucUser_level = new AldaRia.Forms.UCDataItem();
            this.SuspendLayout();
            // 
            // ucUser_name
            // 
            this.ucUser_name.AutoValidated = true;
            this.ucUser_name.DataSource = null;
            this.ucUser_name.DefaultText = "";
            this.ucUser_name.Empty = true;
            this.ucUser_name.LabelText = "用户名称";
            this.ucUser_name.LabelWidth = 54;
            this.ucUser_name.Location = new System.Drawing.Point(20, 13);
            this.ucUser_name.Name = "ucUser_name";
            this.ucUser_name.Need = false;
            this.ucUser_name.ReadOnly = false;
            this.ucUser_name.RegexMessage = "用户名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucUser_name.RegexText = @"^[\s\S]{0,50}$";
            this.ucUser_name.Size = new System.Drawing.Size(178, 21);
            this.ucUser_name.TabIndex = 1;
            this.ucUser_name.Value = "";
            // 
            // ucGroup_id
            // 
            this.ucGroup_id.AutoValidated = true;
            this.ucGroup_id.DataSource = null;
            this.ucGroup_id.DefaultText = "";
            this.ucGroup_id.Empty = true;
            this.ucGroup_id.LabelText = "分组编号";
            this.ucGroup_id.LabelWidth = 54;
            this.ucGroup_id.Location = new System.Drawing.Point(20, 43);
            this.ucGroup_id.Name = "ucGroup_id";
            this.ucGroup_id.Need = false;
            this.ucGroup_id.ReadOnly = false;
            this.ucGroup_id.RegexMessage = "分组编号输入无效，请重新输入！\r\n长度在40内！";
            this.ucGroup_id.RegexText = @"^[\s\S]{1,40}$";
            this.ucGroup_id.Size = new System.Drawing.Size(178, 21);
            this.ucGroup_id.TabIndex = 3;
            this.ucGroup_id.Value = "";
            // 
            // ucCn_name
            // 
            this.ucCn_name.AutoValidated = true;
            this.ucCn_name.DataSource = null;
            this.ucCn_name.DefaultText = "";
            this.ucCn_name.Empty = true;
            this.ucCn_name.LabelText = "中文名称";
            this.ucCn_name.LabelWidth = 54;
            this.ucCn_name.Location = new System.Drawing.Point(400, 13);
            this.ucCn_name.Name = "ucCn_name";
            this.ucCn_name.Need = false;
            this.ucCn_name.ReadOnly = false;
            this.ucCn_name.RegexMessage = "中文名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucCn_name.RegexText = @"^[\s\S]{0,50}$";
            this.ucCn_name.Size = new System.Drawing.Size(178, 21);
            this.ucCn_name.TabIndex = 6;
            this.ucCn_name.Value = "";
            // 
            // ucSzdq
            // 
            this.ucSzdq.AutoValidated = true;
            this.ucSzdq.DataSource = null;
            this.ucSzdq.DefaultText = "";
            this.ucSzdq.Empty = true;
            this.ucSzdq.LabelText = "所在地区";
            this.ucSzdq.LabelWidth = 54;
            this.ucSzdq.Location = new System.Drawing.Point(210, 13);
            this.ucSzdq.Name = "ucSzdq";
            this.ucSzdq.Need = false;
            this.ucSzdq.ReadOnly = false;
            this.ucSzdq.RegexMessage = "所在地区输入无效，请重新输入！\r\n长度在50内！";
            this.ucSzdq.RegexText = @"^[\s\S]{0,50}$";
            this.ucSzdq.Size = new System.Drawing.Size(178, 21);
            this.ucSzdq.TabIndex = 7;
            this.ucSzdq.Value = "";
            // 
            // ucUser_level
            // 
            this.ucUser_level.AutoValidated = true;
            this.ucUser_level.DataSource = null;
            this.ucUser_level.DefaultText = "";
            this.ucUser_level.Empty = true;
            this.ucUser_level.LabelText = "用户级别";
            this.ucUser_level.LabelWidth = 54;
            this.ucUser_level.Location = new System.Drawing.Point(210, 43);
            this.ucUser_level.Name = "ucUser_level";
            this.ucUser_level.Need = false;
            this.ucUser_level.ReadOnly = false;
            this.ucUser_level.RegexMessage = "用户级别输入无效，必须为数字,请重新输入！";
            this.ucUser_level.RegexText = @"^\d+$";
            this.ucUser_level.Size = new System.Drawing.Size(178, 21);
            this.ucUser_level.TabIndex = 8;
            this.ucUser_level.Value = "";
            // 
            // UCFindUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucUser_name);
            this.Controls.Add(this.ucUser_level);
            this.Controls.Add(this.ucGroup_id);
            this.Controls.Add(this.ucCn_name);
            this.Controls.Add(this.ucSzdq);
            this.Name = "UCFindUser";
            this.Size = new System.Drawing.Size(800, 76);
            this.Controls.SetChildIndex(this.ucSzdq, 0);
            this.Controls.SetChildIndex(this.ucCn_name, 0);
            this.Controls.SetChildIndex(this.ucGroup_id, 0);
            this.Controls.SetChildIndex(this.ucUser_level, 0);
            this.Controls.SetChildIndex(this.ucUser_name, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private AldaRia.Forms.UCDataItem ucUser_name;
        private AldaRia.Forms.UCDataItem ucGroup_id;
        private AldaRia.Forms.UCDataItem ucCn_name;
        private AldaRia.Forms.UCDataItem ucSzdq;
        private AldaRia.Forms.UCDataItem ucUser_level;
    }
}
