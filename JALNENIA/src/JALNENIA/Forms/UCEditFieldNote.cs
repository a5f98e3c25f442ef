/*
 * An edit control for a field-note record, with four validated text items in a group box: group
 * name, code and name are required and limited to 1–50 characters, and the comment is optional and
 * limited to 0–200. BindData either loads the entity by Id (in PK bind mode) or stores the Id as
 * FK, then copies a DMNFieldNote into the inputs and keeps it in Tag. GetData writes the inputs
 * back into that entity, creating it and a new Id when needed. Model returns the Tag entity and
 * refreshes it first when HasChanged is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;


namespace JALNENIA.Forms
{
    public class UCEditFieldNote : UCEditBase, IUCEdit
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private AldaRia.Forms.UCDataItem ucGroupName;
        private AldaRia.Forms.UCDataItem ucCode;
        private AldaRia.Forms.UCDataItem ucName;
        private AldaRia.Forms.UCDataItem ucComment;
        private GroupBox gbClient;
        private System.ComponentModel.IContainer components = null;

        public UCEditFieldNote()
        {
            // InitializeComponent must run first, because it creates the input items whose
            // TextChanged events are subscribed below to DoTextChanged.
            InitializeComponent();


            //输入是否有效触发事件
            ucGroupName.TextChanged += new EventHandler(DoTextChanged);
            ucCode.TextChanged += new EventHandler(DoTextChanged);
            ucName.TextChanged += new EventHandler(DoTextChanged);
            ucComment.TextChanged += new EventHandler(DoTextChanged);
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
            this.ucGroupName = new AldaRia.Forms.UCDataItem();
            this.ucCode = new AldaRia.Forms.UCDataItem();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // ucGroupName
            // 
            this.ucGroupName.LabelText = "分组名称";
            this.ucGroupName.LabelWidth = 54;
            this.ucGroupName.Location = new System.Drawing.Point(20, 23);
            this.ucGroupName.Name = "ucGroupName";
            this.ucGroupName.Size = new System.Drawing.Size(188, 21);
            this.ucGroupName.TabIndex = 1;
            this.ucGroupName.AutoValidated = true;
            this.ucGroupName.Need = true;
            this.ucGroupName.RegexMessage = "分组名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucGroupName.RegexText = @"^[\s\S]{1,50}$";
            // 
            // ucCode
            // 
            this.ucCode.LabelText = "编码";
            this.ucCode.LabelWidth = 30;
            this.ucCode.Location = new System.Drawing.Point(210, 23);
            this.ucCode.Name = "ucCode";
            this.ucCode.Size = new System.Drawing.Size(188, 21);
            this.ucCode.TabIndex = 2;
            this.ucCode.AutoValidated = true;
            this.ucCode.Need = true;
            this.ucCode.RegexMessage = "编码输入无效，请重新输入！\r\n长度在50内！";
            this.ucCode.RegexText = @"^[\s\S]{1,50}$";
            // 
            // ucName
            // 
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.Location = new System.Drawing.Point(400, 23);
            this.ucName.Name = "ucName";
            this.ucName.Size = new System.Drawing.Size(188, 21);
            this.ucName.TabIndex = 3;
            this.ucName.AutoValidated = true;
            this.ucName.Need = true;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = @"^[\s\S]{1,50}$";
            // 
            // ucComment
            // 
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 30;
            this.ucComment.Location = new System.Drawing.Point(20, 53);
            this.ucComment.Name = "ucComment";
            this.ucComment.Size = new System.Drawing.Size(178, 21);
            this.ucComment.TabIndex = 4;
            this.ucComment.AutoValidated = true;
            this.ucComment.Need = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = @"^[\s\S]{0,200}$";
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucGroupName);
            this.gbClient.Controls.Add(this.ucCode);
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 86);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "字段注释";
            // 
            // UCEditFieldNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditFieldNote";
            this.Size = new System.Drawing.Size(595, 90);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// When HasChanged is set, reading Model copies the current inputs into the entity first.
        /// Otherwise it returns whatever is in Tag, which is null after Clear or when nothing was
        /// bound.
        /// </summary>
        public DMNFieldNote Model
        {
            get
            {
                if (this.HasChanged)
                    GetData();

                return this.Tag as DMNFieldNote;
            }
        }

        public override void AddInit()
        {
            // State is set to "0" before base.AddInit runs, so the base initialization sees the
            // new value.
            this.State = "0";
            base.AddInit();
        }

        #region Interface Members

        /// <summary>
        /// 根据id值绑定页面数据，页面id指定为pkid值
        /// </summary>
        /// <param name="Id">id值</param>
        public void BindData(string Id)
        {
            DMNFieldNote dmn = null;
            // In PK bind mode the Id is this record's own key and the entity is loaded from it.
            // Otherwise the Id is kept as FK and dmn stays null, so the call below sets HasData to
            // false and leaves the inputs as they are.
            if (this.PKBindMode)
            {
                PK = Id;
                dmn = new DMNFieldNote();
                dmn.Id = PK;
                // If LoadEntity returns something that is not a DMNFieldNote, the as cast yields
                // null and the record is treated as having no data.
                dmn = CommonSrv.LoadEntity(dmn) as DMNFieldNote;
            }
            else
            {
                FK = Id;
            }
            this.BindData(dmn);
        }

        public void BindData(IDMNNamedBase dmn)
        {
            DMNFieldNote dmnFieldNote = dmn as DMNFieldNote;
            if (dmnFieldNote != null)
            {
                HasData = true;

                // PK is taken from the entity itself, so binding an entity directly also sets the
                // key that GetData later reuses.
                PK = dmn.Id;
                dmnFieldNote.HasLoaded = true;
                this.Tag = dmnFieldNote;

                ucGroupName.Text = dmnFieldNote.GroupName;
                ucCode.Text = dmnFieldNote.Code;
                ucName.Text = dmnFieldNote.Name;
                ucComment.Text = dmnFieldNote.Comment;
                State = dmnFieldNote.State;
            }
            else
            {
                HasData = false;
            }
        }

        /// <summary>
        /// 获得输入数据，并返回
        /// </summary>
        /// <returns></returns>
        public IIdentifiedBase GetData()
        {
            // When Data is null, a new DMNFieldNote is placed in Tag before Data is read again and
            // cast.
            if (Data == null)
            {
                this.Tag = new DMNFieldNote();
            }
            DMNFieldNote note = Data as DMNFieldNote;
            // An empty PK (a new record) gets a fresh Id from CommonSrv.GetID; otherwise the
            // existing key is kept. PK itself is not written back here.
            note.Id = string.IsNullOrEmpty(PK) ? CommonSrv.GetID() : PK;
            note.GroupName = ucGroupName.Text;
            note.Code = ucCode.Text;
            note.Name = ucName.Text;
            note.Comment = ucComment.Text;

            return note;
        }

        public void Clear()
        {
            ucGroupName.Clear();
            ucCode.Clear();
            ucName.Clear();
            ucComment.Clear();
            // Dropping Tag detaches the bound entity along with the input text.
            this.Tag = null;
        }

        /// <summary>
        /// 清理输入（不包括外键数据的清理）
        /// </summary>
        public void ClearButFK()
        {
            // This control has no foreign-key input, so clearing everything except FK is the same
            // as Clear; the FK property itself is not touched.
            this.Clear();
        }

        /// <summary>
        /// 设置编辑组件内的输入部件是否只读
        /// </summary>
        protected override void ChangedAction(bool readOnly)
        {
            // All four inputs switch together; no field stays editable on its own.
            ucGroupName.ReadOnly = readOnly;
            ucCode.ReadOnly = readOnly;
            ucName.ReadOnly = readOnly;
            ucComment.ReadOnly = readOnly;
        }

        //用于初始化输入数据
        public virtual void InitData()
        {
        }
        #endregion
    }
}
