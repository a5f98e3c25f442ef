/*
 * Edit panel for one rights record. BindData in key mode loads a DMNRights through CommonSrv and
 * copies its fields into the data items, and GetData goes the other way, building a new entity
 * from the field text. InitData must run before loading so the operator combo has items, and
 * choosing an operation writes its bound value into the sort field. ChangedAction switches
 * read-only on all nine data items together, and UpdateState refreshes PK from the database before
 * the base update.
 */
using System;
using Base;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
	/// <summary>
	/// UCEditRights 的摘要说明。
	/// </summary>
    public class UCEditRights : UCEditBase, IUCEdit
	{
        private UCDataItem ucRight_name;
        /// <summary>
        /// The only item here with Need set to true; its items come from InitData and its selection
        /// drives ucRight_sort.
        /// </summary>
        private UCDataComboBox ucRight_operator;
        private UCDataItem ucRight_description;
        private UCDataItem ucRight_group;
        private UCDataItem ucRight_sort;
        private UCDataItem ucGroup_sort;
        private System.Windows.Forms.GroupBox gbClient;
        /// <summary>
        /// Holds the key text; its digits-only rule accepts a value past Int32 range such as
        /// 3000000000, which still makes Int32.Parse in GetData throw.
        /// </summary>
        private UCDataItem ucRight_Id;
        private UCDataItem ucModule_Id;
        private UCDataItem ucRight_url;
        /// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Wires the operator combo so that picking an operation copies its bound value into the
		/// right sort field.
		/// </summary>
		public UCEditRights()
		{
			//该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
            ucRight_operator.CBData.SelectedIndexChanged += new EventHandler(CBData_SelectedIndexChanged);
		}

        void CBData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null while the list is unbound or nothing is picked; reading it
            // then would throw, so the sort field is left as it was.
            if (ucRight_operator.CBData.SelectedValue == null) return;
            // For example, an item whose bound value is 3 sets the sort field to "3", which fits
            // that field's digits-only rule.
            ucRight_sort.Text = ucRight_operator.CBData.SelectedValue.ToString();
        }
		#region Component Designer generated code
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
        private void InitializeComponent()
        {
            this.ucRight_name = new AldaRia.Forms.UCDataItem();
            this.ucRight_operator = new AldaRia.Forms.UCDataComboBox();
            this.ucRight_description = new AldaRia.Forms.UCDataItem();
            this.ucRight_group = new AldaRia.Forms.UCDataItem();
            this.ucRight_sort = new AldaRia.Forms.UCDataItem();
            this.ucGroup_sort = new AldaRia.Forms.UCDataItem();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucRight_url = new AldaRia.Forms.UCDataItem();
            this.ucModule_Id = new AldaRia.Forms.UCDataItem();
            this.ucRight_Id = new AldaRia.Forms.UCDataItem();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucRight_name
            // 
            this.ucRight_name.AutoValidated = true;
            this.ucRight_name.DataSource = null;
            this.ucRight_name.DefaultText = "";
            this.ucRight_name.Empty = false;
            this.ucRight_name.LabelText = "权限名称";
            this.ucRight_name.LabelWidth = 54;
            this.ucRight_name.Location = new System.Drawing.Point(20, 39);
            this.ucRight_name.Name = "ucRight_name";
            this.ucRight_name.Need = false;
            this.ucRight_name.ReadOnly = false;
            this.ucRight_name.RegexMessage = "权限名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_name.RegexText = "^[\\s\\S]{0,50}$";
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
            this.ucRight_operator.LabelText = "权限操作";
            this.ucRight_operator.LabelWidth = 54;
            this.ucRight_operator.Location = new System.Drawing.Point(357, 66);
            this.ucRight_operator.Name = "ucRight_operator";
            this.ucRight_operator.Need = true;
            this.ucRight_operator.ReadOnly = false;
            this.ucRight_operator.RegexMessage = "权限操作输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_operator.RegexText = "^[\\s\\S]{0,50}$";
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
            this.ucRight_description.LabelText = "权限描述";
            this.ucRight_description.LabelWidth = 54;
            this.ucRight_description.Location = new System.Drawing.Point(20, 66);
            this.ucRight_description.Name = "ucRight_description";
            this.ucRight_description.Need = false;
            this.ucRight_description.ReadOnly = false;
            this.ucRight_description.RegexMessage = "权限描述输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_description.RegexText = "^[\\s\\S]{0,50}$";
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
            this.ucRight_group.LabelText = "权限分组";
            this.ucRight_group.LabelWidth = 54;
            this.ucRight_group.Location = new System.Drawing.Point(20, 93);
            this.ucRight_group.Name = "ucRight_group";
            this.ucRight_group.Need = false;
            this.ucRight_group.ReadOnly = false;
            this.ucRight_group.RegexMessage = "right_group输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_group.RegexText = "^[\\s\\S]{0,50}$";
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
            this.ucRight_sort.LabelText = "权限排序";
            this.ucRight_sort.LabelWidth = 54;
            this.ucRight_sort.Location = new System.Drawing.Point(357, 39);
            this.ucRight_sort.Name = "ucRight_sort";
            this.ucRight_sort.Need = false;
            this.ucRight_sort.ReadOnly = false;
            this.ucRight_sort.RegexMessage = "权限排序输入无效，必须为数字,请重新输入！";
            this.ucRight_sort.RegexText = "^\\d+$";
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
            this.ucGroup_sort.LabelText = "分组排序";
            this.ucGroup_sort.LabelWidth = 54;
            this.ucGroup_sort.Location = new System.Drawing.Point(357, 93);
            this.ucGroup_sort.Name = "ucGroup_sort";
            this.ucGroup_sort.Need = false;
            this.ucGroup_sort.ReadOnly = false;
            this.ucGroup_sort.RegexMessage = "分组排序输入无效，必须为数字,请重新输入！";
            this.ucGroup_sort.RegexText = "^\\d+$";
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
            this.ucRight_url.LabelText = "权限URL";
            this.ucRight_url.LabelWidth = 54;
            this.ucRight_url.Location = new System.Drawing.Point(14, 120);
            this.ucRight_url.Name = "ucRight_url";
            this.ucRight_url.Need = false;
            this.ucRight_url.ReadOnly = false;
            this.ucRight_url.RegexMessage = "right_group输入无效，请重新输入！\r\n长度在50内！";
            this.ucRight_url.RegexText = "^[\\s\\S]{0,50}$";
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
            this.ucModule_Id.LabelText = "模块标识";
            this.ucModule_Id.LabelWidth = 54;
            this.ucModule_Id.Location = new System.Drawing.Point(20, 12);
            this.ucModule_Id.Name = "ucModule_Id";
            this.ucModule_Id.Need = false;
            this.ucModule_Id.ReadOnly = false;
            this.ucModule_Id.RegexMessage = "模块标识输入无效，必须为数字,请重新输入！";
            this.ucModule_Id.RegexText = "^\\S+$";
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
            this.ucRight_Id.LabelText = "权限编号";
            this.ucRight_Id.LabelWidth = 54;
            this.ucRight_Id.Location = new System.Drawing.Point(357, 12);
            this.ucRight_Id.Name = "ucRight_Id";
            this.ucRight_Id.Need = false;
            this.ucRight_Id.ReadOnly = false;
            this.ucRight_Id.RegexMessage = "权限编号输入无效，必须为数字,请重新输入！";
            this.ucRight_Id.RegexText = "^\\d+$";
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
		#endregion

        public override void AddInit()
        {
            // New records start with State "0"; GetData copies State into the entity it returns.
            this.State = "0";
            base.AddInit();
        }

        /// <summary>
        /// In PK mode Id is the right's key and the entity is loaded from storage; otherwise Id is
        /// kept as the foreign key and nothing is loaded.
        /// </summary>
        public void BindData(String Id)
        {
            DMNRights dmn = null;
            if (PKBindMode)
            {
                // PK is stored first because dmn.Id and the parse below both read it.
                PK = Id;
                dmn = new DMNRights();
                dmn.Id = PK;
                
                // Int32.Parse throws unless Id is a whole number in Int32 range, e.g. "12" works
                // but "" or "abc" does not.
                dmn.Right_id = Int32.Parse(PK);
                // The result is cast with as, so a null or non-DMNRights result leaves dmn null
                // and the panel reports no data.
                dmn =  CommonSrv.LoadEntity(dmn) as DMNRights;
            }
            else
            {
                FK = Id;
            }
            // In FK mode dmn is still null here, so the overload below sets HasData to false.
            BindData(dmn);


        }

        public override void BindData(IDMNBase dmn)
        {
            // The base binding runs first, so the HasData value set below is the last one written.
            base.BindData(dmn);

            // Anything that is not a DMNRights, including null, is treated as having no data.
            DMNRights n = dmn as DMNRights;
            if (n != null)
            {
                HasData = true;
                ucRight_Id.Text = n.Id;
                ucRight_name.Text = n.Right_name;
                ucRight_operator.Text = n.Right_operator;
                ucRight_description.Text = n.Right_description;
                ucRight_group.Text = n.Right_group;
                // Sort values are ints shown as decimal text, e.g. 5 becomes "5", which then
                // passes the digits-only rule.
                ucRight_sort.Text = n.Right_sort.ToString();
                ucGroup_sort.Text = n.Group_sort.ToString();
                ucModule_Id.Text = n.Module_Id;
                ucRight_url.Text = n.Right_Url;
            }
            else
            {
                HasData = false;
            }
        }

        /// <summary>
        /// Builds the entity from the fields. The right number and both sort fields must hold valid
        /// Int32 text or parsing throws before anything is returned.
        /// </summary>
        public IIdentifiedBase GetData()
        {
            DMNRights dmn = new DMNRights();
            // PK is overwritten with whatever is in the right number field, so the typed value
            // becomes the key.
            PK = ucRight_Id.Text;
            dmn.Id = PK;
            dmn.Right_id = Int32.Parse(PK);
            dmn.Right_name = ucRight_name.Text;
            dmn.Right_operator = ucRight_operator.Text;
            dmn.Right_description = ucRight_description.Text;
            dmn.Right_group = ucRight_group.Text;
            // This field may have been filled by the operator combo's selection handler, so its
            // text is that item's value unless edited.
            dmn.Right_sort = System.Int32.Parse(ucRight_sort.Text);
            dmn.Group_sort = System.Int32.Parse(ucGroup_sort.Text);
            dmn.Module_Id = ucModule_Id.Text;
            dmn.Right_Url = ucRight_url.Text;
            // State is the panel's own value, "0" after AddInit, not read from any field.
            dmn.State = State;

            return dmn;
        }

        /// <summary>
        /// The right number and module fields are not cleared, so they keep their values across a
        /// clear.
        /// </summary>
        public void Clear()
        {
            ucRight_name.Clear();
            ucRight_operator.Clear();
            ucRight_description.Clear();
            ucRight_group.Clear();
            ucRight_sort.Clear();
            ucGroup_sort.Clear();
            ucRight_url.Clear();
        }
        /// <summary>
        /// Delegates straight to Clear with no extra step.
        /// </summary>
        public void ClearButFK() { Clear(); }

        protected override void ChangedAction(Boolean readOnly)
        {
            ucRight_name.ReadOnly = readOnly;
            ucRight_operator.ReadOnly = readOnly;
            ucRight_description.ReadOnly = readOnly;
            ucRight_group.ReadOnly = readOnly;
            ucRight_sort.ReadOnly = readOnly;
            ucGroup_sort.ReadOnly = readOnly;
            // Unlike Clear, the read-only switch also covers the right number and module items.
            ucRight_Id.ReadOnly = readOnly;
            ucModule_Id.ReadOnly = readOnly;
            ucRight_url.ReadOnly = readOnly;
        }
        /// <summary>
        /// 初始化控件上的下拉
        /// </summary>
        public virtual void InitData()
        {
            // Must run before a record's operator text is set so the combo has items to match; the
            // selection handler then reads these items' values.
            UCGUIHelper.BindComboBoxValue("权限操作", ucRight_operator, true);
      
        }


		/// <summary>
		/// Looks the key up again by name and operation before the base update runs, so the base
		/// sees the stored row's id. Quotes are doubled so a name such as O'Neil stays inside the
		/// SQL literal.
		/// </summary>
		public override void UpdateState()
		{
            // The row is found by the current name and operation text, so editing either field
            // before saving changes which id is picked up.
            PK =  CommonSrv.ExecuteScalarStr(String.Format(
                 "select right_id from rights where right_name = '{0}' and right_operator = '{1}' ", this.ucRight_name.Text.Replace("'", "''"),
                 this.ucRight_operator.Text.Replace("'", "''")));
            base.UpdateState();
		}
	}
}
