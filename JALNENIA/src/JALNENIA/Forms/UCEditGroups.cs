/*
 * Edit panel for one DMNGroups record. BindData loads the record, using CommonSrv.LoadEntity when
 * PKBindMode is on, keeps it in Tag and fills the controls and member list. GetData copies the
 * controls back into that object and clears HasChanged, and the Model getter calls GetData first
 * while edits are pending. Members are picked with FormMSelUsers and written straight into
 * Model.Users; the parent is picked with FormSSelGroups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JALNENIA;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia;

using AldaRia.Forms;
using Base;
using JALNENIA.Forms;


namespace JALNENIA.Forms
{
    public class UCEditGroups : UCEditBase, IUCEdit
    {
        private UCDataItem ucCode;
        private UCDataItem ucName;
        private UCDataItem ucComment;
        private UCDataItem ucParentId;
        private UCDataLink ucParentName;
        private GroupBox gbClient;
        private UCDataLink ucGroupUsers;
        private System.ComponentModel.IContainer components = null;

        public UCEditGroups()
        {

            InitializeComponent();

            // Text edits mark the panel changed so Model re-reads the controls. ucGroupUsers is
            // not hooked; its link handler writes Model.Users directly.
            ucCode.TextChanged += new EventHandler(DoTextChanged);
            ucName.TextChanged += new EventHandler(DoTextChanged);
            ucComment.TextChanged += new EventHandler(DoTextChanged);
            ucParentId.TextChanged += new EventHandler(DoTextChanged);
            ucParentName.TextChanged += new EventHandler(DoTextChanged);
        }

        #region 组件设计器生成的代码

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

        /// <summary>
        /// Code and Name require 1 to 50 characters of any kind; Comment allows up to 200, the
        /// parent fields 50 and the member list 500.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucCode = new AldaRia.Forms.UCDataItem();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.ucParentId = new AldaRia.Forms.UCDataItem();
            this.ucParentName = new AldaRia.Forms.UCDataLink();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucGroupUsers = new AldaRia.Forms.UCDataLink();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucCode
            // 
            this.ucCode.AutoValidated = true;
            this.ucCode.DataSource = null;
            this.ucCode.DefaultText = "";
            this.ucCode.Empty = false;
            this.ucCode.LabelText = "编码";
            this.ucCode.LabelWidth = 30;
            this.ucCode.Location = new System.Drawing.Point(20, 20);
            this.ucCode.Name = "ucCode";
            this.ucCode.Need = true;
            this.ucCode.ReadOnly = false;
            this.ucCode.RegexMessage = "编码输入无效，请重新输入！\r\n长度在50内！";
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
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.Location = new System.Drawing.Point(220, 20);
            this.ucName.Name = "ucName";
            this.ucName.Need = true;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{1,50}$";
            this.ucName.Size = new System.Drawing.Size(239, 21);
            this.ucName.TabIndex = 2;
            this.ucName.Value = "";
            // 
            // ucComment
            // 
            this.ucComment.AutoValidated = true;
            this.ucComment.DataSource = null;
            this.ucComment.DefaultText = "";
            this.ucComment.Empty = false;
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 30;
            this.ucComment.Location = new System.Drawing.Point(220, 52);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(358, 21);
            this.ucComment.TabIndex = 3;
            this.ucComment.Value = "";
            // 
            // ucParentId
            // 
            this.ucParentId.AutoValidated = true;
            this.ucParentId.DataSource = null;
            this.ucParentId.DefaultText = "";
            this.ucParentId.Empty = false;
            this.ucParentId.LabelText = "上级Id";
            this.ucParentId.LabelWidth = 42;
            this.ucParentId.Location = new System.Drawing.Point(20, 50);
            this.ucParentId.Name = "ucParentId";
            this.ucParentId.Need = false;
            this.ucParentId.ReadOnly = false;
            this.ucParentId.RegexMessage = "上级Id输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentId.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentId.Size = new System.Drawing.Size(178, 21);
            this.ucParentId.TabIndex = 8;
            this.ucParentId.Value = "";
            // 
            // ucParentName
            // 
            this.ucParentName.AlwaysLinkClick = false;
            this.ucParentName.AutoValidated = true;
            this.ucParentName.DataSource = null;
            this.ucParentName.DefaultText = "";
            this.ucParentName.Empty = false;
            this.ucParentName.LabelText = "上级名称";
            this.ucParentName.LabelWidth = 54;
            this.ucParentName.Location = new System.Drawing.Point(20, 50);
            this.ucParentName.Name = "ucParentName";
            this.ucParentName.Need = false;
            this.ucParentName.ReadOnly = false;
            this.ucParentName.RegexMessage = "上级名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentName.Size = new System.Drawing.Size(178, 21);
            this.ucParentName.TabIndex = 9;
            this.ucParentName.Value = "";
            this.ucParentName.Visible = false;
            this.ucParentName.OnLinkClick += new System.EventHandler(this.ucParentName_OnLinkClick);
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucGroupUsers);
            this.gbClient.Controls.Add(this.ucCode);
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Controls.Add(this.ucParentName);
            this.gbClient.Controls.Add(this.ucParentId);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 111);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "分组";
            // 
            // ucGroupUsers
            // 
            this.ucGroupUsers.AlwaysLinkClick = false;
            this.ucGroupUsers.AutoValidated = true;
            this.ucGroupUsers.DataSource = null;
            this.ucGroupUsers.DefaultText = "";
            this.ucGroupUsers.Empty = false;
            this.ucGroupUsers.LabelText = "组中用户";
            this.ucGroupUsers.LabelWidth = 54;
            this.ucGroupUsers.Location = new System.Drawing.Point(20, 79);
            this.ucGroupUsers.Name = "ucGroupUsers";
            this.ucGroupUsers.Need = false;
            this.ucGroupUsers.ReadOnly = false;
            this.ucGroupUsers.RegexMessage = "组中用户输入无效，请重新输入！\r\n长度在50内！";
            this.ucGroupUsers.RegexText = "^[\\s\\S]{0,500}$";
            this.ucGroupUsers.Size = new System.Drawing.Size(558, 21);
            this.ucGroupUsers.TabIndex = 14;
            this.ucGroupUsers.Value = "";
            this.ucGroupUsers.OnLinkClick += new System.EventHandler(this.ucGroupUsers_OnLinkClick);
            // 
            // UCEditGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditGroups";
            this.Size = new System.Drawing.Size(595, 111);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Returns null when Tag holds no DMNGroups; otherwise it first refreshes the record from
        /// the controls if HasChanged is set.
        /// </summary>
        public DMNGroups Model
        {
            get
            {
                if (HasChanged)
                    GetData();
                return Tag as DMNGroups;
            }
        }
        private void ucGroupUsers_OnLinkClick(object sender, EventArgs e)
        {
            FormMSelUsers form = new FormMSelUsers(ucGroupUsers.Text);
            if (form.ShowDialog() == DialogResult.OK)
            {
                KeyValuePair<string, string> selectedUser = form.SelectedText("CName", "Id");
                // The names go to the control even when no model is bound; only the member list
                // needs Model.
                ucGroupUsers.Text = selectedUser.Key;
                if (this.Model == null) return;
                // The pick replaces the previous member list rather than adding to it.
                Model.Users.Clear();
                // Ids come back joined by '|'. For "u1|u2|" the split gives "u1", "u2" and "", and
                // the empty piece is skipped, giving two DMNUserGroup rows.
                string[] UserIds = selectedUser.Value.Split('|');
                string Id;
                DMNUserGroup UserGroup;
                foreach (string strUserId in UserIds)
                {
                    Id = strUserId;
                    if (Id == "")
                    { }
                    else
                    {
                        UserGroup = new DMNUserGroup();
                        // Links each member to this panel's PK, which GetData also uses as the
                        // group Id when it is set.
                        UserGroup.GroupId = this.PK;
                        UserGroup.UserId = Id;
                        UserGroup.HasLoaded = true;
                        this.Model.Users.Add(UserGroup);
                    }
                }
            }
        }
        private void ucParentName_OnLinkClick(object sender, EventArgs e)
        {
            // 父节点点击事件

            FormSSelGroups form = new FormSSelGroups();
            // Excludes the group being edited so it cannot be chosen as its own parent.
            form.AddWhere.Add(new FindEntity("Id", this.PK, FindEntityAction.Not));
            if (form.ShowDialog() == DialogResult.OK)
            {
                KeyValuePair<string, string> selectedUser = form.SelectedText("Name", "Id");
                ucParentName.Text = selectedUser.Key;
                ucParentId.Text = selectedUser.Value;
            }
        }

        /// <summary>
        /// 以便在未绑定数据时页面可以录入
        /// </summary>
        public override void AddInit()
        {
            if (Data == null)
            {
                this.Tag = new DMNGroups();
            }
            this.State = "0";
            base.AddInit();
        }
        public void BindData(string Id)
        {
            DMNGroups result = null;
            // In PK mode the id names the group to load. Otherwise it is kept as FK and result
            // stays null, so the second overload sets HasData to false.
            if (PKBindMode)
            {
                this.PK = Id;

                result = new DMNGroups();
                result.Id = PK;

                result = CommonSrv.LoadEntity(result) as DMNGroups;
            }
            else
            {
                this.FK = Id;
            }

            this.BindData(result);
        }
        public void BindData(IDMNNamedBase dmn)
        {
            DMNGroups Groups = dmn as DMNGroups;
            if (Groups != null)
            {
                this.HasData = true;
                this.PK = dmn.Id;
                Groups.HasLoaded = true;
                this.Tag = Groups;
                this.State = Groups.State;

                ucCode.Text = Groups.Code;
                ucName.Text = Groups.Name;
                ucComment.Text = Groups.Comment;
                ucParentId.Text = Groups.ParentId;
                this.FK = Groups.ParentId;
                ucParentName.Text = Groups.ParentName;

                // Members found for PK are added to the record's Users, and their names are shown
                // in ucGroupUsers.
                Groups.Users.AddRange(SRVGroups.LoadUserGroup(PK));
                ucGroupUsers.Text = SRVGroups.GetUserNames(PK);
            }
            else
            {
                this.HasData = false;
            }
        }
        public IIdentifiedBase GetData()
        {
            if (Data == null)
            {
                this.Tag = new DMNGroups();
            }

            DMNGroups Groups = Data as DMNGroups;
            // A record without a PK receives a fresh id from CommonSrv.GetID; PK itself is not
            // updated here.
            Groups.Id = String.IsNullOrEmpty(this.PK) ? CommonSrv.GetID() : this.PK;
            Groups.Code = ucCode.Text;
            Groups.Name = ucName.Text;
            Groups.Comment = ucComment.Text;
            // Blank or whitespace-only input such as "  " is stored as null rather than as an
            // empty string.
            if (ucParentId.Text.Trim() == "")
                Groups.ParentId = null;
            else
                Groups.ParentId = ucParentId.Text;
            Groups.ParentName = ucParentName.Text;

            // Resetting the flag stops Model from re-reading the controls until the next text
            // edit.
            this.HasChanged = false;
            return Groups;
        }
        public void Clear()
        {
            ucCode.Clear();
            ucName.Clear();
            ucComment.Clear();
            ucParentId.Clear();
            ucParentName.Clear();
            ucGroupUsers.Clear();
            this.Tag = null;
        }

        /// <summary>
        /// Clears only code, name and comment; the parent fields, member list and Tag stay as they
        /// were.
        /// </summary>
        public void ClearButFK()
        {
            ucCode.Clear();
            ucName.Clear();
            ucComment.Clear();
        }

        protected override void ChangedAction(bool readOnly)
        {
            ucCode.ReadOnly = readOnly;
            ucName.ReadOnly = readOnly;
            ucComment.ReadOnly = readOnly;
            ucParentId.ReadOnly = readOnly;
            ucParentName.ReadOnly = readOnly;
            ucGroupUsers.ReadOnly = readOnly;
        }

        public virtual void InitData()
        {

        }
    }
}
