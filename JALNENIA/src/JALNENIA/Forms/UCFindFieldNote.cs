/*
 * Search panel with four optional text boxes: group name, code, name and comment. Each box accepts
 * blank input within a length limit. GetData extends the base class's criteria with one FindEntity
 * for each box that holds non-blank text, keyed by the matching field name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using JALNENIA;


namespace JALNENIA.Forms
{
    public class UCFindFieldNote : UCFindBase
    {
        private AldaRia.Forms.UCDataItem ucGroupName;
        private AldaRia.Forms.UCDataItem ucCode;
        private AldaRia.Forms.UCDataItem ucName;
        private AldaRia.Forms.UCDataItem ucComment;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UCFindFieldNote()
        {
            // Set before InitializeComponent, so FindName already holds "LZ_Field_Note" before any
            // control exists.
            FindName = "LZ_Field_Note";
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
            ucGroupName = new AldaRia.Forms.UCDataItem();
            ucCode = new AldaRia.Forms.UCDataItem();
            ucName = new AldaRia.Forms.UCDataItem();
            ucComment = new AldaRia.Forms.UCDataItem();
            SuspendLayout();
            // 
            // ucGroupName
            // 
            ucGroupName.LabelText = "分组名称";
            ucGroupName.LabelWidth = 54;
            ucGroupName.Location = new System.Drawing.Point(20, 13);
            ucGroupName.Name = "ucGroupName";
            ucGroupName.Size = new System.Drawing.Size(178, 21);
            ucGroupName.TabIndex = 1;
            ucGroupName.AutoValidated = true;
            ucGroupName.Need = false;
            ucGroupName.Empty = true;
            ucGroupName.RegexMessage = "分组名称输入无效，请重新输入！\r\n长度在50内！";
            ucGroupName.RegexText = @"^[\s\S]{0,50}$";
            // 
            // ucCode
            // 
            ucCode.LabelText = "编码";
            ucCode.LabelWidth = 30;
            ucCode.Location = new System.Drawing.Point(210, 13);
            ucCode.Name = "ucCode";
            ucCode.Size = new System.Drawing.Size(188, 21);
            ucCode.TabIndex = 2;
            ucCode.AutoValidated = true;
            ucCode.Need = false;
            ucCode.Empty = true;
            ucCode.RegexMessage = "编码输入无效，请重新输入！\r\n长度在50内！";
            ucCode.RegexText = @"^[\s\S]{0,50}$";
            // 
            // ucName
            // 
            ucName.LabelText = "名称";
            ucName.LabelWidth = 30;
            ucName.Location = new System.Drawing.Point(400, 13);
            ucName.Name = "ucName";
            ucName.Size = new System.Drawing.Size(188, 21);
            ucName.TabIndex = 3;
            ucName.AutoValidated = true;
            ucName.Need = false;
            ucName.Empty = true;
            ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            ucName.RegexText = @"^[\s\S]{0,50}$";
            // 
            // ucComment
            // 
            ucComment.LabelText = "说明";
            ucComment.LabelWidth = 30;
            ucComment.Location = new System.Drawing.Point(20, 43);
            ucComment.Name = "ucComment";
            ucComment.Size = new System.Drawing.Size(188, 21);
            ucComment.TabIndex = 4;
            ucComment.AutoValidated = true;
            ucComment.Need = false;
            ucComment.Empty = true;
            ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            ucComment.RegexText = @"^[\s\S]{0,200}$";
            // 
            // UCFindFieldNote
            // 
            Controls.Add(ucGroupName);
            Controls.Add(ucCode);
            Controls.Add(ucName);
            Controls.Add(ucComment);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "UCFindFieldNote";
            Size = new System.Drawing.Size(800, 90);
            ResumeLayout(false);
        }

        #endregion

        protected override List<FindEntity> GetData()
        {
            List<FindEntity> result = base.GetData();
            // A box holding only spaces adds no criterion. A non-blank value is passed on
            // untrimmed: " A " becomes a criterion for " A ", while "  " is skipped.
            if (ucGroupName.Text.Trim() != "") result.Add(new FindEntity("GroupName", ucGroupName.Text));
            if (ucCode.Text.Trim() != "") result.Add(new FindEntity("Code", ucCode.Text));
            if (ucName.Text.Trim() != "") result.Add(new FindEntity("Name", ucName.Text));
            if (ucComment.Text.Trim() != "") result.Add(new FindEntity("Comment", ucComment.Text));  
            return result;
        }

        public override void InitData()
        {
        }

    }
}
