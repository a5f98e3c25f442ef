namespace JALNENIA.Forms
{
    partial class UCFindGroup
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
            this.ucGroup_name = new AldaRia.Forms.UCDataItem();
            this.ucParentgroup = new AldaRia.Forms.UCDataItem();
            this.ucBz = new AldaRia.Forms.UCDataItem();
            this.ucSort = new AldaRia.Forms.UCDataItem();
            this.SuspendLayout();
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(504, 13);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(423, 13);
            // 
            // ucGroup_name
            // 
            this.ucGroup_name.AutoValidated = true;
            this.ucGroup_name.DataSource = null;
            this.ucGroup_name.DefaultText = "";
            this.ucGroup_name.Empty = true;
            this.ucGroup_name.LabelText = "组名";
            this.ucGroup_name.LabelWidth = 30;
            this.ucGroup_name.Location = new System.Drawing.Point(20, 13);
            this.ucGroup_name.Name = "ucGroup_name";
            this.ucGroup_name.Need = false;
            this.ucGroup_name.ReadOnly = false;
            this.ucGroup_name.RegexMessage = "组名输入无效，请重新输入！\r\n长度在50内！";
            this.ucGroup_name.RegexText = @"^[\s\S]{0,50}$";
            this.ucGroup_name.Size = new System.Drawing.Size(178, 21);
            this.ucGroup_name.TabIndex = 1;
            this.ucGroup_name.Value = "";
            // 
            // ucParentgroup
            // 
            this.ucParentgroup.AutoValidated = true;
            this.ucParentgroup.DataSource = null;
            this.ucParentgroup.DefaultText = "";
            this.ucParentgroup.Empty = true;
            this.ucParentgroup.LabelText = "上级分组";
            this.ucParentgroup.LabelWidth = 54;
            this.ucParentgroup.Location = new System.Drawing.Point(210, 13);
            this.ucParentgroup.Name = "ucParentgroup";
            this.ucParentgroup.Need = false;
            this.ucParentgroup.ReadOnly = false;
            this.ucParentgroup.RegexMessage = "上级分组输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentgroup.RegexText = @"^[\s\S]{0,50}$";
            this.ucParentgroup.Size = new System.Drawing.Size(188, 21);
            this.ucParentgroup.TabIndex = 2;
            this.ucParentgroup.Value = "";
            this.ucParentgroup.Visible = false;
            // 
            // ucBz
            // 
            this.ucBz.AutoValidated = true;
            this.ucBz.DataSource = null;
            this.ucBz.DefaultText = "";
            this.ucBz.Empty = true;
            this.ucBz.LabelText = "备注";
            this.ucBz.LabelWidth = 30;
            this.ucBz.Location = new System.Drawing.Point(210, 43);
            this.ucBz.Name = "ucBz";
            this.ucBz.Need = false;
            this.ucBz.ReadOnly = false;
            this.ucBz.RegexMessage = "备注输入无效，请重新输入！\r\n长度在50内！";
            this.ucBz.RegexText = @"^[\s\S]{1,50}$";
            this.ucBz.Size = new System.Drawing.Size(188, 21);
            this.ucBz.TabIndex = 3;
            this.ucBz.Value = "";
            this.ucBz.Visible = false;
            // 
            // ucSort
            // 
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = true;
            this.ucSort.LabelText = "排序值";
            this.ucSort.LabelWidth = 42;
            this.ucSort.Location = new System.Drawing.Point(20, 43);
            this.ucSort.Name = "ucSort";
            this.ucSort.Need = false;
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序值输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = @"^\d+$";
            this.ucSort.Size = new System.Drawing.Size(178, 21);
            this.ucSort.TabIndex = 4;
            this.ucSort.Value = "";
            this.ucSort.Visible = false;
            // 
            // UCFindGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucGroup_name);
            this.Controls.Add(this.ucParentgroup);
            this.Controls.Add(this.ucSort);
            this.Controls.Add(this.ucBz);
            this.Name = "UCFindGroup";
            this.Size = new System.Drawing.Size(800, 90);
            this.Controls.SetChildIndex(this.ucBz, 0);
            this.Controls.SetChildIndex(this.ucSort, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.Controls.SetChildIndex(this.ucParentgroup, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.ucGroup_name, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private AldaRia.Forms.UCDataItem ucGroup_name;
        private AldaRia.Forms.UCDataItem ucParentgroup;
        private AldaRia.Forms.UCDataItem ucBz;
        private AldaRia.Forms.UCDataItem ucSort;
    }
}
