/*
 * Edits one rights record through nine labelled input fields. `BindData` fills the fields, either
 * from an entity or from an id it loads. `GetData` parses them back into a new entity.
 * `ChangedAction` toggles read-only on every field. `UpdateState` looks up the record's key by
 * name and operator before the base state logic runs. Choosing an operator also writes its value
 * into the sort field.
 */
using System;
using System.Windows.Forms;
using EvnoLix.Common;
using EvnoLix.Common.DMN;
using EvnoLix.Common.SRV;
using Base.Forms;

namespace EvnoLix.Forms.Controls {
    /// <summary>
    /// Description of UCEditRights.
    /// </summary>
    public class UCEditRights : UCAjEditBase, IAJUCEdit {
        private MelreNo.Forms.Common.UCDataItem ucRight_name;
        private MelreNo.Forms.Common.UCDataComboBox ucRight_operator;
        private MelreNo.Forms.Common.UCDataItem ucRight_description;
        private MelreNo.Forms.Common.UCDataItem ucRight_group;
        private MelreNo.Forms.Common.UCDataItem ucRight_sort;
        private MelreNo.Forms.Common.UCDataItem ucGroup_sort;
        private System.Windows.Forms.GroupBox gbClient;
        private MelreNo.Forms.Common.UCDataItem ucRight_Id;
        private MelreNo.Forms.Common.UCDataItem ucModule_Id;
        private MelreNo.Forms.Common.UCDataItem ucRight_url;
        private System.ComponentModel.IContainer components = null;

