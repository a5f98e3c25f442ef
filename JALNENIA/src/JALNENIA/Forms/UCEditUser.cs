/*
 * Edits a user record and the roles linked to it. InitData fills the group and job-level combo
 * boxes. BindData loads a user by id in key mode, or keeps the id as FK otherwise, and fills the
 * fields; it also fetches the user's role names and role ids through two database functions.
 * GetData turns the fields back into a DMNUser. GetList adds one DMNUser_Role for each role id
 * held in the role link's Tag, and GetSqlList supplies the statement that deletes the user's
 * existing user_role rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AldaRia.Forms;
using ICSharpCode.Core;
using JALNENIA.SRV;
using JALNENIA.DMN;
using Base;
using System.Data.SqlClient;
namespace JALNENIA.Forms
{
    public class UCEditUser : UCEditBase, Base.IUCEdit, Base.IUCEditList, Base.IUCEditBase
    {
      
        UCDataItem ucUser_name;
        UCDataItem ucUser_pwd;
        UCDataComboBox ucGroup_id;
        UCDataDateTime ucCreate_date;
        UCDataDateTime ucLast_login;
        UCDataItem ucCn_name;
        UCDataItem ucSzdq;
        UCDataItem ucUser_level;
        private GroupBox gbClient;
        private UCDataLink ucUserRole;
        UCDataComboBox ucYhjb;
      
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UCEditUser()
        {
            InitializeComponent();
            // Role link clicks go to FormSelectRole's handler; the role ids that GetList reads
            // live in ucUserRole.Tag, which BindData and AddInit set.
            ucUserRole.OnLinkClick += new EventHandler(FormSelectRole.DoOnLinkClick);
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
            this.ucUser_name = new AldaRia.Forms.UCDataItem();
            this.ucUser_pwd = new AldaRia.Forms.UCDataItem();
            this.ucGroup_id = new AldaRia.Forms.UCDataComboBox();
            this.ucCreate_date = new AldaRia.Forms.UCDataDateTime();
            this.ucLast_login = new AldaRia.Forms.UCDataDateTime();
            this.ucCn_name = new AldaRia.Forms.UCDataItem();
            this.ucSzdq = new AldaRia.Forms.UCDataItem();
            this.ucUser_level = new AldaRia.Forms.UCDataItem();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucYhjb = new AldaRia.Forms.UCDataComboBox();
            this.ucUserRole = new AldaRia.Forms.UCDataLink();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucUser_name
            // 
            this.ucUser_name.AutoValidated = true;
            this.ucUser_name.DataSource = null;
            this.ucUser_name.DefaultText = "";
            this.ucUser_name.Empty = false;
            this.ucUser_name.LabelText = "用户名称";
            this.ucUser_name.LabelWidth = 54;
            this.ucUser_name.Location = new System.Drawing.Point(20, 23);
            this.ucUser_name.Name = "ucUser_name";
            this.ucUser_name.Need = false;
            this.ucUser_name.ReadOnly = false;
            this.ucUser_name.RegexMessage = "用户名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucUser_name.RegexText = "^[\\s\\S]{0,50}$";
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
            this.ucUser_pwd.LabelText = "用户密码";
            this.ucUser_pwd.LabelWidth = 54;
            this.ucUser_pwd.Location = new System.Drawing.Point(400, 50);
            this.ucUser_pwd.Name = "ucUser_pwd";
            this.ucUser_pwd.Need = true;
            this.ucUser_pwd.ReadOnly = false;
            this.ucUser_pwd.RegexMessage = "用户密码输入无效，请重新输入！\r\n长度在50内！";
            this.ucUser_pwd.RegexText = "^[\\s\\S]{1,50}$";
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
            this.ucGroup_id.LabelText = "分组编号";
            this.ucGroup_id.LabelWidth = 54;
            this.ucGroup_id.Location = new System.Drawing.Point(20, 50);
            this.ucGroup_id.Name = "ucGroup_id";
            this.ucGroup_id.Need = true;
            this.ucGroup_id.ReadOnly = false;
            this.ucGroup_id.RegexMessage = "分组编号输入无效，请重新输入！\r\n长度在40内！";
            this.ucGroup_id.RegexText = "^[\\s\\S]{1,40}$";
            this.ucGroup_id.SelectedIndex = -1;
            this.ucGroup_id.SelectedValue = null;
            this.ucGroup_id.Size = new System.Drawing.Size(188, 21);
            this.ucGroup_id.TabIndex = 3;
            this.ucGroup_id.Value = "";
            this.ucGroup_id.ValueMember = "";
            // 
            // ucCreate_date
            // 
            this.ucCreate_date.AutoValidated = true;
            this.ucCreate_date.DataSource = null;
            this.ucCreate_date.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Init;
            this.ucCreate_date.DefaultText = "";
            this.ucCreate_date.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucCreate_date.Empty = false;
            this.ucCreate_date.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucCreate_date.LabelText = "创建日期";
            this.ucCreate_date.LabelWidth = 54;
            this.ucCreate_date.Location = new System.Drawing.Point(20, 233);
            this.ucCreate_date.Name = "ucCreate_date";
            this.ucCreate_date.Need = false;
            this.ucCreate_date.ReadOnly = false;
            this.ucCreate_date.RegexMessage = "创建日期输入无效，请重新输入！";
            this.ucCreate_date.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1, 2}:\\d{1, 2}:\\d{1, 2})$";
            this.ucCreate_date.Size = new System.Drawing.Size(178, 21);
            this.ucCreate_date.TabIndex = 4;
            this.ucCreate_date.Value = "";
            this.ucCreate_date.Visible = false;
            // 
            // ucLast_login
            // 
            this.ucLast_login.AutoValidated = true;
            this.ucLast_login.DataSource = null;
            this.ucLast_login.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Init;
            this.ucLast_login.DefaultText = "";
            this.ucLast_login.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucLast_login.Empty = false;
            this.ucLast_login.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucLast_login.LabelText = "最后登录";
            this.ucLast_login.LabelWidth = 54;
            this.ucLast_login.Location = new System.Drawing.Point(216, 236);
            this.ucLast_login.Name = "ucLast_login";
            this.ucLast_login.Need = false;
            this.ucLast_login.ReadOnly = false;
            this.ucLast_login.RegexMessage = "最后登录输入无效，请重新输入！";
            this.ucLast_login.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1, 2}:\\d{1, 2}:\\d{1, 2})$";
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
            this.ucCn_name.LabelText = "中文名称";
            this.ucCn_name.LabelWidth = 54;
            this.ucCn_name.Location = new System.Drawing.Point(210, 23);
            this.ucCn_name.Name = "ucCn_name";
            this.ucCn_name.Need = false;
            this.ucCn_name.ReadOnly = false;
            this.ucCn_name.RegexMessage = "中文名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucCn_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucCn_name.Size = new System.Drawing.Size(178, 21);
            this.ucCn_name.TabIndex = 6;
            this.ucCn_name.Value = "";
            // 
            // ucSzdq
            // 
            this.ucSzdq.AutoValidated = true;
            this.ucSzdq.DataSource = null;
            this.ucSzdq.DefaultText = "";
            this.ucSzdq.Empty = true;
            this.ucSzdq.LabelText = "所在地区";
            this.ucSzdq.LabelWidth = 54;
            this.ucSzdq.Location = new System.Drawing.Point(210, 50);
            this.ucSzdq.Name = "ucSzdq";
            this.ucSzdq.Need = false;
            this.ucSzdq.ReadOnly = false;
            this.ucSzdq.RegexMessage = "所在地区输入无效，请重新输入！\r\n长度在50内！";
            this.ucSzdq.RegexText = "^[\\s\\S]{0,50}$";
            this.ucSzdq.Size = new System.Drawing.Size(178, 21);
            this.ucSzdq.TabIndex = 7;
            this.ucSzdq.Value = "";
            // 
            // ucUser_level
            // 
            this.ucUser_level.AutoValidated = true;
            this.ucUser_level.DataSource = null;
            this.ucUser_level.DefaultText = "";
            this.ucUser_level.Empty = false;
            this.ucUser_level.LabelText = "用户级别";
            this.ucUser_level.LabelWidth = 54;
            this.ucUser_level.Location = new System.Drawing.Point(400, 20);
            this.ucUser_level.Name = "ucUser_level";
            this.ucUser_level.Need = false;
            this.ucUser_level.ReadOnly = false;
            this.ucUser_level.RegexMessage = "用户级别输入无效，必须为数字,请重新输入！";
            this.ucUser_level.RegexText = "^\\d+$";
            this.ucUser_level.Size = new System.Drawing.Size(178, 21);
            this.ucUser_level.TabIndex = 8;
            this.ucUser_level.Value = "";
            this.ucUser_level.Visible = false;
            // 
            // gbClient
            // 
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
            this.gbClient.Size = new System.Drawing.Size(595, 115);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "用户";
            // 
            // ucYhjb
            // 
            this.ucYhjb.AutoValidated = true;
            this.ucYhjb.DataName = "";
            this.ucYhjb.DataSource = null;
            this.ucYhjb.DefaultText = "";
            this.ucYhjb.DisplayMember = "";
            this.ucYhjb.Empty = false;
            this.ucYhjb.LabelText = "用户级别";
            this.ucYhjb.LabelWidth = 54;
            this.ucYhjb.Location = new System.Drawing.Point(400, 20);
            this.ucYhjb.Name = "ucYhjb";
            this.ucYhjb.Need = true;
            this.ucYhjb.ReadOnly = false;
            this.ucYhjb.RegexMessage = "用户级别输入无效，请重新输入！\r\n长度在40内！";
            this.ucYhjb.RegexText = "^[\\s\\S]{1,40}$";
            this.ucYhjb.SelectedIndex = -1;
            this.ucYhjb.SelectedValue = null;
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
            this.ucUserRole.LabelText = "用户角色";
            this.ucUserRole.LabelWidth = 54;
            this.ucUserRole.Location = new System.Drawing.Point(20, 86);
            this.ucUserRole.Name = "ucUserRole";
            this.ucUserRole.Need = false;
            this.ucUserRole.ReadOnly = true;
            this.ucUserRole.RegexMessage = "用户角色输入无效，请重新输入！\r\n长度在50内！";
            this.ucUserRole.RegexText = "^[\\s\\S]{0,50}$";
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
            this.Size = new System.Drawing.Size(595, 115);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region 自定义方法
        /// <summary>
        /// 添加数据时执行的初始化动作
        /// </summary>
        public override void AddInit()
        {
            PK = CommonSrv.GetID();
            base.AddInit();
            ucUser_pwd.Text = "xEQc0aj4I9IEIu";
            // These hidden fields get parseable values because GetData runs DateTime.Parse and
            // int.Parse on them.
            ucLast_login.Text = "1900-01-01";
            ucUser_level.Text = "0";
            // An empty Tag makes GetList add no role rows for a new user.
            ucUserRole.Tag = "";
        }

        /// <summary>
        /// 根据当前记录Id绑定数据源
        /// </summary>
        /// <param name="Id"></param>
        public void BindData(String Id)
        {
            DMNUser dmn = null;
            if (PKBindMode)
            {
                PK = Id;
                dmn = new DMNUser();
                dmn.Id = PK;
                dmn = CommonSrv.LoadEntity(dmn) as DMNUser;
            }
            else
            {
                FK = Id;
            }
            BindData(dmn);
        }
        /// <summary>
        /// 控件数据绑定
        /// </summary>
        /// <param name="dmn"></param>
        public override void BindData(IDMNBase dmn)
        {
            base.BindData(dmn);
            DMNUser user = dmn as DMNUser;
            if (user != null)
            {
                HasData = true;
                // PK is taken from the loaded user's User_id, not from the id that was passed in.
                PK = user.User_id;
                ucUser_name.Text = user.User_name;
                ucUser_pwd.Text = user.User_pwd;
                ucGroup_id.Value = user.Group_id;
                // The dates are written in a form that DateTime.Parse in GetData reads back.
                ucCreate_date.Text = user.Create_date.ToString("yyyy-MM-dd HH:mm:ss");
                ucLast_login.Text = user.Last_login.ToString("yyyy-MM-dd HH:mm:ss");
                ucCn_name.Text = user.Cn_name;
                ucSzdq.Text = user.Szdq;
                ucUser_level.Text = user.User_level.ToString();
                // The user id has its quotes doubled before it is placed in each query; Text gets
                // the role names for display and Tag gets the role ids.
                ucUserRole.Text = CommonSrv.ExecuteScalarStr(string.Format("select dbo.fun_getUserRoles('{0}')", EscapeSql(user.User_id)));
                ucUserRole.Tag = CommonSrv.ExecuteScalarStr(string.Format("select dbo.fun_getUserRoleIds('{0}')", EscapeSql(user.User_id)));
                ucYhjb.Value = user.User_level.ToString();
            }
            else
            {
                HasData = false;
            }
        }
        /// <summary>
        /// 获取当前数据
        /// </summary>
        /// <returns></returns>
        public IIdentifiedBase GetData()
        {
            DMNUser user = new DMNUser();
            // The level comes from the visible ucYhjb, and an empty value falls back to "0"; a
            // value of "3" gives User_level 3, while a non-numeric value throws at int.Parse
            // below.
            ucUser_level.Text = string.IsNullOrEmpty(ucYhjb.Value) ? "0" : ucYhjb.Value;
            // A user without a key gets a new GUID, which also becomes User_id.
            user.Id = string.IsNullOrEmpty(PK) ? Guid.NewGuid().ToString() : PK;
            user.User_id = user.Id;
            user.User_name = ucUser_name.Text;
            user.User_pwd = ucUser_pwd.Text;
            //group_id
            if (ucGroup_id.Value == null || ucGroup_id.Value.Trim() == "")
                user.Group_id = null;
            else
                user.Group_id = ucGroup_id.Value;
            // Throws if either date text cannot be parsed.
            user.Create_date = DateTime.Parse(ucCreate_date.Value);
            user.Last_login = DateTime.Parse(ucLast_login.Value);
            user.Cn_name = ucCn_name.Text;
            user.Szdq = ucSzdq.Text;
            user.User_level = int.Parse(ucUser_level.Text);
            return user;
        }
        /// <summary>
        /// 获取用户填加（修改）的多笔数据
        /// </summary>
        /// <returns></returns>
        public List<IDMNBase> GetList()
        {
            List<IDMNBase> retValue = new List<IDMNBase>();
            retValue.Add(GetData() as DMNUser);
            string strGids = ucUserRole.Tag as string;
            // The Tag is expected to hold ids that each end with a separator, so Remove drops the
            // last character: "a|b|" becomes "a|b", then ["a","b"], which gives two DMNUser_Role
            // rows.
            if (strGids.Length > 0)
            {
                strGids = strGids.Remove(strGids.Length - 1);
                string[] strNames = strGids.Split(new char[] { '|' });
                foreach (string strName in strNames)
                {
                    if (string.IsNullOrEmpty(strName))
                        continue;
                    DMNUser_Role ur = new DMNUser_Role();
                    ur.Role_id = strName;
                    ur.User_id = PK;
                    // Every link row gets a fresh id, so the saved rows are new ones rather than
                    // matches for existing rows.
                    ur.Id = CommonSrv.GetID();
                    retValue.Add(ur);
                }
            }
            return retValue;
        }
        public List<String> GetSqlList()
        {
            List<String> retValue = new List<string>();
            // The delete matches on PK, so it removes every role link of this user.
            retValue.Add(string.Format("delete from user_role where user_id = '{0}' ", EscapeSql(PK)));
            return retValue;
        }
        private static string EscapeSql(string value)
        {
            // A null value becomes empty, and each single quote is doubled, so O'Neil becomes
            // O''Neil.
            return (value ?? string.Empty).Replace("'", "''");
        }
        /// <summary>
        /// 清空数据
        /// </summary>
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
        public void ClearButFK() { Clear(); }
        /// <summary>
        /// 改变可编辑
        /// </summary>
        /// <param name="readOnly">是否只读</param>
        protected override void ChangedAction(bool readOnly)
        {
            ucUser_name.ReadOnly = readOnly;
            ucUser_pwd.ReadOnly = readOnly;
            ucGroup_id.ReadOnly = readOnly;
            ucCreate_date.ReadOnly = readOnly;
            ucLast_login.ReadOnly = readOnly;
            ucCn_name.ReadOnly = readOnly;
            ucSzdq.ReadOnly = readOnly;
            ucUser_level.ReadOnly = readOnly;
            // The role link responds to clicks only while the editor is editable.
            ucUserRole.AlwaysLinkClick = !readOnly;
            ucYhjb.ReadOnly = readOnly;
        }
        /// <summary>
        /// 初始化数据
        /// </summary>
        public virtual void InitData()
        {
            // The group combo shows group_name and stores id as its value.
            UCGUIHelper.BindComboBox("[group]", ucGroup_id, "group_name", "id");
            UCGUIHelper.BindComboBoxValue("用户职务", ucYhjb, true);
        }
        #endregion
    }
}
