/*
 * A WinForms control for editing one user record: it shows the record in labelled fields, rebuilds
 * it from them for saving, and produces role links to store alongside it. InitData fills the two
 * combo boxes, then AddInit (new record) or BindData (existing record) fills the fields. GetData
 * and GetList turn the fields back into a DMNUser followed by DMNUser_Role rows, and GetSqlList
 * adds a delete of the user's old role links. Two values travel as pipe-delimited strings: the
 * region list in ucSzdq, kept in step with checkboxes built from a dictionary, and the role ids in
 * ucUserRole.Tag. ChangedAction switches every field between editable and read-only.
 */
using System;
using MelreNo.Forms.Common;
using Base.Forms;
using EvnoLix.Common;
using EvnoLix.Common.SRV;
using EvnoLix.Common.DMN;
using System.Collections.Generic;

namespace EvnoLix.Forms.Controls
{
	/// <summary>
	/// The explicit interface members at the end of the class only forward to the matching members
	/// of UCAjEditBase.
	/// </summary>
	public class UCEditUser : UCAjEditBase,IAJUCEdit,IAJUCEditList,IAJUCEditBase
	{
		public UCEditUser()
		{
			InitializeComponent();
			// Clicks on the role field's link are routed to a static handler on FormSelectRole.
			ucUserRole.OnLinkClick += new EventHandler(EvnoLix.Forms.UI.FormSelectRole.DoOnLinkClick);
			// If the region dictionary cannot be loaded, no checkboxes are created and no handlers
			// are attached. The region list then keeps whatever text it already has.
			System.Data.DataTable dt = EvnoLix.Common.ConfigHelper.LoadDictionary("所在地区");
			if( dt == null)
				return;
			// BindCheckBox places one checkbox per dictionary row inside gbSzdq, captioned from
			// the "name" column, which is why the loop below finds them among gbSzdq.Controls.
			UCGUIHelper.BindCheckBox(gbSzdq, dt, 10, 20, 80, 25, 500, "name");
			foreach (System.Windows.Forms.Control c in gbSzdq.Controls)
			{
				System.Windows.Forms.CheckBox cb = c as System.Windows.Forms.CheckBox;
				if( cb == null)
					continue;
				cb.CheckedChanged +=new EventHandler(cb_CheckedChanged);
			}
		}

		/// <summary>
		/// Also raised when BindSzdq sets Checked, so binding a record passes through here too; a
		/// tick for a name already in the list is skipped by the lookup.
		/// </summary>
		private void cb_CheckedChanged(object sender, EventArgs e)
		{
			System.Windows.Forms.CheckBox cb = sender as System.Windows.Forms.CheckBox;
			if( cb == null)
				return;
			if( cb.Checked)
			{
				if( ucSzdq.Text.IndexOf("|" + cb.Text+"|") == -1 )
					ucSzdq.Text += cb.Text + "|";
			}
			else
			{
				// The region text is a pipe-delimited list with a leading and trailing pipe, e.g.
				// "|A|B|". Appending "C|" relies on the text already ending in a pipe, giving
				// "|A|B|C|". The "|name|" lookup keeps a name from being added twice.
				ucSzdq.Text = ucSzdq.Text.Replace(cb.Text + "|", "");
			}
		}

