/*
 * Provides a search panel for LZ_Dictionary with six labelled input fields. GetData appends one
 * FindEntity for each non-blank field to the criteria from the base class, keyed by column names
 * such as Parent_Code. Five of the fields limit length by regex to between 50 and 200 characters,
 * while the sort field has no validation. InitData does nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core.WinForms;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class UCFindDictionary : UCFindBase
    {
        private UCDataItem ucName;
        private UCDataItem ucComment;
        private UCDataItem ucValue;
        private UCDataItem ucSort;
        private UCDataItem ucParentCode;
        private UCDataItem ucParentName;
        private IContainer components = null;

        public UCFindDictionary()
        {
            this.FindName = "LZ_Dictionary";
            InitializeComponent();
        }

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
            this.ucName = new UCDataItem();
            this.ucComment = new UCDataItem();
            this.ucValue = new UCDataItem();
            this.ucSort = new UCDataItem();
            this.ucParentCode = new UCDataItem();
            this.ucParentName = new UCDataItem();
            this.SuspendLayout();
            // 
            // ucName
            // 
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.Location = new System.Drawing.Point(20, 13);
            this.ucName.Name = "ucName";
            this.ucName.Size = new System.Drawing.Size(178, 21);
            this.ucName.TabIndex = 2;
            this.ucName.AutoValidated = true;
            this.ucName.Need = false;
            this.ucName.Empty = true;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在100内！";
            this.ucName.RegexText = "^[\\s\\S]{0,100}$";
            // 
            // ucComment
            // 
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 30;
            this.ucComment.Location = new System.Drawing.Point(210, 13);
            this.ucComment.Name = "ucComment";
            this.ucComment.Size = new System.Drawing.Size(188, 21);
            this.ucComment.TabIndex = 3;
            this.ucComment.AutoValidated = true;
            this.ucComment.Need = false;
            this.ucComment.Empty = true;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            // 
            // ucValue
            // 
            this.ucValue.LabelText = "值";
            this.ucValue.LabelWidth = 18;
            this.ucValue.Location = new System.Drawing.Point(400, 13);
            this.ucValue.Name = "ucValue";
            this.ucValue.Size = new System.Drawing.Size(178, 21);
            this.ucValue.TabIndex = 4;
            this.ucValue.AutoValidated = true;
            this.ucValue.Need = false;
            this.ucValue.Empty = true;
            this.ucValue.RegexMessage = "值输入无效，请重新输入！\r\n长度在200内！";
            this.ucValue.RegexText = "^[\\s\\S]{0,200}$";
            // 
            // ucSort
            // 
            this.ucSort.LabelText = "排序";
            this.ucSort.LabelWidth = 30;
            this.ucSort.Location = new System.Drawing.Point(20, 43);
            this.ucSort.Name = "ucSort";
            this.ucSort.Size = new System.Drawing.Size(178, 21);
            this.ucSort.TabIndex = 5;
            this.ucSort.AutoValidated = false;
            this.ucSort.Need = false;
            this.ucSort.Empty = true;
            this.ucSort.RegexText = "";
            // 
            // ucParentCode
            // 
            this.ucParentCode.LabelText = "上级编码";
            this.ucParentCode.LabelWidth = 54;
            this.ucParentCode.Location = new System.Drawing.Point(210, 43);
            this.ucParentCode.Name = "ucParentCode";
            this.ucParentCode.Size = new System.Drawing.Size(188, 21);
            this.ucParentCode.TabIndex = 6;
            this.ucParentCode.AutoValidated = true;
            this.ucParentCode.Need = false;
            this.ucParentCode.Empty = true;
            this.ucParentCode.RegexMessage = "上级编码输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentCode.RegexText = "^[\\s\\S]{0,50}$";
            // 
            // ucParentName
            // 
            this.ucParentName.LabelText = "上级名称";
            this.ucParentName.LabelWidth = 54;
            this.ucParentName.Location = new System.Drawing.Point(400, 43);
            this.ucParentName.Name = "ucParentName";
            this.ucParentName.Size = new System.Drawing.Size(178, 21);
            this.ucParentName.TabIndex = 7;
            this.ucParentName.AutoValidated = true;
            this.ucParentName.Need = false;
            this.ucParentName.Empty = true;
            this.ucParentName.RegexMessage = "上级名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentName.RegexText = "^[\\s\\S]{0,50}$";
            // 
            // UCFindDictionary
            // 
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.ucComment);
            this.Controls.Add(this.ucValue);
            this.Controls.Add(this.ucSort);
            this.Controls.Add(this.ucParentCode);
            this.Controls.Add(this.ucParentName);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UCFindDictionary";
            this.Size = new System.Drawing.Size(800, 120);
            this.ResumeLayout(false);
        }

        protected override List<FindEntity> GetData()
        {
            List<FindEntity> list = base.GetData();
            // The blank check uses the trimmed text, but the untrimmed text is what gets sent, so
            // surrounding spaces stay in the value.
            if (this.ucName.Text.Trim() != "")
            {
                list.Add(new FindEntity("Name", this.ucName.Text));
            }
            if (this.ucComment.Text.Trim() != "")
            {
                list.Add(new FindEntity("Comment", this.ucComment.Text));
            }
            if (this.ucValue.Text.Trim() != "")
            {
                list.Add(new FindEntity("Value", this.ucValue.Text));
            }
            if (this.ucSort.Text.Trim() != "")
            {
                // Sort text passes through without any format check, since its field has
                // AutoValidated false and an empty regex.
                list.Add(new FindEntity("Sort", this.ucSort.Text));
            }
            if (this.ucParentCode.Text.Trim() != "")
            {
                list.Add(new FindEntity("Parent_Code", this.ucParentCode.Text));
            }
            if (this.ucParentName.Text.Trim() != "")
            {
                list.Add(new FindEntity("Parent_Name", this.ucParentName.Text));
            }
            return list;
        }

        public override void InitData()
        {

        }
    }
}
