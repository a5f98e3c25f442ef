/*
 * Search panel for rights with four filters: name, operator, description and group. GetData adds a
 * condition only for each filter that holds non-blank text, and InitData fills the operator
 * choices.
 */
namespace EvnoLix.Forms.Controls
{
    using EvnoLix.Common;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using BoLang.Forms.Common;
    using Base.Forms;

    public class UCFindRights : UCAjFindBase
    {
        private UCDataItem ucRight_name;
        private UCDataComboBox ucRight_operator;
        private UCDataItem ucRight_description;
        private UCDataItemLink ucRight_group;
        private IContainer components = null;

        public UCFindRights()
        {
            // FindName is set before the layout is built. A parent form may overwrite it later.
            this.FindName = "Rights";
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each filter accepts any text of up to 50 characters. The SetChildIndex calls run in
        /// order and each moves its control to the front, so btnExcel ends on top, then btnFind,
        /// then the inputs.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucRight_name = new UCDataItem();
            this.ucRight_operator = new UCDataComboBox();
            this.ucRight_description = new UCDataItem();
            this.ucRight_group = new UCDataItemLink();
            base.SuspendLayout();
            this.ucRight_name.AutoValidated = true;
            this.ucRight_name.DataSource = null;
            this.ucRight_name.DefaultText = "";
            this.ucRight_name.Empty = true;
            this.ucRight_name.LabelHeight = 15;
            this.ucRight_name.LabelLeft = 0;
            this.ucRight_name.LabelText = "权限名称";
            this.ucRight_name.LabelWidth = 0x36;
            this.ucRight_name.Location = new System.Drawing.Point(0x101, 13);
            this.ucRight_name.Multiline = false;
            this.ucRight_name.Name = "ucRight_name";
            this.ucRight_name.Need = false;
            this.ucRight_name.ReadOnly = false;
            this.ucRight_name.RegexMessage = "权限名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_name.RegexText = @"^[\s\S]{0,50}$";
            this.ucRight_name.ScrollBars = ScrollBars.None;
            this.ucRight_name.Size = new System.Drawing.Size(0x10c, 0x15);
            this.ucRight_name.TabIndex = 1;
            this.ucRight_name.Value = "";
            this.ucRight_operator.AutoValidated = true;
            this.ucRight_operator.DataName = "";
            this.ucRight_operator.DataSource = null;
            this.ucRight_operator.DefaultText = "";
            this.ucRight_operator.DisplayMember = "";
            this.ucRight_operator.Empty = true;
            this.ucRight_operator.LabelHeight = 15;
            this.ucRight_operator.LabelLeft = 0;
            this.ucRight_operator.LabelText = "权限操作";
            this.ucRight_operator.LabelWidth = 0x36;
            this.ucRight_operator.Location = new System.Drawing.Point(20, 40);
            this.ucRight_operator.Multiline = false;
            this.ucRight_operator.Name = "ucRight_operator";
            this.ucRight_operator.Need = false;
            this.ucRight_operator.ReadOnly = false;
            this.ucRight_operator.RegexMessage = "权限操作输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_operator.RegexText = @"^[\s\S]{0,50}$";
            this.ucRight_operator.ScrollBars = ScrollBars.None;
            this.ucRight_operator.SelectedIndex = -1;
            this.ucRight_operator.Size = new System.Drawing.Size(0xe7, 0x15);
            this.ucRight_operator.TabIndex = 2;
            this.ucRight_operator.Value = "";
            this.ucRight_operator.ValueMember = "";
            this.ucRight_description.AutoValidated = true;
            this.ucRight_description.DataSource = null;
            this.ucRight_description.DefaultText = "";
            this.ucRight_description.Empty = false;
            this.ucRight_description.LabelHeight = 15;
            this.ucRight_description.LabelLeft = 0;
            this.ucRight_description.LabelText = "权限描述";
            this.ucRight_description.LabelWidth = 0x36;
            this.ucRight_description.Location = new System.Drawing.Point(0x101, 0x2b);
            this.ucRight_description.Multiline = false;
            this.ucRight_description.Name = "ucRight_description";
            this.ucRight_description.Need = false;
            this.ucRight_description.ReadOnly = false;
            this.ucRight_description.RegexMessage = "权限描述输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_description.RegexText = @"^[\s\S]{0,50}$";
            this.ucRight_description.ScrollBars = ScrollBars.None;
            this.ucRight_description.Size = new System.Drawing.Size(0x10c, 0x15);
            this.ucRight_description.TabIndex = 3;
            this.ucRight_description.Value = "";
            this.ucRight_group.AlwaysLinkClick = false;
            this.ucRight_group.AutoValidated = true;
            this.ucRight_group.DataSource = null;
            this.ucRight_group.DefaultText = "";
            this.ucRight_group.Empty = false;
            this.ucRight_group.LabelHeight = 15;
            this.ucRight_group.LabelLeft = 0;
            this.ucRight_group.LabelText = "权限分组";
            this.ucRight_group.LabelWidth = 0x36;
            this.ucRight_group.Location = new System.Drawing.Point(20, 13);
            this.ucRight_group.Multiline = false;
            this.ucRight_group.Name = "ucRight_group";
            this.ucRight_group.Need = false;
            this.ucRight_group.ReadOnly = false;
            this.ucRight_group.RegexMessage = "权限分组输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_group.RegexText = @"^[\s\S]{0,50}$";
            this.ucRight_group.ScrollBars = ScrollBars.None;
            this.ucRight_group.Size = new System.Drawing.Size(0xe7, 0x15);
            this.ucRight_group.TabIndex = 4;
            this.ucRight_group.Value = "";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.ucRight_description);
            base.Controls.Add(this.ucRight_name);
            base.Controls.Add(this.ucRight_group);
            base.Controls.Add(this.ucRight_operator);
            base.Name = "UCFindRights";
            base.Size = new System.Drawing.Size(800, 0x4d);
            base.Controls.SetChildIndex(this.ucRight_operator, 0);
            base.Controls.SetChildIndex(this.ucRight_group, 0);
            base.Controls.SetChildIndex(this.ucRight_name, 0);
            base.Controls.SetChildIndex(this.ucRight_description, 0);
            base.Controls.SetChildIndex(this.btnFind, 0);
            base.Controls.SetChildIndex(this.btnExcel, 0);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Starts from the base conditions and appends one FindEntity per filter that is not blank.
        /// With the name "  abc " and the other filters empty, one condition is added, with the
        /// untrimmed text "  abc ".
        /// </summary>
        protected override System.Collections.Generic.List<EvnoLix.Common.SRV.FindEntity> GetData()
        {
            System.Collections.Generic.List<EvnoLix.Common.SRV.FindEntity> list = base.GetData();
            // The text is trimmed only for this test, so a value of spaces alone adds no
            // condition.
            if (this.ucRight_name.Text.Trim() != "")
            {
                list.Add(new EvnoLix.Common.SRV.FindEntity("Right_name", this.ucRight_name.Text));
            }
            if (this.ucRight_operator.Text.Trim() != "")
            {
                list.Add(new EvnoLix.Common.SRV.FindEntity("Right_operator", this.ucRight_operator.Text));
            }
            if (this.ucRight_description.Text.Trim() != "")
            {
                list.Add(new EvnoLix.Common.SRV.FindEntity("Right_description", this.ucRight_description.Text));
            }
            if (this.ucRight_group.Text.Trim() != "")
            {
                list.Add(new EvnoLix.Common.SRV.FindEntity("Right_group", this.ucRight_group.Text));
            }
            return list;
        }

        /// <summary>
        /// Binds the operator combo box's choices under the same key as its label text.
        /// </summary>
        public override void InitData()
        {
            UCGUIHelper.BindComboBox("权限操作", this.ucRight_operator);
        }
    }
}
