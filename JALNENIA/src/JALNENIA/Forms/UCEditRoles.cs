/*
 * Edit panel for one role. BindData fills the input controls from a DMNRoles model kept in Tag,
 * and GetData writes the controls back into that model. Text edits mark the panel as changed
 * through DoTextChanged, and Model calls GetData first while HasChanged is set, so readers always
 * get the current input. The parent picker fills both parent fields from a role list that leaves
 * out this role. The user picker rebuilds Model.Users as DMNUserRole links carrying this role's
 * Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using JALNENIA.DMN;
using AldaRia;
using AldaRia.Forms;
using AldaRia.Dal;
using Base;
using JALNENIA;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
	/// <summary>
	/// 角色 数据录入用户界面
	/// </summary>
	public class UCEditRoles : UCEditBase, IUCEdit
	{
        #region UI设计器
        /// <summary>
        /// 编码
        /// </summary>
        private AldaRia.Forms.UCDataItem ucCode;
        /// <summary>
        /// 名称
        /// </summary>
        private AldaRia.Forms.UCDataItem ucName;
        /// <summary>
        /// 说明
        /// </summary>
        private AldaRia.Forms.UCDataItem ucComment;
        /// <summary>
        /// 上级Id
        /// </summary>
        private AldaRia.Forms.UCDataItem ucParentId;
        /// <summary>
        /// 上级名称
        /// </summary>
        private AldaRia.Forms.UCDataLink ucParentName;
        private GroupBox gbClient;
        /// <summary>
        /// Shows the names of the chosen users. It is not hooked to DoTextChanged; picking users
        /// writes Model.Users directly instead of going through GetData.
        /// </summary>
        private AldaRia.Forms.UCDataLink ucRoleUsers;
        #endregion

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 构造方法

        public UCEditRoles()
        {
            InitializeComponent();

            // Keeps the model's HasLoaded flag in step with HasData, and DMNRoles.ToArray reads
            // that flag.
            HasDataChanged += new EventHandler(UCEditRoles_HasDataChanged);
            ucCode.TextChanged += new EventHandler(DoTextChanged);
            ucName.TextChanged += new EventHandler(DoTextChanged);
            ucComment.TextChanged += new EventHandler(DoTextChanged);
            ucParentId.TextChanged += new EventHandler(DoTextChanged);
            ucParentName.TextChanged += new EventHandler(DoTextChanged);
        }

        # endregion

        # region UI设计方法
        /// <summary>
        /// 数据状态变化事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">事件参数</param>
        private void UCEditRoles_HasDataChanged(object sender, EventArgs e)
        {
            DMNRoles dmn = Data as DMNRoles;
            if (dmn == null) return;
            dmn.HasLoaded = HasData;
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
            this.ucParentId = new AldaRia.Forms.UCDataItem();
            this.ucParentName = new AldaRia.Forms.UCDataLink();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucRoleUsers = new AldaRia.Forms.UCDataLink();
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
            this.ucCode.Location = new System.Drawing.Point(20, 19);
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
            this.ucName.Location = new System.Drawing.Point(210, 19);
            this.ucName.Name = "ucName";
            this.ucName.Need = true;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{1,50}$";
            this.ucName.Size = new System.Drawing.Size(188, 21);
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
            this.ucComment.Location = new System.Drawing.Point(400, 19);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(178, 21);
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
            this.ucParentId.Location = new System.Drawing.Point(20, 46);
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
            this.ucParentName.Location = new System.Drawing.Point(210, 46);
            this.ucParentName.Name = "ucParentName";
            this.ucParentName.Need = false;
            this.ucParentName.ReadOnly = false;
            this.ucParentName.RegexMessage = "上级名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentName.Size = new System.Drawing.Size(178, 21);
            this.ucParentName.TabIndex = 9;
            this.ucParentName.Value = "";
            this.ucParentName.OnLinkClick += new System.EventHandler(this.ucParentName_OnLinkClick);
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucRoleUsers);
            this.gbClient.Controls.Add(this.ucCode);
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Controls.Add(this.ucParentId);
            this.gbClient.Controls.Add(this.ucParentName);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 101);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "角色";
            // 
            // ucRoleUsers
            // 
            this.ucRoleUsers.AlwaysLinkClick = false;
            this.ucRoleUsers.AutoValidated = true;
            this.ucRoleUsers.DataSource = null;
            this.ucRoleUsers.DefaultText = "";
            this.ucRoleUsers.Empty = false;
            this.ucRoleUsers.LabelText = "角色用户";
            this.ucRoleUsers.LabelWidth = 54;
            this.ucRoleUsers.Location = new System.Drawing.Point(20, 74);
            this.ucRoleUsers.Name = "ucRoleUsers";
            this.ucRoleUsers.Need = false;
            this.ucRoleUsers.ReadOnly = false;
            this.ucRoleUsers.RegexMessage = "角色用户输入无效，请重新输入！\r\n长度在50内！";
            this.ucRoleUsers.RegexText = "^[\\s\\S]{0,500}$";
            this.ucRoleUsers.Size = new System.Drawing.Size(558, 21);
            this.ucRoleUsers.TabIndex = 10;
            this.ucRoleUsers.Value = "";
            this.ucRoleUsers.OnLinkClick += new System.EventHandler(this.ucRoleUsers_OnLinkClick);
            // 
            // UCEditRoles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditRoles";
            this.Size = new System.Drawing.Size(595, 101);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        



        #endregion

        #region 数据

        /// <summary>
        /// 模型
        /// </summary>
        public DMNRoles Model
        {
            get
            {
                // Pushes pending input into the model first. GetData clears HasChanged, so reading
                // Model several times in one handler runs it only once.
                if (HasChanged) GetData();
                return this.Tag as DMNRoles;
            }
        }

        private void ucRoleUsers_OnLinkClick(object sender, EventArgs e)
        {
            // The picker opens with the names currently shown. SelectedText returns the display
            // names as Key and the ids, separated by '|', as Value.
            FormMSelUsers f = new FormMSelUsers(ucRoleUsers.Text);
            if (f.ShowDialog() == DialogResult.OK)
            {
                KeyValuePair<string, string> sel = f.SelectedText("CName", "Id");
                ucRoleUsers.Text = sel.Key;
                if(Model == null) return;
                // The selection replaces the whole membership list rather than adding to it.
                Model.Users.Clear();
                // A new role has no Id yet. GetData gives it one, from CommonSrv.GetID when PK is
                // empty, so the links built below get a real RoleId.
                if (string.IsNullOrEmpty(Model.Id)) GetData();
                string pk = sel.Value;
                // Example: a Value of "u1|u2|" splits into "u1", "u2" and "". The empty piece is
                // skipped, which leaves two links.
                string[] pks = pk.Split('|');
                foreach(string id in pks)
                {
                    if(id == "") continue;
                    DMNUserRole ur = new DMNUserRole();
                    // RoleId comes from the model's Id, and DMNUserRole.Id is rebuilt from RoleId
                    // followed by UserId.
                    ur.RoleId = Model.Id;
                    ur.UserId = id;
                    // Marked as loaded so that DMNRoles.ToArray includes the link whenever the
                    // role itself is loaded.
                    ur.HasLoaded = true;
                    Model.Users.Add(ur);
                }
            }
        }

        private void ucParentName_OnLinkClick(object sender, EventArgs e)
        {
            FormSSelRoles f = new FormSSelRoles();
            // Leaves this role's own PK out of the list, so the picker can't offer a role as its
            // own parent.
            f.AddWhere.Add(new FindEntity("Id", PK, FindEntityAction.NotEqual));
            if (f.ShowDialog() == DialogResult.OK)
            {
                KeyValuePair<string, string> sel = f.SelectedText("Name", "Id");
                ucParentName.Text = sel.Key;
                ucParentId.Text = sel.Value;
            }
        }

        #region ISave 成员
        /// <summary>
		/// 添加初始化
		/// </summary>
		public override void AddInit()
		{
            if (Data == null)
			{
				Tag = new DMNRoles();
			}
			// 上级取自打开本窗口的角色：FK 为上级角色Id
			DMNRoles parent = string.IsNullOrEmpty(FK) ? null : SRVRoles.Load(FK);
			if (parent != null)
			{
				ucParentId.Text = parent.Id;
				ucParentName.Text = parent.Name;
			}
			// New roles start in state "0", the unaudited value named on DMNRoles.State.
			this.State = "0";
			base.AddInit();
		}

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="Id">资源ID</param>
		public void BindData(string Id)
		{
			DMNRoles dmn = null;
			// In PK mode the Id names the role to load. Otherwise the Id is the parent key: dmn
			// stays null, and the call below sets HasData to false.
			if(PKBindMode)
			{
				this.PK = Id;
				dmn = new DMNRoles();
				dmn.Id = PK;
				dmn = CommonSrv.LoadEntity(dmn) as DMNRoles;
			}
			else
			{
				this.FK = Id;
			}
			BindData(dmn);
		}

		/// <summary>
		/// 数据绑定
		/// </summary>
		/// <param name="dmn"></param>
		public void BindData(IDMNNamedBase dmn)
		{
			DMNRoles d = dmn as DMNRoles;
			if (d != null)
			{
                // PK, HasLoaded and Tag are set before the controls are filled, so later GetData
                // calls reuse this model and its Id.
                HasData = true;
				PK = dmn.Id;
                d.HasLoaded = true;
				Tag = d;
				ucCode.Text				=	d.Code;
				ucName.Text				=	d.Name;
				ucComment.Text			=	d.Comment;
				ucParentId.Text			=	d.ParentId;
                // FK follows the stored parent, in line with AddInit, which reads FK as the parent
                // Id.
                FK = d.ParentId;
				ucParentName.Text		=	d.ParentName;
				State					=	d.State;
                // Appends the stored user links to whatever Users already holds, then shows those
                // users' names.
                d.Users.AddRange(SRVRoles.LoadUserRole(PK));
                ucRoleUsers.Text = SRVRoles.GetUserNames(PK);
			}
			else
			{
				HasData = false;
			}
		}

		public IIdentifiedBase GetData()
		{
            if (Data == null)
            {
                Tag = new DMNRoles();
            }
            DMNRoles dmn = Data as DMNRoles;   
            // An existing PK is kept. When there is none, a fresh Id is drawn on each call.
            dmn.Id						=	string.IsNullOrEmpty(PK) ? CommonSrv.GetID() : PK;
			dmn.Code					=	ucCode.Text;
			dmn.Name					=	ucName.Text;
			dmn.Comment					=	ucComment.Text;
            // A parent Id that is blank or only whitespace is saved as null, not as an empty
            // string.
            if (ucParentId.Text.Trim() == "") dmn.ParentId = null;
            else dmn.ParentId = ucParentId.Text;
			dmn.ParentName				=	ucParentName.Text;
            // With HasChanged cleared, Model won't call GetData again until the next edit.
            HasChanged					=	false;
            return dmn;
		}

		/// <summary>
		/// 清除所有数据
		/// </summary>
		public void Clear()
		{
			ucCode.Clear();
			ucName.Clear();
			ucComment.Clear();
			ucParentId.Clear();
			ucParentName.Clear();
			ucRoleUsers.Clear();
			// 清空后新增的角色取新的模型和主键
			Tag = null;
			PK = "";
		}

		/// <summary>
		/// 清除数据
		/// </summary>
		public void ClearButFK()
		{
			// Keeps the parent fields, Tag and PK, so only the role's own texts are reset.
			ucCode.Clear();
			ucName.Clear();
			ucComment.Clear();
		}

		#endregion



		protected override void ChangedAction(bool readOnly)
		{
			// Every input follows the read-only switch, the user picker included.
			ucCode.ReadOnly = readOnly;
			ucName.ReadOnly = readOnly;
			ucComment.ReadOnly = readOnly;
			ucParentId.ReadOnly = readOnly;
			ucParentName.ReadOnly = readOnly;
            ucRoleUsers.ReadOnly = readOnly;
		}

		public virtual void InitData()
		{
		}

        #endregion
    }
}
