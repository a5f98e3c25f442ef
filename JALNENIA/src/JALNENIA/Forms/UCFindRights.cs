/*
 * Search criteria panel for permission records, with inputs for name, operator, description and
 * group. GetData turns each non-blank input into a FindEntity and adds it to the list produced by
 * the base class. InitData fills the operator combo from the "权限操作" option list through
 * UCGUIHelper.
 */
using System;
using AldaRia.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace JALNENIA.Forms
{
    public class UCFindRights : UCFindBase
    {
        private UCDataItem ucRight_name;
        private UCDataComboBox ucRight_operator;
        private UCDataItem ucRight_description;
        private UCDataLink ucRight_group;
        private System.ComponentModel.IContainer components = null;

        public UCFindRights()
        {
            // Set before InitializeComponent. A hosting form's designer can assign FindName again
            // after construction, as FormFindRights does with "User", and that later value is the
            // one kept.
            FindName = "Rights";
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
            this.ucRight_name = new AldaRia.Forms.UCDataItem();
            this.ucRight_operator = new AldaRia.Forms.UCDataComboBox();
            this.ucRight_description = new AldaRia.Forms.UCDataItem();
            this.ucRight_group = new AldaRia.Forms.UCDataLink();
            this.SuspendLayout();
            // 
            // ucRight_name
            // 
            this.ucRight_name.AutoValidated = true;
            this.ucRight_name.DataSource = null;
            this.ucRight_name.DefaultText = "";
            this.ucRight_name.Empty = true;
            this.ucRight_name.LabelText = "权限名称";
            this.ucRight_name.LabelWidth = 54;
            this.ucRight_name.Location = new System.Drawing.Point(257, 13);
            this.ucRight_name.Name = "ucRight_name";
            this.ucRight_name.Need = false;
            this.ucRight_name.ReadOnly = false;
            this.ucRight_name.RegexMessage = "权限名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_name.Size = new System.Drawing.Size(268, 21);
            this.ucRight_name.TabIndex = 1;
            this.ucRight_name.Value = "";
            // 
            // ucRight_operator
            // 
            this.ucRight_operator.AutoValidated = true;
            this.ucRight_operator.DataName = "";
            this.ucRight_operator.DataSource = null;
            this.ucRight_operator.DefaultText = "";
            this.ucRight_operator.DisplayMember = "";
            this.ucRight_operator.Empty = true;
            this.ucRight_operator.LabelText = "权限操作";
            this.ucRight_operator.LabelWidth = 54;
            this.ucRight_operator.Location = new System.Drawing.Point(20, 40);
            this.ucRight_operator.Name = "ucRight_operator";
            this.ucRight_operator.Need = false;
            this.ucRight_operator.ReadOnly = false;
            this.ucRight_operator.RegexMessage = "权限操作输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_operator.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_operator.SelectedIndex = -1;
            this.ucRight_operator.SelectedValue = null;
            this.ucRight_operator.Size = new System.Drawing.Size(231, 21);
            this.ucRight_operator.TabIndex = 2;
            this.ucRight_operator.Value = "";
            this.ucRight_operator.ValueMember = "";
            // 
            // ucRight_description
            // 
            this.ucRight_description.AutoValidated = true;
            this.ucRight_description.DataSource = null;
            this.ucRight_description.DefaultText = "";
            this.ucRight_description.Empty = true;
            this.ucRight_description.LabelText = "权限描述";
            this.ucRight_description.LabelWidth = 54;
            this.ucRight_description.Location = new System.Drawing.Point(257, 43);
            this.ucRight_description.Name = "ucRight_description";
            this.ucRight_description.Need = false;
            this.ucRight_description.ReadOnly = false;
            this.ucRight_description.RegexMessage = "权限描述输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_description.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_description.Size = new System.Drawing.Size(268, 21);
            this.ucRight_description.TabIndex = 3;
            this.ucRight_description.Value = "";
            // 
            // ucRight_group
            // 
            this.ucRight_group.AlwaysLinkClick = false;
            this.ucRight_group.AutoValidated = true;
            this.ucRight_group.DataSource = null;
            this.ucRight_group.DefaultText = "";
            this.ucRight_group.Empty = true;
            this.ucRight_group.LabelText = "权限分组";
            this.ucRight_group.LabelWidth = 54;
            this.ucRight_group.Location = new System.Drawing.Point(20, 13);
            this.ucRight_group.Name = "ucRight_group";
            this.ucRight_group.Need = false;
            this.ucRight_group.ReadOnly = false;
            this.ucRight_group.RegexMessage = "权限分组输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_group.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_group.Size = new System.Drawing.Size(231, 21);
            this.ucRight_group.TabIndex = 4;
            this.ucRight_group.Value = "";
            // 
            // UCFindRights
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucRight_description);
            this.Controls.Add(this.ucRight_name);
            this.Controls.Add(this.ucRight_group);
            this.Controls.Add(this.ucRight_operator);
            this.Name = "UCFindRights";
            this.Size = new System.Drawing.Size(800, 77);
            this.Controls.SetChildIndex(this.ucRight_operator, 0);
            this.Controls.SetChildIndex(this.ucRight_group, 0);
            this.Controls.SetChildIndex(this.ucRight_name, 0);
            this.Controls.SetChildIndex(this.ucRight_description, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.ResumeLayout(false);

        }

        #endregion

        protected override List<FindEntity> GetData()
        {
            List<FindEntity> feCollection = base.GetData();

            // The blank check trims the text, but the stored value is untrimmed: "  " adds
            // nothing, while " abc" adds FindEntity("Right_name", " abc").
            if (ucRight_name.Text.Trim() != "")
            {
                feCollection.Add(new FindEntity("Right_name", ucRight_name.Text));
            }
            if (ucRight_operator.Text.Trim() != "")
            {
                feCollection.Add(new FindEntity("Right_operator", ucRight_operator.Text));
            }
            if (ucRight_description.Text.Trim() != "")
            {
                feCollection.Add(new FindEntity("Right_description", ucRight_description.Text));
            }
            // The group link contributes its displayed text, not its Tag.
            if (ucRight_group.Text.Trim() != "")
            {
                feCollection.Add(new FindEntity("Right_group", ucRight_group.Text));
            }


            return feCollection;
        }

        public override void InitData()
        {
            UCGUIHelper.BindComboBox("权限操作", ucRight_operator);
        }
    }
}
