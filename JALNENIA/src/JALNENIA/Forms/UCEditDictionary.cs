/*
 * Edit panel for one dictionary entry. Data flows in through BindData, either from a Code loaded
 * with CommonSrv.LoadEntity or from an entity already in hand. Each field's text is copied from
 * the entity into its input box, and the entity is kept in Tag. Text edits are routed to
 * DoTextChanged. GetData and the Model getter then copy the boxes back into the entity. AddInit
 * prepares a new entry and fills in its parent from FK, and the parent link opens a picker that
 * fills the parent code and name together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// Edit panel for one dictionary entry. The bound DMNDictionary lives in Tag, and GetData
    /// writes the field values back into that same object.
    /// </summary>
    public class UCEditDictionary : UCEditBase, IUCEdit
    {

        #region UI
        private UCDataItem ucName;
        private UCDataItem ucComment;
        private UCDataItem ucValue;
        private UCDataItem ucSort;
        private UCDataItem ucParentCode;
        private UCDataLink ucParentName;
        private GroupBox gbClient;
        private UCDataItem ucCode;
        #endregion

        public UCEditDictionary()
        {
            // The controls are created here, so this call must come before the event hookups
            // below, which would otherwise dereference null fields.
            InitializeComponent();
            //* 记录内容修改状态
            ucCode.TextChanged += new EventHandler(this.DoTextChanged);
            ucName.TextChanged += new EventHandler(this.DoTextChanged);
            ucComment.TextChanged += new EventHandler(this.DoTextChanged);
            ucValue.TextChanged += new EventHandler(this.DoTextChanged);
            ucSort.TextChanged += new EventHandler(this.DoTextChanged);
            ucParentCode.TextChanged += new EventHandler(this.DoTextChanged);
            ucParentName.TextChanged += new EventHandler(this.DoTextChanged);
        }

        #region 设计生成
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Need marks the required boxes (code, name, sort), and RegexText is each box's input
        /// rule. For example, sort accepts "12" but not "1.5" or "-3", even though GetData parses
        /// it as a double.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.ucValue = new AldaRia.Forms.UCDataItem();
            this.ucSort = new AldaRia.Forms.UCDataItem();
            this.ucParentCode = new AldaRia.Forms.UCDataItem();
            this.ucParentName = new AldaRia.Forms.UCDataLink();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucCode = new AldaRia.Forms.UCDataItem();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucName
            // 
            this.ucName.AutoValidated = true;
            this.ucName.DataSource = null;
            this.ucName.DefaultText = "";
            this.ucName.Empty = false;
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.Location = new System.Drawing.Point(209, 23);
            this.ucName.Name = "ucName";
            this.ucName.Need = true;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在100内！";
            this.ucName.RegexText = "^[\\s\\S]{1,100}$";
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
            this.ucComment.Location = new System.Drawing.Point(13, 53);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(374, 21);
            this.ucComment.TabIndex = 3;
            this.ucComment.Value = "";
            // 
            // ucValue
            // 
            this.ucValue.AutoValidated = true;
            this.ucValue.DataSource = null;
            this.ucValue.DefaultText = "";
            this.ucValue.Empty = false;
            this.ucValue.LabelText = "值";
            this.ucValue.LabelWidth = 18;
            this.ucValue.Location = new System.Drawing.Point(209, 80);
            this.ucValue.Name = "ucValue";
            this.ucValue.Need = false;
            this.ucValue.ReadOnly = false;
            this.ucValue.RegexMessage = "值输入无效，请重新输入！\r\n长度在200内！";
            this.ucValue.RegexText = "^[\\s\\S]{0,200}$";
            this.ucValue.Size = new System.Drawing.Size(178, 21);
            this.ucValue.TabIndex = 4;
            this.ucValue.Value = "";
            // 
            // ucSort
            // 
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = false;
            this.ucSort.LabelText = "排序";
            this.ucSort.LabelWidth = 30;
            this.ucSort.Location = new System.Drawing.Point(13, 80);
            this.ucSort.Name = "ucSort";
            this.ucSort.Need = true;
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = "^\\d+$";
            this.ucSort.Size = new System.Drawing.Size(188, 21);
            this.ucSort.TabIndex = 5;
            this.ucSort.Value = "";
            // 
            // ucParentCode
            // 
            this.ucParentCode.AutoValidated = true;
            this.ucParentCode.DataSource = null;
            this.ucParentCode.DefaultText = "";
            this.ucParentCode.Empty = false;
            this.ucParentCode.LabelText = "上级编码";
            this.ucParentCode.LabelWidth = 54;
            this.ucParentCode.Location = new System.Drawing.Point(410, 53);
            this.ucParentCode.Name = "ucParentCode";
            this.ucParentCode.Need = false;
            this.ucParentCode.ReadOnly = false;
            this.ucParentCode.RegexMessage = "上级编码输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentCode.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentCode.Size = new System.Drawing.Size(178, 21);
            this.ucParentCode.TabIndex = 6;
            this.ucParentCode.Value = "";
            // 
            // ucParentName
            // 
            this.ucParentName.AutoValidated = true;
            this.ucParentName.DataSource = null;
            this.ucParentName.DefaultText = "";
            this.ucParentName.Empty = false;
            this.ucParentName.LabelText = "上级名称";
            this.ucParentName.LabelWidth = 54;
            this.ucParentName.Location = new System.Drawing.Point(410, 80);
            this.ucParentName.Name = "ucParentName";
            this.ucParentName.Need = false;
            this.ucParentName.ReadOnly = false;
            this.ucParentName.RegexMessage = "上级名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentName.Size = new System.Drawing.Size(178, 21);
            this.ucParentName.TabIndex = 7;
            this.ucParentName.Value = "";
            this.ucParentName.OnLinkClick += new System.EventHandler(this.ucParentName_OnLinkClick);
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucCode);
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Controls.Add(this.ucValue);
            this.gbClient.Controls.Add(this.ucSort);
            this.gbClient.Controls.Add(this.ucParentCode);
            this.gbClient.Controls.Add(this.ucParentName);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 120);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "数据字典";
            // 
            // ucCode
            // 
            this.ucCode.AutoValidated = true;
            this.ucCode.DataSource = null;
            this.ucCode.DefaultText = "";
            this.ucCode.Empty = false;
            this.ucCode.LabelText = "编码";
            this.ucCode.LabelWidth = 30;
            this.ucCode.Location = new System.Drawing.Point(13, 23);
            this.ucCode.Name = "ucCode";
            this.ucCode.Need = true;
            this.ucCode.ReadOnly = false;
            this.ucCode.RegexMessage = "编码输入无效，请重新输入！\r\n长度在100内！";
            this.ucCode.RegexText = "^[\\s\\S]{1,50}$";
            this.ucCode.Size = new System.Drawing.Size(188, 21);
            this.ucCode.TabIndex = 8;
            this.ucCode.Value = "";
            // 
            // UCEditDictionary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditDictionary";
            this.Size = new System.Drawing.Size(595, 120);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region 自定义

        /// <summary>
        /// If the picker is cancelled, both parent boxes keep their current text.
        /// </summary>
        private void ucParentName_OnLinkClick(object sender, EventArgs e)
        {
            FormSSelDictionary f = new FormSSelDictionary();
            // Leaves out the entry whose Code equals this.PK, so an entry cannot be picked as its
            // own parent.
            f.AddWhere.Add(new FindEntity("Code", this.PK, FindEntityAction.NotEqual));
            if (f.ShowDialog() == DialogResult.OK)
            {
                // Key goes to the parent name box and Value to the parent code box.
                KeyValuePair<string, string> nc = f.SelectedText("Name", "Code");
                this.ucParentName.Text = nc.Key;
                this.ucParentCode.Text = nc.Value;
            }
        }
        #endregion

        #region Model属性/BindData/GetData/Clear

        public JALNENIA.DMN.DMNDictionary Model
        {
            get
            {
                // Pending edits are copied into the entity first, so callers see what is on
                // screen. GetData also resets HasChanged.
                if (this.HasChanged) this.GetData();
                // The as-cast gives null when nothing, or something other than a DMNDictionary, is
                // in Tag.
                return Tag as JALNENIA.DMN.DMNDictionary;
            }
        }

        /// <summary>
        /// This property is write-only. It only toggles whether the parent name's link can be
        /// clicked; ChangedAction does not touch it.
        /// </summary>
        public bool AllowChangeParent
        {
            set
            {
                ucParentName.AllowLinkClick=value;
            }
        }
        public override void AddInit()
        {
            // Create an entity only when none is bound, so an existing Tag is kept.
            if (this.Data == null)
            {
                this.Tag = new JALNENIA.DMN.DMNDictionary();
            }
            this.State = "0";
            //* 上级取自打开本窗口的记录：FK 为上级编码
            if (!string.IsNullOrEmpty(this.FK))
            {
                // If FK names no existing entry, the parent boxes are left as they were.
                DMNDictionary parent = SRVDictionary.Load(this.FK);
                if (parent != null)
                {
                    this.ucParentCode.Text = parent.Code;
                    this.ucParentName.Text = parent.Name;
                }
            }
            base.AddInit();
        }

        public void BindData(string Id)
        {
            DMNDictionary dmn = null;
            // In PK mode the id is treated as a Code and the entry is loaded by it. In FK mode
            // nothing is loaded, so dmn stays null and BindData clears HasData.
            if (this.PKBindMode)
            {
                PK = Id;
                dmn = new DMNDictionary();
                dmn.Id = this.PK;
                // If the load returns null or another type, the cast yields null and the overload
                // below clears HasData.
                dmn = CommonSrv.LoadEntity(dmn) as DMNDictionary;
            }//* 强制转换为PK
            else
            {
                this.FK = Id;
            }
            this.BindData(dmn);
        }

        /// <summary>
        /// Any argument that is not a DMNDictionary only clears HasData. The boxes, Tag and PK keep
        /// their previous values.
        /// </summary>
        public void BindData(JALNENIA.DMN.IDMNNamedBase dmn)
        {
            DMNDictionary entity = dmn as DMNDictionary;
            if (entity != null)
            {
                this.HasData = true;
                this.PK = dmn.Id;
                // The caller's own object is marked as loaded and stored, not a copy of it.
                entity.HasLoaded = true;
                this.Tag = entity;
                this.State = entity.State;

                this.ucCode.Text = entity.Code;
                this.ucName.Text = entity.Name;
                this.ucComment.Text = entity.Comment;
                this.ucValue.Text = entity.Value;
                // Sort is a double. A whole value such as 3.0 shows as "3", which passes the
                // digits-only rule on the sort box.
                this.ucSort.Text = entity.Sort.ToString();
                this.ucParentCode.Text = entity.ParentCode;
                // FK follows the parent code, which ClearButFK leaves in place.
                this.FK = entity.ParentCode;
                this.ucParentName.Text = entity.ParentName;
            }
            else
            {
                this.HasData = false;
            }
        }

        public IIdentifiedBase GetData()
        {
            // Same fallback as AddInit, so GetData always has an entity to fill; a new entry
            // always gets a new entity, whose Id is its code.
            if (this.Data == null || this.Action == LZDataAction.Add)
            {
                this.Tag = new JALNENIA.DMN.DMNDictionary();
            }
            DMNDictionary entity = this.Data as DMNDictionary;

            // Id is overwritten from the code box on every call. Editing the code of an existing
            // entry therefore changes its Id and PK too, e.g. code "B2" gives Id "B2".
            entity.Id = this.ucCode.Text;
            this.PK = entity.Id;
            entity.Code=this.ucCode.Text;
            entity.Name = this.ucName.Text;
            entity.Comment = this.ucComment.Text;
            entity.Value = this.ucValue.Text;
            // double.Parse throws a FormatException on empty or non-numeric text, so Sort must
            // hold digits before this runs.
            entity.Sort = double.Parse(this.ucSort.Text);
            // A blank or whitespace-only parent code is stored as null, meaning no parent.
            // ParentName is still stored as typed.
            if(this.ucParentCode.Text.Trim()=="")
                entity.ParentCode = null;
            else
                entity.ParentCode =this.ucParentCode.Text;
            entity.ParentName =this.ucParentName.Text;

            // The flag is reset only after every field has been copied. If the parse above throws,
            // HasChanged stays set.
            this.HasChanged = false;

            return entity;

        }

        /// <summary>
        /// Every input box is emptied, including the parent pair. Tag, PK and FK keep their values.
        /// </summary>
        public void Clear()
        {
            this.ucCode.Clear();
            this.ucName.Clear();
            this.ucComment.Clear();
            this.ucValue.Clear();
            this.ucSort.Clear();
            this.ucParentCode.Clear();
            this.ucParentName.Clear();
        }
        /// <summary>
        /// The parent code and name are kept, so the next new entry gets the same parent.
        /// </summary>
        public void ClearButFK()
        {
            this.ucCode.Clear();
            this.ucName.Clear();
            this.ucComment.Clear();
            this.ucValue.Clear();
            this.ucSort.Clear();
            // * not clear fk
        }
        #endregion

        /// <summary>
        /// One flag is applied to all seven input boxes, so view and edit modes switch together.
        /// </summary>
        protected override void ChangedAction(bool readOnly)
        {
            this.ucCode.ReadOnly=readOnly;
            this.ucName.ReadOnly = readOnly;
            this.ucComment.ReadOnly = readOnly;
            this.ucValue.ReadOnly = readOnly;
            this.ucSort.ReadOnly = readOnly;
            this.ucParentCode.ReadOnly = readOnly;
            this.ucParentName.ReadOnly = readOnly;
        }

        #region IUCEdit 成员

        /// <summary>
        /// This does nothing here; it is virtual so a derived panel can supply its own setup.
        /// </summary>
        public virtual void InitData()
        {
        }

        #endregion
    }
}
