/*
 * A query control over the source named "LZ_Resources" with five optional text filters: code,
 * name, comment, address and parent name. GetData adds a condition to the base list for each
 * filter whose text is not blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
namespace JALNENIA.Forms
{
    public class UCFindResources : UCFindBase
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private AldaRia.Forms.UCDataItem ucCode;
        private AldaRia.Forms.UCDataItem ucName;
        private AldaRia.Forms.UCDataItem ucComment;
        private AldaRia.Forms.UCDataItem ucUrl;
        private AldaRia.Forms.UCDataItem ucParentName;
        private System.ComponentModel.IContainer components = null;

        public UCFindResources()
        {
            // FindName is set before InitializeComponent, so the query source is fixed when the
            // control is constructed.
            this.FindName = "LZ_Resources";
            InitializeComponent();
        }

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucCode = new AldaRia.Forms.UCDataItem();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.ucUrl = new AldaRia.Forms.UCDataItem();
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
            this.ucCode.Location = new System.Drawing.Point(20, 13);
            this.ucCode.Name = "ucCode";
            this.ucCode.Need = false;
            this.ucCode.ReadOnly = false;
            this.ucCode.RegexMessage = "编码输入无效，请重新输入！\r\n长度在50内！";
            this.ucCode.RegexText = "^[\\s\\S]{0,50}$";
            this.ucCode.Size = new System.Drawing.Size(195, 21);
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
            this.ucName.Location = new System.Drawing.Point(252, 13);
            this.ucName.Name = "ucName";
            this.ucName.Need = false;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucName.Size = new System.Drawing.Size(188, 21);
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
            this.ucComment.Location = new System.Drawing.Point(463, 13);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(198, 21);
            this.ucComment.TabIndex = 3;
            this.ucComment.Value = "";
            // 
            // ucUrl
            // 
            this.ucUrl.AutoValidated = true;
            this.ucUrl.DataSource = null;
            this.ucUrl.DefaultText = "";
            this.ucUrl.Empty = true;
            this.ucUrl.LabelText = "地址";
            this.ucUrl.LabelWidth = 30;
            this.ucUrl.Location = new System.Drawing.Point(20, 40);
            this.ucUrl.Name = "ucUrl";
            this.ucUrl.Need = false;
            this.ucUrl.ReadOnly = false;
            this.ucUrl.RegexMessage = "地址输入无效，请重新输入！\r\n长度在200内！";
            this.ucUrl.RegexText = "^[\\s\\S]{0,200}$";
            this.ucUrl.Size = new System.Drawing.Size(195, 21);
            this.ucUrl.TabIndex = 5;
            this.ucUrl.Value = "";
            // 
            // ucParentName
            // 
            this.ucParentName.AutoValidated = true;
            this.ucParentName.DataSource = null;
            this.ucParentName.DefaultText = "";
            this.ucParentName.Empty = true;
            this.ucParentName.LabelText = "上级名称";
            this.ucParentName.LabelWidth = 54;
            this.ucParentName.Location = new System.Drawing.Point(227, 40);
            this.ucParentName.Name = "ucParentName";
            this.ucParentName.Need = false;
            this.ucParentName.ReadOnly = false;
            this.ucParentName.RegexMessage = "上级名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentName.Size = new System.Drawing.Size(213, 21);
            this.ucParentName.TabIndex = 11;
            this.ucParentName.Value = "";
            // 
            // UCFindResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucCode);
            this.Controls.Add(this.ucComment);
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.ucUrl);
            this.Controls.Add(this.ucParentName);
            this.Name = "UCFindResources";
            this.Size = new System.Drawing.Size(800, 72);
            this.Controls.SetChildIndex(this.ucParentName, 0);
            this.Controls.SetChildIndex(this.ucUrl, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.ucComment, 0);
            this.Controls.SetChildIndex(this.ucCode, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.ResumeLayout(false);

        }

        #endregion
        protected override List<FindEntity> GetData()
        {
            List<FindEntity> list = base.GetData();

            // A trimmed-empty input is skipped, but a non-blank value is sent with its original
            // spacing.
            if (ucCode.Text.Trim() != "")
            {
                list.Add(new FindEntity("Code", ucCode.Text));
            }

            if (ucName.Text.Trim() != "")
            {
                list.Add(new FindEntity("Name", ucName.Text));
            }

            if (ucComment.Text.Trim() != "")
            {
                list.Add(new FindEntity("Comment", ucComment.Text));
            }

            if (ucUrl.Text.Trim() != "")
            {
                list.Add(new FindEntity("Url", ucUrl.Text));
            }

            // The parent-name input maps to the condition name "Parent_Name", unlike the other
            // filters, whose names match their labels.
            if (ucParentName.Text.Trim() != "")
            {
                list.Add(new FindEntity("Parent_Name", ucParentName.Text));
            }

            return list;
        }

        //用于初始化查询列表数据
        public override void InitData()
        {
        }
    }
}
