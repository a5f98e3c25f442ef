/*
 * A Windows Forms user control for adding or editing one DMNFindFields record through six labelled
 * inputs inside a group box. BindData either loads the record by primary key through
 * CommonSrv.LoadEntity or takes a model directly, keeps it in Tag and copies its fields into the
 * inputs. GetData runs the other way, writing the inputs back into the tagged model and choosing
 * its id. Model joins the two by calling GetData before it returns the tagged object.
 * ChangedAction switches read-only on all inputs at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AldaRia.Forms;


using JALNENIA.DMN;
using JALNENIA.SRV;
namespace JALNENIA.Forms
{
    public class UCEditFindFields : UCEditBase, Base.IUCEdit
    {
        public UCEditFindFields()
        {
            InitializeComponent();
            // Every input reports edits through DoTextChanged, which is what lets Model decide
            // whether to re-read the inputs.
            ucCommandId.TextChanged += new System.EventHandler(DoTextChanged);
            ucNodeCode.TextChanged += new System.EventHandler(DoTextChanged);
            ucTableName.TextChanged += new System.EventHandler(DoTextChanged);
            ucFields.TextChanged += new System.EventHandler(DoTextChanged);
            ucName.TextChanged += new System.EventHandler(DoTextChanged);
            ucComment.TextChanged += new System.EventHandler(DoTextChanged);
        }

     

        /// <summary>
        /// Disposing the base control also disposes the child inputs added to its Controls
        /// collection, so only the designer container needs explicit handling here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private AldaRia.Forms.UCDataItem ucCommandId;
        private AldaRia.Forms.UCDataItem ucNodeCode;
        private AldaRia.Forms.UCDataItem ucTableName;
        private AldaRia.Forms.UCDataItem ucFields;
        private AldaRia.Forms.UCDataItem ucName;
        private AldaRia.Forms.UCDataItem ucComment;
        private GroupBox gbClient;


        /// <summary>
        /// Sets the checks for each input. Command id, table name and name are marked Need, and
        /// their patterns require 1 to 200, 1 to 100 and 1 to 50 characters. Node code and comment
        /// allow 0 to 200, and fields is marked Need with a pattern allowing 0 to 2000. The class
        /// [\s\S] matches any character, newlines included, so a 201-character command id fails its
        /// pattern while a multi-line one of 200 passes.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucCommandId = new AldaRia.Forms.UCDataItem();
            this.ucNodeCode = new AldaRia.Forms.UCDataItem();
            this.ucTableName = new AldaRia.Forms.UCDataItem();
            this.ucFields = new AldaRia.Forms.UCDataItem();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.gbClient = new GroupBox();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucCommandId
            // 
            this.ucCommandId.AutoValidated = true;
            this.ucCommandId.DataSource = null;
            this.ucCommandId.DefaultText = "";
            this.ucCommandId.Empty = false;
            this.ucCommandId.LabelText = "命令标识";
            this.ucCommandId.LabelWidth = 54;
            this.ucCommandId.Location = new System.Drawing.Point(20, 23);
            this.ucCommandId.Name = "ucCommandId";
            this.ucCommandId.Need = true;
            this.ucCommandId.ReadOnly = false;
            this.ucCommandId.RegexMessage = "命令标识输入无效，请重新输入！\r\n长度在200内！";
            this.ucCommandId.RegexText = @"^[\s\S]{1,200}$";
            this.ucCommandId.Size = new System.Drawing.Size(263, 21);
            this.ucCommandId.TabIndex = 1;
            this.ucCommandId.Value = "";
            // 
            // ucNodeCode
            // 
            this.ucNodeCode.AutoValidated = true;
            this.ucNodeCode.DataSource = null;
            this.ucNodeCode.DefaultText = "";
            this.ucNodeCode.Empty = false;
            this.ucNodeCode.LabelText = "结点编号";
            this.ucNodeCode.LabelWidth = 54;
            this.ucNodeCode.Location = new System.Drawing.Point(325, 53);
            this.ucNodeCode.Name = "ucNodeCode";
            this.ucNodeCode.Need = false;
            this.ucNodeCode.ReadOnly = false;
            this.ucNodeCode.RegexMessage = "结点编号输入无效，请重新输入！\r\n长度在200内！";
            this.ucNodeCode.RegexText = @"^[\s\S]{0,200}$";
            this.ucNodeCode.Size = new System.Drawing.Size(241, 21);
            this.ucNodeCode.TabIndex = 2;
            this.ucNodeCode.Value = "";
            // 
            // ucTableName
            // 
            this.ucTableName.AutoValidated = true;
            this.ucTableName.DataSource = null;
            this.ucTableName.DefaultText = "";
            this.ucTableName.Empty = false;
            this.ucTableName.LabelText = "表名";
            this.ucTableName.LabelWidth = 54;
            this.ucTableName.Location = new System.Drawing.Point(20, 53);
            this.ucTableName.Name = "ucTableName";
            this.ucTableName.Need = true;
            this.ucTableName.ReadOnly = false;
            this.ucTableName.RegexMessage = "表名输入无效，请重新输入！\r\n长度在100内！";
            this.ucTableName.RegexText = @"^[\s\S]{1,100}$";
            this.ucTableName.Size = new System.Drawing.Size(263, 21);
            this.ucTableName.TabIndex = 3;
            this.ucTableName.Value = "";
            // 
            // ucFields
            // 
            this.ucFields.AutoValidated = true;
            this.ucFields.DataSource = null;
            this.ucFields.DefaultText = "";
            this.ucFields.Empty = false;
            this.ucFields.LabelText = "字段列表";
            this.ucFields.LabelWidth = 54;
            this.ucFields.Location = new System.Drawing.Point(20, 80);
            this.ucFields.Name = "ucFields";
            this.ucFields.Need = true;
            this.ucFields.ReadOnly = false;
            this.ucFields.RegexMessage = "字段列表输入无效，请重新输入！\r\n长度在2000内！";
            this.ucFields.RegexText = @"^[\s\S]{0,2000}$";
            this.ucFields.Size = new System.Drawing.Size(558, 21);
            this.ucFields.TabIndex = 4;
            this.ucFields.Value = "";
            // 
            // ucName
            // 
            this.ucName.AutoValidated = true;
            this.ucName.DataSource = null;
            this.ucName.DefaultText = "";
            this.ucName.Empty = false;
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 54;
            this.ucName.Location = new System.Drawing.Point(325, 20);
            this.ucName.Name = "ucName";
            this.ucName.Need = true;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = @"^[\s\S]{1,50}$";
            this.ucName.Size = new System.Drawing.Size(251, 21);
            this.ucName.TabIndex = 5;
            this.ucName.Value = "";
            // 
            // ucComment
            // 
            this.ucComment.AutoValidated = true;
            this.ucComment.DataSource = null;
            this.ucComment.DefaultText = "";
            this.ucComment.Empty = false;
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 54;
            this.ucComment.Location = new System.Drawing.Point(20, 107);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = @"^[\s\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(546, 21);
            this.ucComment.TabIndex = 6;
            this.ucComment.Value = "";
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucCommandId);
            this.gbClient.Controls.Add(this.ucNodeCode);
            this.gbClient.Controls.Add(this.ucTableName);
            this.gbClient.Controls.Add(this.ucFields);
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Dock = DockStyle.Fill;
            this.gbClient.Location = new Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new Size(595, 142);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "查询字段列表";
            //
            // UCEditFindFields
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditFindFields";
            this.Size = new System.Drawing.Size(595, 142);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IUCEdit 成员
        /// <summary>
        /// 数据模型
        /// </summary>
        public DMNFindFields Model
        {
            get
            {
                // Reading the model first copies any pending edits from the inputs into the tagged
                // object, so callers see what is on screen.
                if (HasChanged)
                {
                    GetData();
                }
                // Returns null when nothing was bound and no edit has set HasChanged, because Tag
                // then holds no DMNFindFields.
                return Tag as DMNFindFields;
            }
        }

        public override void AddInit()
        {
            base.AddInit();
        }

        /// <summary>
        /// 绑定数据，用于修改
        /// </summary>
        /// <param name="Id">主键或外键</param>
        public void BindData(string Id)
        {
            // In foreign-key mode no entity is loaded, so the overload below receives null and
            // only marks the control as having no data.
            DMNFindFields dmn = null;
            // PKBindMode decides how Id is read: as this record's own key, loaded from storage, or
            // as a foreign key stored without any load.
            if (PKBindMode)
            {
                PK = Id;
                dmn = new DMNFindFields();
                dmn.Id = PK;
                // A null result, or one of another type, from the load leaves HasData false in the
                // overload below.
                dmn = CommonSrv.LoadEntity(dmn) as DMNFindFields;
            }
            else
            {
                FK = Id;
            }
            BindData(dmn);
        }

        /// <summary>
        /// 绑定数据，用于修改
        /// </summary>
        /// <param name="dmn">数据模型</param>
        public void BindData(IIdentifiedBase dmn)
        {
            DMNFindFields v = dmn as DMNFindFields;
            if (v != null)
            {
                // Tag holds the bound model; GetData later writes the inputs back into this same
                // object.
                HasData = true;
                // PK comes from the model's own Id, so a model passed straight in keeps that id
                // when GetData runs later.
                PK = dmn.Id;
                v.HasLoaded = true;
                this.Tag = v;
                ucCommandId.Text = v.CommandId;
                ucNodeCode.Text = v.NodeCode;
                ucTableName.Text = v.TableName;
                ucFields.Text = v.Fields;
                ucName.Text = v.Name;
                ucComment.Text = v.Comment;
            }
            else
            {
                HasData = false;
            }
        }

        /// <summary>
        /// 获取数据，用于增加或修改
        /// </summary>
        public IIdentifiedBase GetData()
        {
            // A new model is created only when Data is null; otherwise the existing tagged model
            // is updated in place.
            if (Data == null)
            {
                this.Tag = new DMNFindFields();
            }
            DMNFindFields v = this.Tag as DMNFindFields;
            // An empty or null PK means a new record, so a fresh id is generated; otherwise the
            // bound key is kept.
            v.Id = string.IsNullOrEmpty(PK) ? CommonSrv.GetID() : PK;
            v.CommandId = ucCommandId.Text;
            v.NodeCode = ucNodeCode.Text;
            v.TableName = ucTableName.Text;
            v.Fields = ucFields.Text;
            v.Name = ucName.Text;
            v.Comment = ucComment.Text;
            return v;
        }

        /// <summary>
        /// 清除所有输入框
        /// </summary>
        public void Clear()
        {
            // Only the inputs are emptied; PK and Tag keep their values, so a later GetData still
            // writes into the bound model under its existing key.
            ucCommandId.Clear();
            ucNodeCode.Clear();
            ucTableName.Clear();
            ucFields.Clear();
            ucName.Clear();
            ucComment.Clear();
        }

        /// <summary>
        /// 清除非外键之外的输入框
        /// </summary>
        public void ClearButFK()
        {
            // Every input is cleared here as well, because none of these fields holds the foreign
            // key.
            ucCommandId.Clear();
            ucNodeCode.Clear();
            ucTableName.Clear();
            ucFields.Clear();
            ucName.Clear();
            ucComment.Clear();
        }

        /// <summary>
        /// Applies the read-only switch to all six inputs together so none stays editable while the
        /// rest are locked.
        /// </summary>
        protected override void ChangedAction(bool readOnly)
        {
            ucCommandId.ReadOnly = readOnly;
            ucNodeCode.ReadOnly = readOnly;
            ucTableName.ReadOnly = readOnly;
            ucFields.ReadOnly = readOnly;
            ucName.ReadOnly = readOnly;
            ucComment.ReadOnly = readOnly;
        }

        /// <summary>
        /// Empty here. It exists so that derived controls can override it with their own setup.
        /// </summary>
        public virtual void InitData()
        { }

        #endregion
    }
}