        public UCEditRights() {
            InitializeComponent();
            // Any change of operator overwrites whatever the user typed in the sort field.
            ucRight_operator.CBData.SelectedIndexChanged += new EventHandler(CBData_SelectedIndexChanged);
        }
        private void CBData_SelectedIndexChanged(object sender, EventArgs e) {
            // Skips the copy while nothing is selected, for example before `InitData` has bound
            // the list.
            if(ucRight_operator.CBData.SelectedValue == null) return;
            ucRight_sort.Text = ucRight_operator.CBData.SelectedValue.ToString();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Field rules are set here: name, description, group and URL accept up to 50 characters of
        /// any kind. Sort, group sort and right id accept digits only. Module id accepts any run of
        /// non-whitespace.
        /// </summary>
        private void InitializeComponent() {
            this.ucRight_name = new MelreNo.Forms.Common.UCDataItem();
            this.ucRight_operator = new MelreNo.Forms.Common.UCDataComboBox();
            this.ucRight_description = new MelreNo.Forms.Common.UCDataItem();
            this.ucRight_group = new MelreNo.Forms.Common.UCDataItem();
            this.ucRight_sort = new MelreNo.Forms.Common.UCDataItem();
            this.ucGroup_sort = new MelreNo.Forms.Common.UCDataItem();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucRight_url = new MelreNo.Forms.Common.UCDataItem();
            this.ucModule_Id = new MelreNo.Forms.Common.UCDataItem();
            this.ucRight_Id = new MelreNo.Forms.Common.UCDataItem();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucRight_name
            // 
            this.ucRight_name.AutoValidated = true;
            this.ucRight_name.DataSource = null;
            this.ucRight_name.DefaultText = "";
            this.ucRight_name.Empty = false;
            this.ucRight_name.LabelHeight = 15;
            this.ucRight_name.LabelLeft = 0;
            this.ucRight_name.LabelText = "权限名称";
            this.ucRight_name.LabelWidth = 54;
            this.ucRight_name.Location = new System.Drawing.Point(20, 39);
            this.ucRight_name.Multiline = false;
            this.ucRight_name.Name = "ucRight_name";
            this.ucRight_name.Need = false;
            this.ucRight_name.ReadOnly = false;
            this.ucRight_name.RegexMessage = "权限名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_name.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucRight_name.Size = new System.Drawing.Size(331, 21);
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
            this.ucRight_operator.Empty = false;
            this.ucRight_operator.LabelHeight = 15;
            this.ucRight_operator.LabelLeft = 0;
            this.ucRight_operator.LabelText = "权限操作";
            this.ucRight_operator.LabelWidth = 54;
            this.ucRight_operator.Location = new System.Drawing.Point(357, 66);
            this.ucRight_operator.Multiline = false;
            this.ucRight_operator.Name = "ucRight_operator";
            this.ucRight_operator.Need = true;
            this.ucRight_operator.ReadOnly = false;
            this.ucRight_operator.RegexMessage = "权限操作输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_operator.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_operator.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucRight_operator.SelectedIndex = -1;
            this.ucRight_operator.Size = new System.Drawing.Size(188, 21);
            this.ucRight_operator.TabIndex = 2;
            this.ucRight_operator.Value = "";
            this.ucRight_operator.ValueMember = "";
            // 
            // ucRight_description
            // 
            this.ucRight_description.AutoValidated = true;
            this.ucRight_description.DataSource = null;
            this.ucRight_description.DefaultText = "";
            this.ucRight_description.Empty = false;
            this.ucRight_description.LabelHeight = 15;
            this.ucRight_description.LabelLeft = 0;
            this.ucRight_description.LabelText = "权限描述";
            this.ucRight_description.LabelWidth = 54;
            this.ucRight_description.Location = new System.Drawing.Point(20, 66);
            this.ucRight_description.Multiline = false;
            this.ucRight_description.Name = "ucRight_description";
            this.ucRight_description.Need = false;
            this.ucRight_description.ReadOnly = false;
            this.ucRight_description.RegexMessage = "权限描述输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_description.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_description.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucRight_description.Size = new System.Drawing.Size(331, 21);
            this.ucRight_description.TabIndex = 3;
            this.ucRight_description.Value = "";
            // 
            // ucRight_group
            // 
            this.ucRight_group.AutoValidated = true;
            this.ucRight_group.DataSource = null;
            this.ucRight_group.DefaultText = "";
            this.ucRight_group.Empty = false;
            this.ucRight_group.LabelHeight = 15;
            this.ucRight_group.LabelLeft = 0;
            this.ucRight_group.LabelText = "权限分组";
            this.ucRight_group.LabelWidth = 54;
            this.ucRight_group.Location = new System.Drawing.Point(20, 93);
            this.ucRight_group.Multiline = false;
            this.ucRight_group.Name = "ucRight_group";
            this.ucRight_group.Need = false;
            this.ucRight_group.ReadOnly = false;
            this.ucRight_group.RegexMessage = "right_group输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_group.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_group.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucRight_group.Size = new System.Drawing.Size(331, 21);
            this.ucRight_group.TabIndex = 4;
            this.ucRight_group.Value = "";
            // 
            // ucRight_sort
            // 
            this.ucRight_sort.AutoValidated = true;
            this.ucRight_sort.DataSource = null;
            this.ucRight_sort.DefaultText = "";
            this.ucRight_sort.Empty = false;
            this.ucRight_sort.LabelHeight = 15;
            this.ucRight_sort.LabelLeft = 0;
            this.ucRight_sort.LabelText = "权限排序";
            this.ucRight_sort.LabelWidth = 54;
            this.ucRight_sort.Location = new System.Drawing.Point(357, 39);
            this.ucRight_sort.Multiline = false;
            this.ucRight_sort.Name = "ucRight_sort";
            this.ucRight_sort.Need = false;
            this.ucRight_sort.ReadOnly = false;
            this.ucRight_sort.RegexMessage = "权限排序输入无效，必须为数字,请重新输入！";
            this.ucRight_sort.RegexText = "^\\d+$";
            this.ucRight_sort.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucRight_sort.Size = new System.Drawing.Size(178, 21);
            this.ucRight_sort.TabIndex = 5;
            this.ucRight_sort.Value = "";
            // 
            // ucGroup_sort
            // 
            this.ucGroup_sort.AutoValidated = true;
            this.ucGroup_sort.DataSource = null;
            this.ucGroup_sort.DefaultText = "";
            this.ucGroup_sort.Empty = false;
            this.ucGroup_sort.LabelHeight = 15;
            this.ucGroup_sort.LabelLeft = 0;
            this.ucGroup_sort.LabelText = "分组排序";
            this.ucGroup_sort.LabelWidth = 54;
            this.ucGroup_sort.Location = new System.Drawing.Point(357, 93);
            this.ucGroup_sort.Multiline = false;
            this.ucGroup_sort.Name = "ucGroup_sort";
            this.ucGroup_sort.Need = false;
            this.ucGroup_sort.ReadOnly = false;
            this.ucGroup_sort.RegexMessage = "分组排序输入无效，必须为数字,请重新输入！";
            this.ucGroup_sort.RegexText = "^\\d+$";
            this.ucGroup_sort.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucGroup_sort.Size = new System.Drawing.Size(178, 21);
            this.ucGroup_sort.TabIndex = 6;
            this.ucGroup_sort.Value = "";
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucRight_url);
            this.gbClient.Controls.Add(this.ucModule_Id);
            this.gbClient.Controls.Add(this.ucRight_Id);
            this.gbClient.Controls.Add(this.ucRight_name);
            this.gbClient.Controls.Add(this.ucRight_operator);
            this.gbClient.Controls.Add(this.ucRight_description);
            this.gbClient.Controls.Add(this.ucRight_group);
            this.gbClient.Controls.Add(this.ucRight_sort);
            this.gbClient.Controls.Add(this.ucGroup_sort);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 156);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "权限";
            // 
            // ucRight_url
            // 
            this.ucRight_url.AutoValidated = true;
            this.ucRight_url.DataSource = null;
            this.ucRight_url.DefaultText = "";
            this.ucRight_url.Empty = false;
            this.ucRight_url.LabelHeight = 15;
            this.ucRight_url.LabelLeft = 0;
            this.ucRight_url.LabelText = "权限URL";
            this.ucRight_url.LabelWidth = 54;
            this.ucRight_url.Location = new System.Drawing.Point(14, 120);
            this.ucRight_url.Multiline = false;
            this.ucRight_url.Name = "ucRight_url";
            this.ucRight_url.Need = false;
            this.ucRight_url.ReadOnly = false;
            this.ucRight_url.RegexMessage = "right_group输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_url.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRight_url.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucRight_url.Size = new System.Drawing.Size(521, 21);
            this.ucRight_url.TabIndex = 9;
            this.ucRight_url.Value = "";
            // 
            // ucModule_Id
            // 
            this.ucModule_Id.AutoValidated = true;
            this.ucModule_Id.DataSource = null;
            this.ucModule_Id.DefaultText = "";
            this.ucModule_Id.Empty = false;
            this.ucModule_Id.LabelHeight = 15;
            this.ucModule_Id.LabelLeft = 0;
            this.ucModule_Id.LabelText = "模块标识";
            this.ucModule_Id.LabelWidth = 54;
            this.ucModule_Id.Location = new System.Drawing.Point(20, 12);
            this.ucModule_Id.Multiline = false;
            this.ucModule_Id.Name = "ucModule_Id";
            this.ucModule_Id.Need = false;
            this.ucModule_Id.ReadOnly = false;
            this.ucModule_Id.RegexMessage = "模块标识输入无效，必须为数字,请重新输入！";
            this.ucModule_Id.RegexText = "^\\S+$";
            this.ucModule_Id.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucModule_Id.Size = new System.Drawing.Size(331, 21);
            this.ucModule_Id.TabIndex = 8;
            this.ucModule_Id.Value = "";
            // 
            // ucRight_Id
            // 
            this.ucRight_Id.AutoValidated = true;
            this.ucRight_Id.DataSource = null;
            this.ucRight_Id.DefaultText = "";
            this.ucRight_Id.Empty = false;
            this.ucRight_Id.LabelHeight = 15;
            this.ucRight_Id.LabelLeft = 0;
            this.ucRight_Id.LabelText = "权限编号";
            this.ucRight_Id.LabelWidth = 54;
            this.ucRight_Id.Location = new System.Drawing.Point(357, 12);
            this.ucRight_Id.Multiline = false;
            this.ucRight_Id.Name = "ucRight_Id";
            this.ucRight_Id.Need = false;
            this.ucRight_Id.ReadOnly = false;
            this.ucRight_Id.RegexMessage = "权限编号输入无效，必须为数字,请重新输入！";
            this.ucRight_Id.RegexText = "^\\d+$";
            this.ucRight_Id.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucRight_Id.Size = new System.Drawing.Size(178, 21);
            this.ucRight_Id.TabIndex = 7;
            this.ucRight_Id.Value = "";
            // 
            // UCEditRights
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditRights";
            this.Size = new System.Drawing.Size(595, 156);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        public override void AddInit() {
            base.AddInit();
        }
        /// <summary>
        /// In PK-bind mode, `Id` is the primary key and must be all digits, because `int.Parse`
        /// throws otherwise. For example, "12" loads the record with `Right_id` 12. Otherwise `Id`
        /// is stored as FK, `dmn` stays null, and the overload marks the control as having no data.
        /// </summary>
        public void BindData(string Id) {
            DMNRights dmn = null;
            if(PKBindMode) {
                PK = Id;
                dmn = new DMNRights();
                dmn.Id = PK;
                dmn.Right_id = int.Parse(PK);
                // If the loader returns something other than `DMNRights`, `as` yields null and
                // `HasData` becomes false.
                dmn = CommonSrv.LoadEntity(dmn) as DMNRights;
            }
            else {
                FK = Id;
            }
            this.BindData(dmn);
        }
        /// <summary>
        /// A null or non-rights entity sets `HasData` false but leaves the field texts unchanged.
        /// </summary>
        public override void BindData(DMNBase dmn) {
            base.BindData(dmn);
            DMNRights obj = dmn as DMNRights;
            if(obj != null) {
                base.HasData = true;
                ucRight_Id.Text = obj.Id;
                ucRight_name.Text = obj.Right_name;
                ucRight_operator.Text = obj.Right_operator;
                ucRight_description.Text = obj.Right_description;
                ucRight_group.Text = obj.Right_group;
                ucRight_sort.Text = obj.Right_sort.ToString();
                ucGroup_sort.Text = obj.Group_sort.ToString();
                ucModule_Id.Text = obj.Module_Id;
                ucRight_url.Text = obj.Right_Url;
            }
            else {
                base.HasData = false;
            }
        }
        /// <summary>
        /// Builds a new entity rather than updating the bound one. Right id, sort and group sort
        /// must each hold digits, or `int.Parse` throws. An empty sort field therefore fails here.
        /// </summary>
        public DMNBase GetData() {
            DMNRights obj = new DMNRights();
            // PK is reassigned before any parse runs, so it holds the field text even if a later
            // parse throws.
            PK = ucRight_Id.Text;
            obj.Id = PK;
            obj.Right_id = int.Parse(PK);
            obj.Right_name = ucRight_name.Text;
            obj.Right_operator = ucRight_operator.Text;
            obj.Right_description = ucRight_description.Text;
            obj.Right_group = ucRight_group.Text;
            obj.Right_sort = int.Parse(ucRight_sort.Text);
            obj.Group_sort = int.Parse(ucGroup_sort.Text);
            obj.Module_Id = ucModule_Id.Text;
            obj.Right_Url = ucRight_url.Text;
            return obj;
        }
        /// <summary>
        /// Right id and module id are left untouched, so the record's identifiers survive a clear.
        /// </summary>
        public void Clear() {
            ucRight_name.Clear();
            ucRight_operator.Clear();
            ucRight_description.Clear();
            ucRight_group.Clear();
            ucRight_sort.Clear();
            ucGroup_sort.Clear();
            ucRight_url.Clear();
        }
        /// <summary>
        /// Applies the same read-only flag to all nine fields, including the two identifiers that
        /// `Clear` skips.
        /// </summary>
        protected override void ChangedAction(bool readOnly) {
            ucRight_name.ReadOnly = readOnly;
            ucRight_operator.ReadOnly = readOnly;
            ucRight_description.ReadOnly = readOnly;
            ucRight_group.ReadOnly = readOnly;
            ucRight_sort.ReadOnly = readOnly;
            ucGroup_sort.ReadOnly = readOnly;
            ucRight_Id.ReadOnly = readOnly;
            ucModule_Id.ReadOnly = readOnly;
            ucRight_url.ReadOnly = readOnly;
        }
        /// <summary>
        /// 初始化
        /// </summary>
        virtual public void InitData() {
			UCGUIHelper.BindComboBoxValue("权限操作", ucRight_operator, true);
        }
        /// <summary>
        /// Sets PK to the `right_id` of the row whose name and operator match the fields, then lets
        /// the base class update state.
        /// </summary>
        public override void UpdateState() {
			this.PK = CommonSrv.ExecuteScalarStr(string.Format("select right_id from rights where right_name = '{0}' and right_operator = '{1}' ", EscapeSql(ucRight_name.Text), EscapeSql(ucRight_operator.Text)));
            base.UpdateState();
        }
        /// <summary>
        /// Doubles single quotes so the value stays inside its SQL literal, for example O'Brien
        /// becomes O''Brien. A null value is returned unchanged and renders as empty in
        /// `string.Format`.
        /// </summary>
        private static string EscapeSql(string value) {
            return value == null ? value : value.Replace("'", "''");
        }

        #region IAJUCEdit 成员

        /// <summary>
        /// These explicit interface members forward to the base class, so callers holding the
        /// interface see the same state.
        /// </summary>
        string IAJUCEdit.State {
            get { return base.State; }
        }

        DMNBase IAJUCEdit.Data {
            get { return base.Data; }
        }

        #endregion

        #region IAJUCEditBase 成员

        string IAJUCEditBase.SAction {
            get {
                return base.SAction;
            }
            set {
                base.SAction = value;
            }
        }

        bool IAJUCEditBase.HasData {
            get {
                return base.HasData;
            }
            set {
                base.HasData = value;
            }
        }

        string IAJUCEditBase.PK {
            get {
                return base.PK;
            }
            set {
                base.PK = value;
            }
        }

        bool IAJUCEditBase.PKBindMode {
            get {
                return base.PKBindMode;
            }
            set {
                base.PKBindMode = value;
            }
        }

        string IAJUCEditBase.ValidateMessage {
            get {
                return base.ValidateMessage;
            }
        }

        #endregion
    }
}
