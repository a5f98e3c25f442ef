/*
 * Search panel over LZ_Users with five text inputs, of which only the account and Chinese-name
 * inputs are visible; GetData turns each filled input into a Like condition on its column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 用户查询界面
    /// </summary>
    public class UCFindUsers : UCFindBase
    {

        public UCFindUsers()
        {
            // FindName is set after the base constructor has built the buttons and before this
            // class's inputs are added.
            FindName = "LZ_Users";
            InitializeComponent();
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private UCDataItem ucCode;
        private UCDataItem ucName;
        private UCDataItem ucCName;
        private UCDataItem ucComment;
        private UCDataItem ucDisabled;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucCode = new UCDataItem();
            this.ucName = new UCDataItem();
            this.ucCName = new UCDataItem();
            this.ucComment = new UCDataItem();
            this.ucDisabled = new UCDataItem();
            this.SuspendLayout();
            //
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(704, 4);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(623, 4);
            // 
            // ucCode
            // 
            this.ucCode.AutoValidated = true;
            this.ucCode.DataSource = null;
            this.ucCode.DefaultText = "";
            this.ucCode.Empty = true;
            this.ucCode.IsValid = false;
            this.ucCode.LabelText = "账号";
            this.ucCode.LabelWidth = 30;
            this.ucCode.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCode.Location = new System.Drawing.Point(27, 14);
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
            this.ucName.IsValid = false;
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucName.Location = new System.Drawing.Point(419, 14);
            this.ucName.Name = "ucName";
            this.ucName.Need = false;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucName.Size = new System.Drawing.Size(188, 21);
            this.ucName.TabIndex = 2;
            this.ucName.Value = "";
            this.ucName.Visible = false;
            // 
            // ucCName
            // 
            this.ucCName.AutoValidated = true;
            this.ucCName.DataSource = null;
            this.ucCName.DefaultText = "";
            this.ucCName.Empty = true;
            this.ucCName.IsValid = false;
            this.ucCName.LabelText = "姓名";
            this.ucCName.LabelWidth = 54;
            this.ucCName.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCName.Location =new Point(192+19, 14);
            this.ucCName.Name = "ucCName";
            this.ucCName.Need = false;
            this.ucCName.ReadOnly = false;
            this.ucCName.RegexMessage = "中文名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucCName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucCName.Size = new System.Drawing.Size(202, 21);
            this.ucCName.TabIndex = 4;
            this.ucCName.Value = "";
            // 
            // ucComment
            // 
            this.ucComment.AutoValidated = true;
            this.ucComment.DataSource = null;
            this.ucComment.DefaultText = "";
            this.ucComment.Empty = true;
            this.ucComment.IsValid = false;
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 30;
            this.ucComment.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucComment.Location = new System.Drawing.Point(429, 14);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(188, 21);
            this.ucComment.TabIndex = 5;
            this.ucComment.Value = "";
            this.ucComment.Visible = false;
            // 
            // ucDisabled
            // 
            this.ucDisabled.AutoValidated = true;
            this.ucDisabled.DataSource = null;
            this.ucDisabled.DefaultText = "";
            this.ucDisabled.Empty = true;
            this.ucDisabled.IsValid = false;
            this.ucDisabled.LabelText = "是否禁用";
            this.ucDisabled.LabelWidth = 54;
            this.ucDisabled.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucDisabled.Location = new System.Drawing.Point(439, 14);
            this.ucDisabled.Name = "ucDisabled";
            this.ucDisabled.Need = false;
            this.ucDisabled.ReadOnly = false;
            this.ucDisabled.RegexMessage = "是否禁用输入无效，请重新输入！\r\n长度在2内！";
            this.ucDisabled.RegexText = "^[\\s\\S]{0,2}$";
            this.ucDisabled.Size = new System.Drawing.Size(178, 21);
            this.ucDisabled.TabIndex = 10;
            this.ucDisabled.Value = "";
            this.ucDisabled.Visible = false;
            // 
            // UCFindUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(ucCName);
            this.Controls.Add(ucCode);
            this.Controls.Add(this.ucName);
            this.Controls.Add(this.ucDisabled);
            this.Controls.Add(this.ucComment);
            this.Name = "UCFindUsers";
            this.Size = new System.Drawing.Size(800, 51);
            this.Controls.SetChildIndex(this.ucComment, 0);
            this.Controls.SetChildIndex(this.ucDisabled, 0);
            this.Controls.SetChildIndex(this.ucName, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.ucCode, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.Controls.SetChildIndex(this.ucCName, 0);
            this.ResumeLayout(false);
        }
        #endregion

        protected override List<FindEntity> GetData()
        {
            List<FindEntity> addWhere=base.GetData();
            // Blank or whitespace input adds no condition, while filled input is passed untrimmed,
            // so "  ab " is matched as typed. Hidden inputs are checked too and count if their
            // Text was filled in from code.
            if (ucCode.Text.Trim() != "")
            {
                addWhere.Add(new FindEntity("Code", ucCode.Text, FindEntityAction.Like));
            }

            if (ucName.Text.Trim() != "")
            {
                addWhere.Add(new FindEntity("Name", ucName.Text, FindEntityAction.Like));
            }

            if (ucCName.Text.Trim() != "")
            {
                addWhere.Add(new FindEntity("CName", ucCName.Text, FindEntityAction.Like));
            }

            if (ucComment.Text.Trim() != "")
            {
                addWhere.Add(new FindEntity("Comment", ucComment.Text, FindEntityAction.Like));
            }

            if (ucDisabled.Text.Trim() != "")
            {
                addWhere.Add(new FindEntity("Disabled", ucDisabled.Text, FindEntityAction.Like));
            }

            return addWhere;
        }

        /// <summary>
        /// Leaves nothing to load before a search.
        /// </summary>
        public override void InitData()
        {

        }
    }
}
