/*
 * Edits one group record. Four UCDataItem fields sit in a group box. BindData copies a DMNGroup
 * into them, GetData copies them back into a new DMNGroup, and Clear and ChangedAction act on all
 * four together. The explicit IAJUCEdit and IAJUCEditBase members only forward to the members
 * inherited from UCAjEditBase, so PK, HasData and PKBindMode are one shared state between the
 * interfaces and the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base.Forms;
using EvnoLix.Common;
using EvnoLix.Common.DMN;
using EvnoLix.Common.SRV;
using MelreNo.Forms.Common;
using AldaRia.Dal;

namespace EvnoLix.Forms.Controls
{
    public class UCEditGroup : UCAjEditBase, IAJUCEdit, IAJUCEditBase
    {
        private UCDataItem ucGroup_name;
        private UCDataItem ucParentgroup;
        private UCDataItem ucBz;
        private UCDataItem ucSort;
        private GroupBox gbClient;
        private IContainer components = null;

        public UCEditGroup()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each field checks its input against its RegexText. Name, parent group and remark accept
        /// any 0 to 50 characters, including line breaks, and the sort value accepts only one or
        /// more digits. The parent-group field is hidden but is still filled and read back.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucGroup_name = new UCDataItem();
            this.ucParentgroup = new UCDataItem();
            this.ucBz = new UCDataItem();
            this.ucSort = new UCDataItem();
            this.gbClient = new GroupBox();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucGroup_name
            // 
            this.ucGroup_name.AutoValidated = true;
            this.ucGroup_name.DataSource = null;
            this.ucGroup_name.DefaultText = "";
            this.ucGroup_name.Empty = false;
            this.ucGroup_name.LabelHeight = 15;
            this.ucGroup_name.LabelLeft = 0;
            this.ucGroup_name.LabelText = "组名";
            this.ucGroup_name.LabelWidth = 30;
            this.ucGroup_name.Location = new Point(20, 23);
            this.ucGroup_name.Multiline = false;
            this.ucGroup_name.Name = "ucGroup_name";
            this.ucGroup_name.ReadOnly = false;
            this.ucGroup_name.RegexMessage = "组名输入无效，请重新输入！\r\n长度在50内！";
            this.ucGroup_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucGroup_name.ScrollBars = ScrollBars.None;
            this.ucGroup_name.Size = new Size(178, 21);
            this.ucGroup_name.TabIndex = 1;
            this.ucGroup_name.Value = "";
            // 
            // ucParentgroup
            // 
            this.ucParentgroup.AutoValidated = true;
            this.ucParentgroup.DataSource = null;
            this.ucParentgroup.DefaultText = "";
            this.ucParentgroup.Empty = false;
            this.ucParentgroup.LabelHeight = 15;
            this.ucParentgroup.LabelLeft = 0;
            this.ucParentgroup.LabelText = "上级分组";
            this.ucParentgroup.LabelWidth = 54;
            this.ucParentgroup.Location = new Point(400, 20);
            this.ucParentgroup.Multiline = false;
            this.ucParentgroup.Name = "ucParentgroup";
            this.ucParentgroup.ReadOnly = false;
            this.ucParentgroup.RegexMessage = "上级分组输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentgroup.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentgroup.ScrollBars = ScrollBars.None;
            this.ucParentgroup.Size = new Size(178, 21);
            this.ucParentgroup.TabIndex = 2;
            this.ucParentgroup.Value = "";
            this.ucParentgroup.Visible = false;
            // 
            // ucBz
            // 
            this.ucBz.AutoValidated = true;
            this.ucBz.DataSource = null;
            this.ucBz.DefaultText = "";
            this.ucBz.Empty = true;
            this.ucBz.LabelHeight = 15;
            this.ucBz.LabelLeft = 0;
            this.ucBz.LabelText = "备注";
            this.ucBz.LabelWidth = 30;
            this.ucBz.Location = new Point(20, 50);
            this.ucBz.Multiline = false;
            this.ucBz.Name = "ucBz";
            this.ucBz.ReadOnly = false;
            this.ucBz.RegexMessage = "备注输入无效，请重新输入！\r\n长度在50内！";
            this.ucBz.RegexText = "^[\\s\\S]{0,50}$";
            this.ucBz.ScrollBars = ScrollBars.None;
            this.ucBz.Size = new Size(558, 21);
            this.ucBz.TabIndex = 3;
            this.ucBz.Value = "";
            // 
            // ucSort
            // 
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = false;
            this.ucSort.LabelHeight = 15;
            this.ucSort.LabelLeft = 0;
            this.ucSort.LabelText = "排序值";
            this.ucSort.LabelWidth = 42;
            this.ucSort.Location = new Point(216, 23);
            this.ucSort.Multiline = false;
            this.ucSort.Name = "ucSort";
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序值输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = "^\\d+$";
            this.ucSort.ScrollBars = ScrollBars.None;
            this.ucSort.Size = new Size(178, 21);
            this.ucSort.TabIndex = 4;
            this.ucSort.Value = "";
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucGroup_name);
            this.gbClient.Controls.Add(this.ucParentgroup);
            this.gbClient.Controls.Add(this.ucBz);
            this.gbClient.Controls.Add(this.ucSort);
            this.gbClient.Dock = DockStyle.Fill;
            this.gbClient.Location = new Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new Size(595, 90);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "用户分组";
            // 
            // UCEditGroup
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditGroup";
            this.Size = new Size(595, 90);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region IAJUCEdit 成员

        string IAJUCEdit.State
        {
            get { return State; }
        }

        DMNBase IAJUCEdit.Data
        {
            get { return Data; }
        }

        #endregion

        #region IAJUCEditBase 成员

        string IAJUCEditBase.SAction
        {
            get
            {
                return SAction;
            }
            set
            {
                SAction = value;
            }
        }

        bool IAJUCEditBase.HasData
        {
            get
            {
                return HasData;
            }
            set
            {
                HasData = value;
            }
        }

        string IAJUCEditBase.PK
        {
            get
            {
                return PK;
            }
            set
            {
                PK = value;
            }
        }

        bool IAJUCEditBase.PKBindMode
        {
            get
            {
                return PKBindMode;
            }
            set
            {
                PKBindMode = value;
            }
        }

        string IAJUCEditBase.ValidateMessage
        {
            get { return ValidateMessage; }
        }

        #endregion

        public override void AddInit()
        {
            base.AddInit();
            PK = CommonSrv.GetID();
        }

        public void BindData(string Id)
        {
            DMNGroup dmn = null;

            // With PKBindMode the id is this record's key and the entity is loaded. Otherwise the
            // id is only stored as FK, dmn stays null, and the call below sets HasData to false. A
            // loaded entity that is not a DMNGroup also becomes null here.
            if (PKBindMode)
            {
                PK = Id;
                dmn= new DMNGroup();
                dmn.Id=PK;
                dmn=CommonSrv.LoadEntity(dmn) as DMNGroup;
            }
            else
                this.FK = Id;

            BindData((DMNBase)dmn);
        }

        public override void BindData(EvnoLix.Common.DMN.DMNBase dmn)
        {
            base.BindData(dmn);

            DMNGroup data = dmn as DMNGroup;
            if (data != null)
            {
                HasData = true;

               ucGroup_name.Text=data.Group_name;

               ucParentgroup.Text=data.Parentgroup;

               ucBz.Text=data.Bz;

               ucSort.Text=data.Sort.ToString();
            }
            else
            {
                HasData = false;
            }
        }

        public EvnoLix.Common.DMN.DMNBase GetData()
        {
            DMNGroup data = new DMNGroup();

            // A null or empty PK falls back to a fresh GUID string, so the returned entity always
            // has an Id.
            data.Id = string.IsNullOrEmpty(PK) ? Guid.NewGuid().ToString() : PK;

          data.Group_name=ucGroup_name.Text;

          data.Parentgroup=ucParentgroup.Text;

          data.Bz=ucBz.Text;

          // Convert.ToInt32 throws on empty text or on a digit string beyond int range, such as
          // 3000000000, even though the regex accepts any length of digits.
          data.Sort=Convert.ToInt32( ucSort.Text);

            return data;
        }

        public void Clear()
        {
            ucGroup_name.Clear();
            ucParentgroup.Clear();
            ucBz.Clear();
            ucSort.Clear();
        }

        protected override void ChangedAction(bool readOnly)
        {
            ucGroup_name.ReadOnly = readOnly ;
            ucParentgroup.ReadOnly = readOnly ;
            ucBz.ReadOnly = readOnly ;
            ucSort.ReadOnly = readOnly ;
        }

        public virtual void InitData()
        {

        }
    }
}
