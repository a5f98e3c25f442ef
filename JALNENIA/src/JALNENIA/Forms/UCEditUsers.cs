/*
 * A WinForms user control for creating and editing one user record. The record is a DMNUsers model
 * held in the control's Tag. BindData fills the edit controls from a model loaded by key, along
 * with its group and role lists. GetData copies the controls back into that model, and the Model
 * property calls it first whenever HasChanged is set. Combo-box handlers keep the unit number and
 * account field in step with the chosen unit and user type. The two link handlers rebuild the
 * model's group and role lists from a selection dialog. InitData must run before the combo boxes
 * have any items to choose from.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class UCEditUsers : UCEditBase, Base.IUCEdit
    {

        /// <summary>
        /// Builds the child controls. Name, password, comment, the disabled flag, the disabled date
        /// and the disabled checkbox all start hidden, yet GetData still reads their text into the
        /// model. User type, unit number and password also start disabled; AddInit turns password
        /// and user type back on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditUsers));
            this.ucCode = new AldaRia.Forms.UCDataItem();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucPassword = new AldaRia.Forms.UCDataItem();
            this.ucCName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.ucDisabled = new AldaRia.Forms.UCDataItem();
            this.ucDisabledDate = new AldaRia.Forms.UCDataDateTime();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.ucDwdh = new AldaRia.Forms.UCDataItem();
            this.ucYhlx = new AldaRia.Forms.UCDataComboBox();
            this.ucSfzhm = new AldaRia.Forms.UCDataItem();
            this.ucDwbh = new AldaRia.Forms.UCDataItem();
            this.ucSzdw = new AldaRia.Forms.UCDataComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.cbDisabled = new System.Windows.Forms.CheckBox();
            this.ucUserGroups = new AldaRia.Forms.UCDataLink();
            this.ucUserRoles = new AldaRia.Forms.UCDataLink();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucCode
            // 
            this.ucCode.AutoValidated = true;
            this.ucCode.DataSource = null;
            this.ucCode.DefaultText = "";
            this.ucCode.Empty = false;
            this.ucCode.IsValid = false;
            this.ucCode.LabelText = "用户账户";
            this.ucCode.LabelWidth = 54;
            this.ucCode.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCode.Location = new System.Drawing.Point(281, 18);
            this.ucCode.Name = "ucCode";
            this.ucCode.Need = true;
            this.ucCode.ReadOnly = false;
            this.ucCode.RegexMessage = "用户账户输入无效，请重新输入！\r\n长度在50内！";
            this.ucCode.RegexText = "^[\\s\\S]{1,50}$";
            this.ucCode.Size = new System.Drawing.Size(188, 21);
            this.ucCode.TabIndex = 1;
            this.ucCode.Value = "";
            // 
            // ucName
            // 
            this.ucName.AutoValidated = true;
            this.ucName.DataSource = null;
            this.ucName.DefaultText = "";
            this.ucName.Empty = false;
            this.ucName.IsValid = false;
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucName.Location = new System.Drawing.Point(544, 67);
            this.ucName.Name = "ucName";
            this.ucName.Need = true;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucName.Size = new System.Drawing.Size(165, 21);
            this.ucName.TabIndex = 2;
            this.ucName.Value = "";
            this.ucName.Visible = false;
            // 
            // ucPassword
            // 
            this.ucPassword.AutoValidated = true;
            this.ucPassword.DataSource = null;
            this.ucPassword.DefaultText = "";
            this.ucPassword.Empty = false;
            this.ucPassword.Enabled = false;
            this.ucPassword.IsValid = false;
            this.ucPassword.LabelText = "密码";
            this.ucPassword.LabelWidth = 30;
            this.ucPassword.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucPassword.Location = new System.Drawing.Point(495, 18);
            this.ucPassword.Name = "ucPassword";
            this.ucPassword.Need = true;
            this.ucPassword.ReadOnly = false;
            this.ucPassword.RegexMessage = "密码输入无效，请重新输入！\r\n长度在100内！";
            this.ucPassword.RegexText = "^[\\s\\S]{1,100}$";
            this.ucPassword.Size = new System.Drawing.Size(188, 21);
            this.ucPassword.TabIndex = 3;
            this.ucPassword.Value = "";
            this.ucPassword.Visible = false;
            // 
            // ucCName
            // 
            this.ucCName.AutoValidated = true;
            this.ucCName.DataSource = null;
            this.ucCName.DefaultText = "";
            this.ucCName.Empty = false;
            this.ucCName.IsValid = false;
            this.ucCName.LabelText = "姓    名";
            this.ucCName.LabelWidth = 54;
            this.ucCName.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCName.Location = new System.Drawing.Point(281, 73);
            this.ucCName.Name = "ucCName";
            this.ucCName.Need = false;
            this.ucCName.ReadOnly = false;
            this.ucCName.RegexMessage = "中文名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucCName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucCName.Size = new System.Drawing.Size(178, 21);
            this.ucCName.TabIndex = 4;
            this.ucCName.Value = "";
            // 
            // ucComment
            // 
            this.ucComment.AutoValidated = true;
            this.ucComment.DataSource = null;
            this.ucComment.DefaultText = "";
            this.ucComment.Empty = false;
            this.ucComment.IsValid = false;
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 30;
            this.ucComment.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucComment.Location = new System.Drawing.Point(304, 99);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(155, 21);
            this.ucComment.TabIndex = 5;
            this.ucComment.Value = "";
            this.ucComment.Visible = false;
            // 
            // ucDisabled
            // 
            this.ucDisabled.AutoValidated = true;
            this.ucDisabled.DataSource = null;
            this.ucDisabled.DefaultText = "";
            this.ucDisabled.Empty = false;
            this.ucDisabled.IsValid = false;
            this.ucDisabled.LabelText = "是否禁用";
            this.ucDisabled.LabelWidth = 54;
            this.ucDisabled.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucDisabled.Location = new System.Drawing.Point(525, 67);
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
            // ucDisabledDate
            // 
            this.ucDisabledDate.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Null;
            this.ucDisabledDate.AutoValidated = true;
            this.ucDisabledDate.DataSource = null;
            this.ucDisabledDate.DefaultText = "";
            this.ucDisabledDate.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucDisabledDate.Empty = true;
            this.ucDisabledDate.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucDisabledDate.IsValid = false;
            this.ucDisabledDate.LabelText = "禁用日期";
            this.ucDisabledDate.LabelWidth = 54;
            this.ucDisabledDate.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucDisabledDate.Location = new System.Drawing.Point(515, 70);
            this.ucDisabledDate.Name = "ucDisabledDate";
            this.ucDisabledDate.Need = true;
            this.ucDisabledDate.ReadOnly = false;
            this.ucDisabledDate.RegexMessage = "禁用日期输入无效，请重新输入！";
            this.ucDisabledDate.RegexText = resources.GetString("ucDisabledDate.RegexText");
            this.ucDisabledDate.Size = new System.Drawing.Size(188, 21);
            this.ucDisabledDate.TabIndex = 11;
            this.ucDisabledDate.Value = "";
            this.ucDisabledDate.Visible = false;
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.button2);
            this.gbClient.Controls.Add(this.ucDwdh);
            this.gbClient.Controls.Add(this.ucYhlx);
            this.gbClient.Controls.Add(this.ucSfzhm);
            this.gbClient.Controls.Add(this.ucDwbh);
            this.gbClient.Controls.Add(this.ucSzdw);
            this.gbClient.Controls.Add(this.button1);
            this.gbClient.Controls.Add(this.cbDisabled);
            this.gbClient.Controls.Add(this.ucUserGroups);
            this.gbClient.Controls.Add(this.ucUserRoles);
            this.gbClient.Controls.Add(this.ucCode);
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucCName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Controls.Add(this.ucDisabled);
            this.gbClient.Controls.Add(this.ucDisabledDate);
            this.gbClient.Controls.Add(this.ucPassword);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(715, 197);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "用户";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(584, 126);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 23;
            this.button2.Text = "指纹录入";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ucDwdh
            // 
            this.ucDwdh.AutoValidated = true;
            this.ucDwdh.DataSource = null;
            this.ucDwdh.DefaultText = "";
            this.ucDwdh.Empty = false;
            this.ucDwdh.IsValid = false;
            this.ucDwdh.LabelText = "单位电话";
            this.ucDwdh.LabelWidth = 54;
            this.ucDwdh.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucDwdh.Location = new System.Drawing.Point(20, 99);
            this.ucDwdh.Name = "ucDwdh";
            this.ucDwdh.Need = false;
            this.ucDwdh.ReadOnly = false;
            this.ucDwdh.RegexMessage = "单位电话输入无效，请重新输入！\r\n长度在50内！";
            this.ucDwdh.RegexText = "^[\\s\\S]{0,50}$";
            this.ucDwdh.Size = new System.Drawing.Size(240, 21);
            this.ucDwdh.TabIndex = 22;
            this.ucDwdh.Value = "";
            // 
            // ucYhlx
            // 
            this.ucYhlx.AutoValidated = true;
            this.ucYhlx.DataName = "";
            this.ucYhlx.DataSource = null;
            this.ucYhlx.DefaultText = "";
            this.ucYhlx.DisplayMember = "";
            this.ucYhlx.Empty = false;
            this.ucYhlx.Enabled = false;
            this.ucYhlx.IsValid = false;
            this.ucYhlx.LabelText = "用户类型";
            this.ucYhlx.LabelWidth = 54;
            this.ucYhlx.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucYhlx.Location = new System.Drawing.Point(20, 20);
            this.ucYhlx.Name = "ucYhlx";
            this.ucYhlx.Need = true;
            this.ucYhlx.ReadOnly = false;
            this.ucYhlx.RegexMessage = "用户类型输入无效，请重新输入！\r\n长度在50内！";
            this.ucYhlx.RegexText = "^[\\s\\S]{1,50}$";
            this.ucYhlx.SelectedIndex = -1;
            this.ucYhlx.SelectedValue = null;
            this.ucYhlx.Size = new System.Drawing.Size(249, 21);
            this.ucYhlx.TabIndex = 16;
            this.ucYhlx.Value = "";
            this.ucYhlx.ValueMember = "";
            // 
            // ucSfzhm
            // 
            this.ucSfzhm.AutoValidated = true;
            this.ucSfzhm.DataSource = null;
            this.ucSfzhm.DefaultText = "";
            this.ucSfzhm.Empty = false;
            this.ucSfzhm.IsValid = false;
            this.ucSfzhm.LabelText = "身份证号码";
            this.ucSfzhm.LabelWidth = 65;
            this.ucSfzhm.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucSfzhm.Location = new System.Drawing.Point(9, 73);
            this.ucSfzhm.Name = "ucSfzhm";
            this.ucSfzhm.Need = true;
            this.ucSfzhm.ReadOnly = false;
            this.ucSfzhm.RegexMessage = "身份证号码输入无效，请重新输入！\r\n长度在50内！";
            this.ucSfzhm.RegexText = "^(\\d{15}$|^\\d{18}$|^\\d{17}(\\d|X|x))$";
            this.ucSfzhm.Size = new System.Drawing.Size(260, 21);
            this.ucSfzhm.TabIndex = 19;
            this.ucSfzhm.Value = "";
            // 
            // ucDwbh
            // 
            this.ucDwbh.AutoValidated = true;
            this.ucDwbh.DataSource = null;
            this.ucDwbh.DefaultText = "";
            this.ucDwbh.Empty = false;
            this.ucDwbh.Enabled = false;
            this.ucDwbh.IsValid = false;
            this.ucDwbh.LabelText = "单位编号";
            this.ucDwbh.LabelWidth = 54;
            this.ucDwbh.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucDwbh.Location = new System.Drawing.Point(281, 47);
            this.ucDwbh.Name = "ucDwbh";
            this.ucDwbh.Need = true;
            this.ucDwbh.ReadOnly = false;
            this.ucDwbh.RegexMessage = "单位编号输入无效，请重新输入！\r\n长度在50内！";
            this.ucDwbh.RegexText = "^[\\s\\S]{0,50}$";
            this.ucDwbh.Size = new System.Drawing.Size(188, 21);
            this.ucDwbh.TabIndex = 20;
            this.ucDwbh.Value = "";
            // 
            // ucSzdw
            // 
            this.ucSzdw.AutoValidated = true;
            this.ucSzdw.DataName = "";
            this.ucSzdw.DataSource = null;
            this.ucSzdw.DefaultText = "";
            this.ucSzdw.DisplayMember = "";
            this.ucSzdw.Empty = false;
            this.ucSzdw.IsValid = false;
            this.ucSzdw.LabelText = "所在单位";
            this.ucSzdw.LabelWidth = 54;
            this.ucSzdw.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucSzdw.Location = new System.Drawing.Point(20, 47);
            this.ucSzdw.Name = "ucSzdw";
            this.ucSzdw.Need = true;
            this.ucSzdw.ReadOnly = false;
            this.ucSzdw.RegexMessage = "所在单位输入无效，请重新输入！\r\n长度在70内！";
            this.ucSzdw.RegexText = "^[\\s\\S]{1,70}$";
            this.ucSzdw.SelectedIndex = -1;
            this.ucSzdw.SelectedValue = null;
            this.ucSzdw.Size = new System.Drawing.Size(249, 21);
            this.ucSzdw.TabIndex = 21;
            this.ucSzdw.Value = "";
            this.ucSzdw.ValueMember = "";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(465, 79);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(81, 41);
            this.button1.TabIndex = 15;
            this.button1.Text = "初始化密码";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // cbDisabled
            // 
            this.cbDisabled.AutoSize = true;
            this.cbDisabled.Location = new System.Drawing.Point(525, 72);
            this.cbDisabled.Name = "cbDisabled";
            this.cbDisabled.Size = new System.Drawing.Size(72, 16);
            this.cbDisabled.TabIndex = 14;
            this.cbDisabled.Text = "是否禁用";
            this.cbDisabled.UseVisualStyleBackColor = true;
            this.cbDisabled.Visible = false;
            this.cbDisabled.CheckedChanged += new System.EventHandler(this.cbDisabled_CheckedChanged);
            // 
            // ucUserGroups
            // 
            this.ucUserGroups.AllowLinkClick = true;
            this.ucUserGroups.AlwaysLinkClick = false;
            this.ucUserGroups.AutoValidated = true;
            this.ucUserGroups.DataSource = null;
            this.ucUserGroups.DefaultText = "";
            this.ucUserGroups.Empty = false;
            this.ucUserGroups.IsValid = false;
            this.ucUserGroups.LabelText = "所属分组";
            this.ucUserGroups.LabelWidth = 54;
            this.ucUserGroups.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucUserGroups.Location = new System.Drawing.Point(20, 153);
            this.ucUserGroups.Name = "ucUserGroups";
            this.ucUserGroups.Need = false;
            this.ucUserGroups.ReadOnly = false;
            this.ucUserGroups.RegexMessage = "所属分组输入无效，请重新输入！\r\n长度在50内！";
            this.ucUserGroups.RegexText = "^[\\s\\S]{0,500}$";
            this.ucUserGroups.Size = new System.Drawing.Size(558, 21);
            this.ucUserGroups.TabIndex = 13;
            this.ucUserGroups.Value = "";
            this.ucUserGroups.OnLinkClick += new System.EventHandler(this.ucUserGroups_OnLinkClick);
            // 
            // ucUserRoles
            // 
            this.ucUserRoles.AllowLinkClick = true;
            this.ucUserRoles.AlwaysLinkClick = false;
            this.ucUserRoles.AutoValidated = true;
            this.ucUserRoles.DataSource = null;
            this.ucUserRoles.DefaultText = "";
            this.ucUserRoles.Empty = false;
            this.ucUserRoles.IsValid = false;
            this.ucUserRoles.LabelText = "所属角色";
            this.ucUserRoles.LabelWidth = 54;
            this.ucUserRoles.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucUserRoles.Location = new System.Drawing.Point(20, 126);
            this.ucUserRoles.Name = "ucUserRoles";
            this.ucUserRoles.Need = false;
            this.ucUserRoles.ReadOnly = false;
            this.ucUserRoles.RegexMessage = "所属角色输入无效，请重新输入！\r\n长度在50内！";
            this.ucUserRoles.RegexText = "^[\\s\\S]{0,500}$";
            this.ucUserRoles.Size = new System.Drawing.Size(558, 21);
            this.ucUserRoles.TabIndex = 12;
            this.ucUserRoles.Value = "";
            this.ucUserRoles.OnLinkClick += new System.EventHandler(this.ucUserRoles_OnLinkClick);
            // 
            // UCEditUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditUsers";
            this.Size = new System.Drawing.Size(715, 197);
            this.gbClient.ResumeLayout(false);
            this.gbClient.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is only released on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Several of these controls are never shown, but they still carry values between the model
        /// and GetData.
        /// </summary>
        private UCDataItem ucCode;
        private UCDataItem ucName;
        private UCDataItem ucPassword;
        private UCDataItem ucCName;
        private UCDataItem ucComment;
        private UCDataItem ucDisabled;
        private UCDataDateTime ucDisabledDate;

        #region Designer

        private GroupBox gbClient;
        private UCDataLink ucUserRoles;
        private UCDataLink ucUserGroups;
        private CheckBox cbDisabled;
        private Button button1;
        private UCDataComboBox ucYhlx;
        private UCDataItem ucSfzhm;
        private UCDataItem ucDwbh;
        private UCDataComboBox ucSzdw;
        private UCDataItem ucDwdh;
        private Button button2;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor
        public UCEditUsers()
        {
            InitializeComponent();

            // Eighteen is the longest number the ID-card pattern accepts, so typing cannot go past
            // a valid length.
            this.ucSfzhm.Data.MaxLength = 18;

            // Masks the password input; the field is hidden by default, so this matters only if it
            // is shown.
            this.ucPassword.Data.UseSystemPasswordChar = true;
            //绑定监听
            ucCode.TextChanged += new EventHandler(DoTextChanged);
            // Every data-entry control reports text edits to the same DoTextChanged handler from
            // the base class.
            ucName.TextChanged += new EventHandler(DoTextChanged);
            ucPassword.TextChanged += new EventHandler(DoTextChanged);
            ucCName.TextChanged += new EventHandler(DoTextChanged);
            ucComment.TextChanged += new EventHandler(DoTextChanged);
            ucDisabled.TextChanged += new EventHandler(DoTextChanged);
            ucDisabledDate.TextChanged += new EventHandler(DoTextChanged);
            ucSfzhm.TextChanged += new EventHandler(DoTextChanged);
            ucSzdw.TextChanged += new EventHandler(DoTextChanged);
            ucDwbh.TextChanged += new EventHandler(DoTextChanged);
            ucDwdh.TextChanged += new EventHandler(DoTextChanged);
            ucYhlx.TextChanged += new EventHandler(DoTextChanged);

            // The composite combo controls raise selection changes on their inner CBData, so the
            // handlers are attached there.
            this.ucSzdw.CBData.SelectedIndexChanged += new EventHandler(ucSzdw_SelectedIndexChanged);
            this.ucYhlx.CBData.SelectedIndexChanged += new EventHandler(ucYhlx_SelectedIndexChanged);
        }

        #endregion

        #region Properties
        /// <summary>
        /// 直接得到数据模型
        /// </summary>
        public DMNUsers Model
        {
            get
            {
                // Reading Model with pending edits first copies the control values into the Tag
                // model and clears HasChanged. The caller therefore always sees the current input,
                // or null if nothing is in Tag and no edits are pending.
                if (HasChanged)
                    GetData();
                return Tag as DMNUsers;
            }
        }

        #endregion

        #region Methods

        private void ucUserGroups_OnLinkClick(object sender, EventArgs e)
        {
            JALNENIA.Forms.FormMSelGroups fm = new FormMSelGroups(this.ucUserGroups.Text);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                // The dialog returns display names as the key and pipe-separated ids as the value.
                KeyValuePair<string, string> kv = fm.SelectedText("Name", "Id");

                this.ucUserGroups.Text = kv.Key;
                // The display text is updated even when there is no model to hold the group rows.
                if (Model == null)
                    return;
                // The group list is replaced rather than merged, so deselected groups disappear
                // from the model.
                Model.Groups.Clear();

                string[] values = kv.Value.Split(new char[] { '|' });
                string value;
                DMNUserGroup UGroup;
                for (int i = 0; i < values.Length; i++)
                {
                    value = values[i];
                    // Empty segments are skipped, so "g1||g2" or a trailing '|' yields only the
                    // two ids g1 and g2.
                    if (value == "")
                        continue;
                    UGroup = new DMNUserGroup();
                    // Each row is linked to the current primary key; in Add mode PK comes from the
                    // account text set in GetData.
                    UGroup.UserId = PK;
                    UGroup.GroupId = value;
                    // Flagged as loaded so the row is treated as already populated.
                    UGroup.HasLoaded = true;
                    Model.Groups.Add(UGroup);

                }
            }
        }

        private void ucUserRoles_OnLinkClick(object sender, EventArgs e)
        {
            JALNENIA.Forms.FormMSelRoles fm = new FormMSelRoles(this.ucUserRoles.Text);
            if (fm.ShowDialog() == DialogResult.OK)
            {
                KeyValuePair<string, string> kv = fm.SelectedText("Name", "Id");

                this.ucUserRoles.Text = kv.Key;
                if (Model == null)
                    return;
                // Same rebuild as the group handler: the role list is cleared, then refilled from
                // the non-empty ids.
                Model.Roles.Clear();

                string[] values = kv.Value.Split(new char[] { '|' });
                string value;
                DMNUserRole URole;
                for (int i = 0; i < values.Length; i++)
                {
                    value = values[i];
                    if (value == "")
                        continue;
                    URole = new DMNUserRole();
                    URole.UserId = PK;
                    URole.RoleId = value;
                    URole.HasLoaded = true;
                    Model.Roles.Add(URole);

                }
            }
        }

        public override void AddInit()
        {
            // A fresh model is created only when none is bound, so an existing model is reused.
            if (null == Data)
            {
                this.Tag = new DMNUsers();
            }
            
            // Seeds the password field with a fixed placeholder text for a new user.
            this.ucPassword.Text = "LZ_USER_INIT_PASSWORD";
            this.ucSzdw.Clear();
            this.ucDisabled.Text = "否";
            // Password reset makes no sense before the user exists, so its button is off while
            // adding.
            this.button1.Enabled = false;
            this.ucPassword.Enabled = true;
            ucCode.Enabled = true;
            this.ucYhlx.Enabled = true;
           
            // State is set before base.AddInit runs.
            this.State = "0";
            base.AddInit();
        }

        /// <summary>
        /// 绑定数据Id
        /// </summary>
        public void BindData(string Id)
        {
            DMNUsers dmn = null;
            // In primary-key mode the entity is loaded by id. Otherwise the id is stored as a
            // foreign key and dmn stays null, so the overload below marks the control as having no
            // data.
            if (PKBindMode)
            {
                PK = Id;
                dmn = new DMNUsers();
                dmn.Id = PK;
                dmn = CommonSrv.LoadEntity(dmn) as DMNUsers;
            }
            else
                FK = Id;

            BindData(dmn);
        }

        /// <summary>
        /// 绑定数据模型
        /// </summary>
        public void BindData(IDMNNamedBase dmn)
        {
            DMNUsers data = dmn as DMNUsers;
            if (data != null)
            {
                HasData = true;
                // PK is taken from the model itself, which keeps it consistent when this overload
                // is called directly.
                PK = dmn.Id;
                data.HasLoaded = true;
                this.Tag = data;

                this.ucSfzhm.Text = data.UserCardId;
                this.ucDwbh.Text = data.CompanyCode;
                this.ucSzdw.Text = data.Company;
                // An empty stored type is shown as the default type text; GetData maps that text
                // back to an empty string, so the pair round-trips.
                this.ucYhlx.Text = string.IsNullOrEmpty(data.Type) ? "招标办负责人" : data.Type;
                this.ucDwdh.Text = data.MPhone;
                ucCode.Text = data.Code;
                ucName.Text = data.Name;
                ucPassword.Text = data.Password;
                ucCName.Text = data.CName;
                ucComment.Text = data.Comment;
                ucDisabled.Text = data.Disabled;
                // The date is shown at seconds precision; GetData parses this text back, or uses
                // DefaultValue when it is blank.
                ucDisabledDate.Text = data.DisabledDate.ToString("yyyy-MM-dd HH:mm:ss");
                State = data.State;

                //加载用户组
                data.Groups.AddRange(SRVUsers.LoadUserGroup(PK));

                ucUserGroups.Text = SRVUsers.GetGroupNames(PK);

                //加载用户角色
                data.Roles.AddRange(SRVUsers.LoadUserRole(PK));

                ucUserRoles.Text = SRVUsers.GetRoleNames(PK);
                
                // The user type is locked once an existing user is bound.
                this.ucYhlx.Enabled = false;
            }
            else
            {
                HasData = false;
            }
        }

        public IIdentifiedBase GetData()
        {
            if (null == Data)
            {
                this.Tag = new DMNUsers();
            }
            DMNUsers data = this.Data as DMNUsers;


            // For a new user the primary key is the account text, so a key is known before saving.
            if (Action == LZDataAction.Add)
            {
                PK = ucCode.Text;
            }


            data.Id = PK;
            data.Code = ucCode.Text;
            data.Name = ucCName.Text;
            data.Password = ucPassword.Text;
            data.CName = ucCName.Text;
            data.Comment = ucComment.Text;
            data.Disabled = ucDisabled.Text;
            // Blank date text maps to the control's DefaultValue instead of failing to parse.
            data.DisabledDate = ucDisabledDate.Text.Trim() == "" ? ucDisabledDate.DefaultValue : DateTime.Parse(ucDisabledDate.Text);

            data.UserCardId = ucSfzhm.Text;
            data.CompanyCode = ucDwbh.Text;
            data.Company = ucSzdw.Text;
            // Example: selecting the default type stores "", while any other type text is stored
            // as is.
            data.Type = ucYhlx.Text == "招标办负责人" ? "" : ucYhlx.Text;
            data.MPhone = ucDwdh.Text;


            // Marks the model as in sync, so the Model getter will not copy again until the next
            // edit.
            HasChanged = false;

            return data;

        }

        public void Clear()
        {
            ucCode.Clear();
            ucName.Clear();
            ucPassword.Clear();
            ucCName.Clear();
            ucComment.Clear();
            ucDisabled.Clear();
            this.ucDisabledDate.Clear();
            ucDwdh.Clear();
            ucSfzhm.Clear();
            ucUserRoles.Clear();
            ucUserGroups.Clear();
            ucSzdw.Clear();
            ucYhlx.Clear();
            ucDwbh.Clear();
            // Dropping Tag means a later GetData or AddInit creates a new model instead of reusing
            // the old one.
            this.Tag = null;
        }

        /// <summary>
        /// Has an empty body, so it clears nothing.
        /// </summary>
        public void ClearButFK()
        { }

        #endregion

        #region Privates
        /// <summary>
        /// The account field is not toggled here; its enabled state is set by AddInit and the
        /// user-type handler.
        /// </summary>
        protected override void ChangedAction(bool readOnly)
        {
            this.ucName.ReadOnly = readOnly;
            this.ucPassword.ReadOnly = readOnly;
            this.ucCName.ReadOnly = readOnly;
            this.ucComment.ReadOnly = readOnly;
            this.ucDisabled.ReadOnly = readOnly;
            this.ucDisabledDate.ReadOnly = readOnly;
            this.ucUserRoles.ReadOnly = readOnly;
            this.ucUserGroups.ReadOnly = readOnly;
            this.cbDisabled.AutoCheck = !readOnly;
            this.ucSzdw.Enabled = !readOnly;
            this.ucDwdh.ReadOnly = readOnly;
            this.ucSfzhm.ReadOnly = readOnly;
            // The date stays editable only while the disabled checkbox is both checked and
            // editable.
            this.ucDisabledDate.Enabled = cbDisabled.Checked && cbDisabled.AutoCheck;
        }

        public void yhlxEnable(bool isenable)
        {
            this.ucYhlx.Enabled = isenable;
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public virtual void InitData()
        {
            // The unit list gets an extra empty first entry; the unit code is the value member and
            // the unit name is the display text.
            UCGUIHelper.BindComboBoxAddFirstNULL("v_qy_dljg", this.ucSzdw, "qymc", "qybh");
            UCGUIHelper.BindComboBoxValue("用户类型", this.ucYhlx, true);
            // DropDownList stops free typing, so the text always matches a list item.
            this.ucSzdw.CBData.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ucYhlx.CBData.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// 所在单位项目选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucSzdw_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.ucSzdw.SelectedValue == null)
                return;
            // While a data source is still being bound, SelectedValue can be the row object
            // itself, and its ToString yields the type name. In that case the unit number is
            // cleared instead of being set to that text.
            if (this.ucSzdw.SelectedValue.ToString() == "System.Data.DataRowView")
                this.ucDwbh.Text = "";
            else
                this.ucDwbh.Text = this.ucSzdw.SelectedValue.ToString();
        }

        /// <summary>
        /// 用户类型项目选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ucYhlx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a type fills the account field with a number generated from the type's
            // value.
            if (this.ucYhlx.SelectedValue != null)
                this.ucCode.Text = BL.DMN.JZXFBGLBLL.GetYhbh(this.ucYhlx.SelectedValue.ToString());

            // For the default type, the unit and ID-card patterns are loosened so those fields
            // accept free text. The account field stays editable only when adding a user; any
            // other type locks it.
            if (this.ucYhlx.Text == "招标办负责人")
            {
                ucDwbh.RegexText = "^[\\s\\S]{0,70}$";
                this.ucSzdw.RegexText = "^[\\s\\S]{0,70}$";
                ucSfzhm.RegexText = "^[\\s\\S]{0,200}$";
                if (this.Action == JALNENIA.LZDataAction.Add)
                    ucCode.Enabled = true;
            }
            else
                ucCode.Enabled = false;
        }

        /// <summary>
        /// 是否禁用事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDisabled_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the checkbox into the hidden flag field that GetData reads.
            this.ucDisabled.Text = cbDisabled.Checked ? "是" : "否";
            this.ucDisabledDate.Enabled = cbDisabled.Checked && cbDisabled.AutoCheck;
        }

        /// <summary>
        /// 初始化密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Does nothing unless the user confirms.
            if (DialogResult.OK != UCGUIHelper.MessageQuestion("你确定初始化密码吗？", "消息"))
                return;
            try
            {
                int i = JALNENIA.SRV.SRVUsers.ChangePassword(this.ucCode.Text, "123123");
                // A positive count from the service means the password was changed; zero or less
                // is reported as a failure.
                if (i > 0)
                {
                    // The field receives the encrypted form, matching what the service stores.
                    ucPassword.Text = JALNENIA.SRV.SRVUsers.EncryptPwd("123123");
                    UCGUIHelper.MessageToUser("密码初始化成功！您的密码为 123123 请牢记您的密码。");
                }
                else
                    UCGUIHelper.MessageToUser("密码初始化失败！");
            }
            catch (Exception ex)
            {
                UCGUIHelper.MessageToUser("密码初始化失败！" + ex.Message);
            }
        }

        public void isEnabled(bool isEnabled)
        {
            // While adding, the reset button stays off whatever the caller asks.
            if (Action != LZDataAction.Add)
                button1.Enabled = isEnabled;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Single quotes in the account are doubled so the text stays inside the SQL literal;
            // the lookup confirms the user has been saved.
            string sql = string.Format("select code from lz_users where code='{0}'", this.ucCode.Text.Trim().Replace("'", "''"));
            string username = JALNENIA.SRV.CommonSrv.ExecuteScalarStr(sql);
            if (!string.IsNullOrEmpty(username))
            {
                BLBiokey.FormCj cj = new BLBiokey.FormCj();
                cj.UserName = username;
                // The capture dialog's result is not acted on.
                if (cj.ShowDialog() == DialogResult.OK)
                { }

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请选择保存该用户！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
    }
}