        #region 自动生成的代码，请勿修改 - Designer
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// ucUser_pwd, ucCreate_date, ucLast_login and ucUser_level are created hidden but are
		/// still read by GetData, so they must keep parseable text. ucYhjb sits at the same
		/// position as the hidden ucUser_level and is the level field the user actually sees.
		/// </summary>
		private void InitializeComponent()
		{
			this.ucUser_name = new MelreNo.Forms.Common.UCDataItem();
			this.ucUser_pwd = new MelreNo.Forms.Common.UCDataItem();
			this.ucGroup_id = new MelreNo.Forms.Common.UCDataComboBox();
			this.ucCreate_date = new MelreNo.Forms.Common.UCDataDateTime();
			this.ucLast_login = new MelreNo.Forms.Common.UCDataDateTime();
			this.ucCn_name = new MelreNo.Forms.Common.UCDataItem();
			this.ucSzdq = new MelreNo.Forms.Common.UCDataItem();
			this.ucUser_level = new MelreNo.Forms.Common.UCDataItem();
			this.gbClient = new System.Windows.Forms.GroupBox();
			this.gbSzdq = new System.Windows.Forms.GroupBox();
			this.ucYhjb = new MelreNo.Forms.Common.UCDataComboBox();
			this.ucUserRole = new MelreNo.Forms.Common.UCDataItemLink();
			this.gbClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// ucUser_name
			// 
			this.ucUser_name.AutoValidated = true;
			this.ucUser_name.DataSource = null;
			this.ucUser_name.DefaultText = "";
			this.ucUser_name.Empty = false;
			this.ucUser_name.LabelHeight = 15;
			this.ucUser_name.LabelLeft = 0;
			this.ucUser_name.LabelText = "用户名称";
			this.ucUser_name.LabelWidth = 54;
			this.ucUser_name.Location = new System.Drawing.Point(20, 23);
			this.ucUser_name.Multiline = false;
			this.ucUser_name.Name = "ucUser_name";
			this.ucUser_name.Need = false;
			this.ucUser_name.ReadOnly = false;
			this.ucUser_name.RegexMessage = "用户名称输入无效，请重新输入！\r\n长度在50内！";
			this.ucUser_name.RegexText = "^[\\s\\S]{0,50}$";
			this.ucUser_name.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucUser_name.Size = new System.Drawing.Size(178, 21);
			this.ucUser_name.TabIndex = 1;
			this.ucUser_name.Value = "";
			// 
			// ucUser_pwd
			// 
			this.ucUser_pwd.AutoValidated = true;
			this.ucUser_pwd.DataSource = null;
			this.ucUser_pwd.DefaultText = "";
			this.ucUser_pwd.Empty = false;
			this.ucUser_pwd.LabelHeight = 15;
			this.ucUser_pwd.LabelLeft = 0;
			this.ucUser_pwd.LabelText = "用户密码";
			this.ucUser_pwd.LabelWidth = 54;
			this.ucUser_pwd.Location = new System.Drawing.Point(400, 79);
			this.ucUser_pwd.Multiline = false;
			this.ucUser_pwd.Name = "ucUser_pwd";
			this.ucUser_pwd.Need = true;
			this.ucUser_pwd.ReadOnly = false;
			this.ucUser_pwd.RegexMessage = "用户密码输入无效，请重新输入！\r\n长度在50内！";
			this.ucUser_pwd.RegexText = "^[\\s\\S]{1,50}$";
			this.ucUser_pwd.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucUser_pwd.Size = new System.Drawing.Size(188, 21);
			this.ucUser_pwd.TabIndex = 2;
			this.ucUser_pwd.Value = "";
			this.ucUser_pwd.Visible = false;
			// 
			// ucGroup_id
			// 
			this.ucGroup_id.AutoValidated = true;
			this.ucGroup_id.DataName = "";
			this.ucGroup_id.DataSource = null;
			this.ucGroup_id.DefaultText = "";
			this.ucGroup_id.DisplayMember = "";
			this.ucGroup_id.Empty = false;
			this.ucGroup_id.LabelHeight = 15;
			this.ucGroup_id.LabelLeft = 0;
			this.ucGroup_id.LabelText = "分组编号";
			this.ucGroup_id.LabelWidth = 54;
			this.ucGroup_id.Location = new System.Drawing.Point(20, 79);
			this.ucGroup_id.Multiline = false;
			this.ucGroup_id.Name = "ucGroup_id";
			this.ucGroup_id.Need = true;
			this.ucGroup_id.ReadOnly = false;
			this.ucGroup_id.RegexMessage = "分组编号输入无效，请重新输入！\r\n长度在40内！";
			this.ucGroup_id.RegexText = "^[\\s\\S]{1,40}$";
			this.ucGroup_id.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucGroup_id.SelectedIndex = -1;
			this.ucGroup_id.Size = new System.Drawing.Size(188, 21);
			this.ucGroup_id.TabIndex = 3;
			this.ucGroup_id.Value = "";
			this.ucGroup_id.ValueMember = "";
			// 
			// ucCreate_date
			// 
			this.ucCreate_date.AutoValidated = true;
			this.ucCreate_date.DataSource = null;
			this.ucCreate_date.DefaultMode = MelreNo.Forms.Common.DateTimeDefaultMode.Custom;
			this.ucCreate_date.DefaultText = "";
			this.ucCreate_date.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ucCreate_date.Empty = false;
			this.ucCreate_date.Format = System.Windows.Forms.DateTimePickerFormat.Long;
			this.ucCreate_date.LabelHeight = 15;
			this.ucCreate_date.LabelLeft = 0;
			this.ucCreate_date.LabelText = "创建日期";
			this.ucCreate_date.LabelWidth = 54;
			this.ucCreate_date.Location = new System.Drawing.Point(20, 233);
			this.ucCreate_date.Multiline = false;
			this.ucCreate_date.Name = "ucCreate_date";
			this.ucCreate_date.Need = false;
			this.ucCreate_date.ReadOnly = false;
			this.ucCreate_date.RegexMessage = "创建日期输入无效，请重新输入！";
			this.ucCreate_date.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1, 2}:\\d{1, 2}:\\d{1, 2})$";
			this.ucCreate_date.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucCreate_date.Size = new System.Drawing.Size(178, 21);
			this.ucCreate_date.TabIndex = 4;
			this.ucCreate_date.Value = "";
			this.ucCreate_date.Visible = false;
			// 
			// ucLast_login
			// 
			this.ucLast_login.AutoValidated = true;
			this.ucLast_login.DataSource = null;
			this.ucLast_login.DefaultMode = MelreNo.Forms.Common.DateTimeDefaultMode.Today;
			this.ucLast_login.DefaultText = "";
			this.ucLast_login.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
			this.ucLast_login.Empty = false;
			this.ucLast_login.Format = System.Windows.Forms.DateTimePickerFormat.Long;
			this.ucLast_login.LabelHeight = 15;
			this.ucLast_login.LabelLeft = 0;
			this.ucLast_login.LabelText = "最后登录";
			this.ucLast_login.LabelWidth = 54;
			this.ucLast_login.Location = new System.Drawing.Point(216, 236);
			this.ucLast_login.Multiline = false;
			this.ucLast_login.Name = "ucLast_login";
			this.ucLast_login.Need = true;
			this.ucLast_login.ReadOnly = false;
			this.ucLast_login.RegexMessage = "最后登录输入无效，请重新输入！";
			this.ucLast_login.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1, 2}:\\d{1, 2}:\\d{1, 2})$";
			this.ucLast_login.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucLast_login.Size = new System.Drawing.Size(188, 21);
			this.ucLast_login.TabIndex = 5;
			this.ucLast_login.Value = "";
			this.ucLast_login.Visible = false;
			// 
			// ucCn_name
			// 
			this.ucCn_name.AutoValidated = true;
			this.ucCn_name.DataSource = null;
			this.ucCn_name.DefaultText = "";
			this.ucCn_name.Empty = false;
			this.ucCn_name.LabelHeight = 15;
			this.ucCn_name.LabelLeft = 0;
			this.ucCn_name.LabelText = "中文名称";
			this.ucCn_name.LabelWidth = 54;
			this.ucCn_name.Location = new System.Drawing.Point(210, 23);
			this.ucCn_name.Multiline = false;
			this.ucCn_name.Name = "ucCn_name";
			this.ucCn_name.Need = false;
			this.ucCn_name.ReadOnly = false;
			this.ucCn_name.RegexMessage = "中文名称输入无效，请重新输入！\r\n长度在50内！";
			this.ucCn_name.RegexText = "^[\\s\\S]{0,50}$";
			this.ucCn_name.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucCn_name.Size = new System.Drawing.Size(178, 21);
			this.ucCn_name.TabIndex = 6;
			this.ucCn_name.Value = "";
			// 
			// ucSzdq
			// 
			this.ucSzdq.AutoValidated = true;
			this.ucSzdq.DataSource = null;
			this.ucSzdq.DefaultText = "";
			this.ucSzdq.Empty = false;
			this.ucSzdq.LabelHeight = 15;
			this.ucSzdq.LabelLeft = 0;
			this.ucSzdq.LabelText = "所在地区";
			this.ucSzdq.LabelWidth = 54;
			this.ucSzdq.Location = new System.Drawing.Point(210, 79);
			this.ucSzdq.Multiline = false;
			this.ucSzdq.Name = "ucSzdq";
			this.ucSzdq.Need = false;
			this.ucSzdq.ReadOnly = false;
			this.ucSzdq.RegexMessage = "所在地区输入无效，请重新输入！\r\n长度在50内！";
			this.ucSzdq.RegexText = "^[\\s\\S]{0,50}$";
			this.ucSzdq.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucSzdq.Size = new System.Drawing.Size(368, 21);
			this.ucSzdq.TabIndex = 7;
			this.ucSzdq.Value = "";
			// 
			// ucUser_level
			// 
			this.ucUser_level.AutoValidated = true;
			this.ucUser_level.DataSource = null;
			this.ucUser_level.DefaultText = "";
			this.ucUser_level.Empty = false;
			this.ucUser_level.LabelHeight = 15;
			this.ucUser_level.LabelLeft = 0;
			this.ucUser_level.LabelText = "用户级别";
			this.ucUser_level.LabelWidth = 54;
			this.ucUser_level.Location = new System.Drawing.Point(400, 20);
			this.ucUser_level.Multiline = false;
			this.ucUser_level.Name = "ucUser_level";
			this.ucUser_level.Need = false;
			this.ucUser_level.ReadOnly = false;
			this.ucUser_level.RegexMessage = "用户级别输入无效，必须为数字,请重新输入！";
			this.ucUser_level.RegexText = "^\\d+$";
			this.ucUser_level.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucUser_level.Size = new System.Drawing.Size(178, 21);
			this.ucUser_level.TabIndex = 8;
			this.ucUser_level.Value = "";
			this.ucUser_level.Visible = false;
			// 
			// gbClient
			// 
			this.gbClient.Controls.Add(this.gbSzdq);
			this.gbClient.Controls.Add(this.ucYhjb);
			this.gbClient.Controls.Add(this.ucUserRole);
			this.gbClient.Controls.Add(this.ucUser_name);
			this.gbClient.Controls.Add(this.ucUser_pwd);
			this.gbClient.Controls.Add(this.ucGroup_id);
			this.gbClient.Controls.Add(this.ucCreate_date);
			this.gbClient.Controls.Add(this.ucLast_login);
			this.gbClient.Controls.Add(this.ucCn_name);
			this.gbClient.Controls.Add(this.ucSzdq);
			this.gbClient.Controls.Add(this.ucUser_level);
			this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbClient.Location = new System.Drawing.Point(0, 0);
			this.gbClient.Name = "gbClient";
			this.gbClient.Size = new System.Drawing.Size(595, 214);
			this.gbClient.TabIndex = 9;
			this.gbClient.TabStop = false;
			this.gbClient.Text = "用户";
			// 
			// gbSzdq
			// 
			this.gbSzdq.Location = new System.Drawing.Point(20, 106);
			this.gbSzdq.Name = "gbSzdq";
			this.gbSzdq.Size = new System.Drawing.Size(558, 102);
			this.gbSzdq.TabIndex = 11;
			this.gbSzdq.TabStop = false;
			this.gbSzdq.Text = "所在地区";
			// 
			// ucYhjb
			// 
			this.ucYhjb.AutoValidated = true;
			this.ucYhjb.DataName = "";
			this.ucYhjb.DataSource = null;
			this.ucYhjb.DefaultText = "";
			this.ucYhjb.DisplayMember = "";
			this.ucYhjb.Empty = false;
			this.ucYhjb.LabelHeight = 15;
			this.ucYhjb.LabelLeft = 0;
			this.ucYhjb.LabelText = "用户级别";
			this.ucYhjb.LabelWidth = 54;
			this.ucYhjb.Location = new System.Drawing.Point(400, 20);
			this.ucYhjb.Multiline = false;
			this.ucYhjb.Name = "ucYhjb";
			this.ucYhjb.Need = true;
			this.ucYhjb.ReadOnly = false;
			this.ucYhjb.RegexMessage = "用户级别输入无效，请重新输入！\r\n长度在40内！";
			this.ucYhjb.RegexText = "^[\\s\\S]{1,40}$";
			this.ucYhjb.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucYhjb.SelectedIndex = -1;
			this.ucYhjb.Size = new System.Drawing.Size(188, 21);
			this.ucYhjb.TabIndex = 10;
			this.ucYhjb.Value = "";
			this.ucYhjb.ValueMember = "";
			// 
			// ucUserRole
			// 
			this.ucUserRole.AlwaysLinkClick = true;
			this.ucUserRole.AutoValidated = false;
			this.ucUserRole.DataSource = null;
			this.ucUserRole.DefaultText = "";
			this.ucUserRole.Empty = false;
			this.ucUserRole.LabelHeight = 15;
			this.ucUserRole.LabelLeft = 0;
			this.ucUserRole.LabelText = "用户角色";
			this.ucUserRole.LabelWidth = 54;
			this.ucUserRole.Location = new System.Drawing.Point(20, 50);
			this.ucUserRole.Multiline = false;
			this.ucUserRole.Name = "ucUserRole";
			this.ucUserRole.Need = false;
			this.ucUserRole.ReadOnly = true;
			this.ucUserRole.RegexMessage = "用户角色输入无效，请重新输入！\r\n长度在50内！";
			this.ucUserRole.RegexText = "^[\\s\\S]{0,50}$";
			this.ucUserRole.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.ucUserRole.Size = new System.Drawing.Size(558, 21);
			this.ucUserRole.TabIndex = 9;
			this.ucUserRole.Value = "";
			// 
			// UCEditUser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbClient);
			this.Name = "UCEditUser";
			this.Size = new System.Drawing.Size(595, 214);
			this.gbClient.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private MelreNo.Forms.Common.UCDataItem ucUser_name;
		private MelreNo.Forms.Common.UCDataItem ucUser_pwd;
		private MelreNo.Forms.Common.UCDataComboBox ucGroup_id;
		private MelreNo.Forms.Common.UCDataDateTime ucCreate_date;
		private MelreNo.Forms.Common.UCDataDateTime ucLast_login;
		private MelreNo.Forms.Common.UCDataItem ucCn_name;
		/// <summary>
		/// Holds the region list as "|A|B|" text, which is written only by the checkbox handler and
		/// by binding.
		/// </summary>
		private MelreNo.Forms.Common.UCDataItem ucSzdq;
		/// <summary>
		/// Hidden level field; GetData fills it from ucYhjb and then parses it as an integer.
		/// </summary>
		private MelreNo.Forms.Common.UCDataItem ucUser_level;
		private System.Windows.Forms.GroupBox gbClient;
		/// <summary>
		/// Text shows the role names, and Tag carries the matching "id|id|" string that GetList
		/// splits.
		/// </summary>
		private MelreNo.Forms.Common.UCDataItemLink ucUserRole;
		private MelreNo.Forms.Common.UCDataComboBox ucYhjb;
		/// <summary>
		/// Container for the region checkboxes created in the constructor; ChangedAction enables or
		/// disables it as a whole.
		/// </summary>
		private System.Windows.Forms.GroupBox gbSzdq;
        #endregion

		/// <summary>
		/// Prepares a blank record. The hidden fields get values that GetData can parse
		/// ("1900-01-01" for the date, "0" for the level), and the region list starts as "|" so the
		/// first ticked box produces "|A|".
		/// </summary>
		public override void AddInit()
		{
			PK = CommonSrv.GetID();
			base.AddInit();
			ucUser_pwd.Text = "INITIAL_PASSWORD_PLACEHOLDER";
			ucLast_login.Text = "1900-01-01";
			ucUser_level.Text = "0";
			ucSzdq.Text = "|";
			// An empty Tag makes GetList produce no role rows for the new user.
			ucUserRole.Tag = "";
		}

		/// <summary>
		/// PKBindMode decides what Id means. In key mode it is the user's own key, and the record
		/// is loaded from storage. Otherwise it is kept as the foreign key and nothing is loaded.
		/// </summary>
		public void BindData(string Id)
		{
			DMNUser dmn = null;
			if (PKBindMode)
			{
				PK = Id;
				dmn = new DMNUser();
				dmn.Id = PK;
				// The "as" cast leaves dmn null if LoadEntity returns anything other than a
				// DMNUser, and the overload below then sets HasData to false.
				dmn = CommonSrv.LoadEntity(dmn) as DMNUser;
			}
			else
			{
				FK = Id;
			}
			// In foreign-key mode dmn stays null, so the overload below marks the control as
			// having no data.
			BindData(dmn);
		}

		public override void BindData(EvnoLix.Common.DMN.DMNBase dmn)
		{
			base.BindData(dmn);
			DMNUser user = dmn as DMNUser;
			if (user != null)
			{
				HasData = true;
				PK = user.User_id;
				ucUser_name.Text = user.User_name;
				ucUser_pwd.Text = user.User_pwd;
				ucGroup_id.Value = user.Group_id;
				// The date fields are written in "yyyy-MM-dd HH:mm:ss", a form DateTime.Parse in
				// GetData reads back.
				ucCreate_date.Text = user.Create_date.ToString("yyyy-MM-dd HH:mm:ss");
				ucLast_login.Text = user.Last_login.ToString("yyyy-MM-dd HH:mm:ss");
				ucCn_name.Text = user.Cn_name;
				ucSzdq.Text = user.Szdq;
				// An empty region list becomes a lone "|", so the first ticked box yields "|A|"
				// and the "|name|" lookups in BindSzdq and cb_CheckedChanged can match it.
				if (ucSzdq.Text.Trim() == "")
					ucSzdq.Text = "|";
				ucUser_level.Text =  user.User_level.ToString();
				// The display names go into Text, while the matching id list goes into Tag, which
				// GetList reads when saving.
				ucUserRole.Text = CommonSrv.ExecuteScalarStr(string.Format("select dbo.fun_getUserRoles('{0}')", EscapeSql(user.User_id)));
				ucUserRole.Tag = CommonSrv.ExecuteScalarStr(string.Format("select dbo.fun_getUserRoleIds('{0}')", EscapeSql(user.User_id)));
				// The level combo receives the level as text, so it can select the item whose
				// value equals that number.
				ucYhjb.Value = user.User_level.ToString();
				// Runs after ucSzdq.Text is final, so each checkbox matches the stored list.
				BindSzdq();
			}
			else
			{
				HasData = false;
			}
		}

		private static string EscapeSql(string value)
		{
			// Doubles single quotes so the value can sit inside a quoted SQL literal, e.g. a'b
			// becomes a''b. Null stays null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Sets each region checkbox from the current region text. Each change raises
		/// cb_CheckedChanged.
		/// </summary>
		private void BindSzdq()
		{
			foreach (System.Windows.Forms.Control c in gbSzdq.Controls)
			{
				System.Windows.Forms.CheckBox cb = c as System.Windows.Forms.CheckBox;
				if( cb == null)
					continue;
				// A box is ticked only when its name appears between two pipes in the region text.
				cb.Checked = ucSzdq.Text.IndexOf("|" + cb.Text+"|")>-1;
			}
		}

        #region UCBase 成员

        /// <summary>
        /// Builds a fresh DMNUser from the field texts rather than changing the bound one.
        /// DateTime.Parse and int.Parse throw on any field that does not hold a valid value.
        /// </summary>
        public DMNBase GetData()
        {
            DMNUser user = new DMNUser();
			// The level combo is copied into the hidden level field before it is parsed below. An
			// empty selection becomes 0, so int.Parse does not see an empty string.
			ucUser_level.Text = string.IsNullOrEmpty(ucYhjb.Value) ? "0" : ucYhjb.Value;
            // With no PK, a new GUID becomes both Id and User_id.
            user.Id = string.IsNullOrEmpty(this.PK) ? Guid.NewGuid().ToString() : this.PK;
            user.User_id = user.Id;
            user.User_name = ucUser_name.Text;
            user.User_pwd = ucUser_pwd.Text;
            // A blank or whitespace group is stored as null rather than as an empty id.
            if (ucGroup_id.Value == null || ucGroup_id.Value.Trim() == "")
                user.Group_id = null;
            else
                user.Group_id = ucGroup_id.Value;
            // DateTime.Parse throws if either hidden date field holds text that is not a date.
            // AddInit fills the last-login field with 1900-01-01.
            user.Create_date = DateTime.Parse(ucCreate_date.Text);
            user.Last_login = DateTime.Parse(ucLast_login.Text);
            user.Cn_name = ucCn_name.Text;
            user.Szdq = ucSzdq.Text;
            // ucUser_level was just copied from ucYhjb, so a non-numeric value in the level combo
            // makes this parse throw.
            user.User_level = int.Parse(ucUser_level.Text);
            return user;
        }

        #endregion

        #region IAJUCEditList 成员

        /// <summary>
        /// The user record is always the first element. It is followed by one DMNUser_Role per id
        /// in Tag, each with a new id from CommonSrv and User_id set to PK.
        /// </summary>
        public List<DMNBase> GetList()
        {
            var ret = new List<DMNBase>();
            DMNUser user = GetData() as DMNUser;
            ret.Add(user);

            // Tag holds role ids, each followed by a pipe, e.g. "r1|r2|". The trailing pipe is
            // dropped before splitting, giving "r1" and "r2", and empty entries are skipped.
            // AddInit sets Tag to "", so a new user with no roles yields only the user record.
            var s = ucUserRole.Tag as string;
            if (s.Length > 0)
            {
                s = s.Remove(s.Length - 1);
                string[] ss = s.Split('|');
                foreach (var role_id in ss)
                {
                    if (string.IsNullOrEmpty(role_id))
                        continue;
                    DMNUser_Role mdel = new DMNUser_Role();
                    mdel.Role_id = role_id;
                    mdel.User_id = PK;
                    mdel.Id = CommonSrv.GetID();
                    ret.Add(mdel);
                }
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Returns a single statement, built from PK with quotes doubled by EscapeSql.
        /// </summary>
        public List<string> GetSqlList()
        {
            var ret = new List<string>();
            // This statement removes every existing role link for the user, so the links built in
            // GetList replace the old set rather than adding to it.
            ret.Add(string.Format("delete from user_role where user_id = '{0}' ", EscapeSql(PK)));
            return ret;
        }

        #region 各种初始化

        public void Clear()
        {
            ucUser_name.Clear();
            ucUser_pwd.Clear();
            ucGroup_id.Clear();
            ucCreate_date.Clear();
            ucLast_login.Clear();
            ucCn_name.Clear();
            ucSzdq.Clear();
            ucUser_level.Clear();
			ucYhjb.Clear();
        }

        /// <summary>
        /// Applies one read-only flag to every data field except the region text, and also switches
        /// the region box and the role link's AlwaysLinkClick flag with it.
        /// </summary>
        protected override void ChangedAction(bool readOnly)
        {
            ucUser_name.ReadOnly = readOnly;
            ucUser_pwd.ReadOnly = readOnly;
            ucGroup_id.ReadOnly = readOnly;
            ucCreate_date.ReadOnly = readOnly;
            ucLast_login.ReadOnly = readOnly;
            ucCn_name.ReadOnly = readOnly;
            ucUser_level.ReadOnly = readOnly;
            // The region text is always read-only. It changes only through the checkboxes, which
            // are disabled together with the rest of the form.
            ucSzdq.ReadOnly = true;
			gbSzdq.Enabled = !readOnly;
            ucUserRole.AlwaysLinkClick = !readOnly;
			ucYhjb.ReadOnly = readOnly;
        }

        /// <summary>
        /// Fills the items that BindData later selects through ucGroup_id.Value and ucYhjb.Value.
        /// Groups come from the "[group]" table, showing group_name and keeping id as the value.
        /// </summary>
        public virtual void InitData()
        {
			//本程序要初始化的数据有， 用户组(组织). 用户级别等
			UCGUIHelper.BindComboBox("[group]", ucGroup_id, "group_name", "id");
			UCGUIHelper.BindComboBoxValue("用户职务", ucYhjb, true);
        }


        #endregion


        /// <summary>
        /// These explicit implementations let callers reach the base class's state through the
        /// interfaces without adding new storage.
        /// </summary>
        string IAJUCEdit.State
        {
            get { return base.State; }
        }

        DMNBase IAJUCEdit.Data
        {
            get { return base.Data; }
        }

        string IAJUCEditBase.SAction
        {
            get
            {
                return base.SAction;
            }
            set
            {
                base.SAction = value;
            }
        }

        bool IAJUCEditBase.HasData
        {
            get
            {
                return base.HasData;
            }
            set
            {
                base.HasData = value;
            }
        }

        string IAJUCEditBase.PK
        {
            get
            {
                return base.PK;
            }
            set
            {
                base.PK = value;
            }
        }

        bool IAJUCEditBase.PKBindMode
        {
            get
            {
                return base.PKBindMode;
            }
            set
            {
                base.PKBindMode = value;
            }
        }

        string IAJUCEditBase.ValidateMessage
        {
            get
            {
                return base.ValidateMessage;
            }
        }
	}
}
