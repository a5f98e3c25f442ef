/*
 * A user control that edits one business message record through seven boxes inside a group box.
 * BindData either loads the record by key or only stores a foreign key, then fills the boxes,
 * showing sender and receiver as display names and both dates as yyyy-MM-dd. Edits raise
 * DoTextChanged, and Model or GetData copies the box values back onto the entity held in Tag.
 * Sender and receiver are copied back only when that entity was not loaded by BindData.
 * ChangedAction switches every box between read-only and editable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
namespace JALNENIA.Forms
{
    /// <summary>
    /// 命名：UCEdit+表名
    /// </summary>
    public class UCEditBLLMessages : UCEditBase, Base.IUCEdit, Base.IUCEditBase
    {
        /// <summary>
        /// The seven input boxes are all children of gbClient, and each checks its text against the
        /// RegexText set in InitializeComponent, for example at most 50 characters for type and 200
        /// for related data.
        /// </summary>
        private AldaRia.Forms.UCDataItem ucType;
        private AldaRia.Forms.UCDataItem ucData;
        private AldaRia.Forms.UCDataDateTime ucCreateTime;
        private System.Windows.Forms.GroupBox gbClient;
        private AldaRia.Forms.UCDataDateTime ucReadTime;
        private AldaRia.Forms.UCDataItem ucReceiver;
        private AldaRia.Forms.UCDataItem ucSender;
        private AldaRia.Forms.UCDataMemo ucContent;
        private string ruid;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UCEditBLLMessages()
        {
            // This must run first, because it creates the boxes that the handlers below attach to;
            // subscribing earlier would dereference null fields.
            InitializeComponent();

            // Every field reports edits through DoTextChanged, so a change in any of the seven
            // boxes is seen.
            this.ucSender.TextChanged += new EventHandler(DoTextChanged);
            this.ucReceiver.TextChanged += new EventHandler(DoTextChanged);
            this.ucContent.TextChanged += new EventHandler(DoTextChanged);
            this.ucType.TextChanged += new EventHandler(DoTextChanged);
            this.ucData.TextChanged += new EventHandler(DoTextChanged);
            this.ucCreateTime.TextChanged += new EventHandler(DoTextChanged);
            this.ucReadTime.TextChanged += new EventHandler(DoTextChanged);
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
            this.ucType = new AldaRia.Forms.UCDataItem();
            this.ucData = new AldaRia.Forms.UCDataItem();
            this.ucCreateTime = new AldaRia.Forms.UCDataDateTime();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucContent = new AldaRia.Forms.UCDataMemo();
            this.ucSender = new AldaRia.Forms.UCDataItem();
            this.ucReceiver = new AldaRia.Forms.UCDataItem();
            this.ucReadTime = new AldaRia.Forms.UCDataDateTime();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucType
            // 
            this.ucType.AutoValidated = true;
            this.ucType.DataSource = null;
            this.ucType.DefaultText = "";
            this.ucType.Empty = false;
            this.ucType.IsValid = false;
            this.ucType.LabelText = "类型";
            this.ucType.LabelWidth = 30;
            this.ucType.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucType.Location = new System.Drawing.Point(400, 50);
            this.ucType.Name = "ucType";
            this.ucType.Need = false;
            this.ucType.ReadOnly = false;
            this.ucType.RegexMessage = "类型输入无效，请重新输入！\r\n长度在50内！";
            this.ucType.RegexText = "^[\\s\\S]{0,50}$";
            this.ucType.Size = new System.Drawing.Size(178, 21);
            this.ucType.TabIndex = 4;
            this.ucType.Value = "";
            // 
            // ucData
            // 
            this.ucData.AutoValidated = true;
            this.ucData.DataSource = null;
            this.ucData.DefaultText = "";
            this.ucData.Empty = false;
            this.ucData.IsValid = false;
            this.ucData.LabelText = "相关数据";
            this.ucData.LabelWidth = 54;
            this.ucData.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucData.Location = new System.Drawing.Point(8, 83);
            this.ucData.Name = "ucData";
            this.ucData.Need = false;
            this.ucData.ReadOnly = false;
            this.ucData.RegexMessage = "相关数据输入无效，请重新输入！\r\n长度在200内！";
            this.ucData.RegexText = "^[\\s\\S]{0,200}$";
            this.ucData.Size = new System.Drawing.Size(570, 21);
            this.ucData.TabIndex = 5;
            this.ucData.Value = "";
            // 
            // ucCreateTime
            // 
            this.ucCreateTime.AutoValidated = true;
            this.ucCreateTime.DataSource = null;
            this.ucCreateTime.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Empty;
            this.ucCreateTime.DefaultText = "";
            this.ucCreateTime.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucCreateTime.Empty = true;
            this.ucCreateTime.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucCreateTime.IsValid = false;
            this.ucCreateTime.LabelText = "发送时间";
            this.ucCreateTime.LabelWidth = 54;
            this.ucCreateTime.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCreateTime.Location = new System.Drawing.Point(214, 52);
            this.ucCreateTime.Name = "ucCreateTime";
            this.ucCreateTime.Need = false;
            this.ucCreateTime.ReadOnly = false;
            this.ucCreateTime.RegexMessage = "创建时间输入无效，请重新输入！";
            this.ucCreateTime.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1,2}:\\d{1,2}:\\d{1,2})$";
            this.ucCreateTime.Size = new System.Drawing.Size(178, 21);
            this.ucCreateTime.TabIndex = 9;
            this.ucCreateTime.Value = "1900-01-01 05:11:51";
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucContent);
            this.gbClient.Controls.Add(this.ucSender);
            this.gbClient.Controls.Add(this.ucReceiver);
            this.gbClient.Controls.Add(this.ucType);
            this.gbClient.Controls.Add(this.ucData);
            this.gbClient.Controls.Add(this.ucCreateTime);
            this.gbClient.Controls.Add(this.ucReadTime);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 239);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "业务消息";
            // 
            // ucContent
            // 
            this.ucContent.AutoValidate = AutoValidate.Disable;
            this.ucContent.AutoValidated = true;
            this.ucContent.DataSource = null;
            this.ucContent.DefaultText = "";
            this.ucContent.Empty = false;
            this.ucContent.IsValid = false;
            this.ucContent.LabelText = "内   容";
            this.ucContent.LabelWidth = 50;
            this.ucContent.LableAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ucContent.Location = new System.Drawing.Point(11, 116);
            this.ucContent.Name = "ucContent";
            this.ucContent.Need = false;
            this.ucContent.ReadOnly = false;
            this.ucContent.RegexMessage = "ggbh输入无效，请重新输入！\r\n长度在50内！";
            this.ucContent.RegexText = "^[\\s\\S]{1,50}$";
            this.ucContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ucContent.Size = new System.Drawing.Size(567, 101);
            this.ucContent.TabIndex = 14;
            this.ucContent.Value = "";
            // 
            // ucSender
            // 
            this.ucSender.AutoValidated = true;
            this.ucSender.DataSource = null;
            this.ucSender.DefaultText = "";
            this.ucSender.Empty = false;
            this.ucSender.IsValid = false;
            this.ucSender.LabelText = "发送人";
            this.ucSender.LabelWidth = 42;
            this.ucSender.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucSender.Location = new System.Drawing.Point(20, 22);
            this.ucSender.Name = "ucSender";
            this.ucSender.Need = false;
            this.ucSender.ReadOnly = true;
            this.ucSender.RegexMessage = "接收人输入无效，请重新输入！\r\n长度在100内！";
            this.ucSender.RegexText = "^[\\s\\S]{0,100}$";
            this.ucSender.Size = new System.Drawing.Size(178, 21);
            this.ucSender.TabIndex = 13;
            this.ucSender.Value = "";
            // 
            // ucReceiver
            // 
            this.ucReceiver.AutoValidated = true;
            this.ucReceiver.DataSource = null;
            this.ucReceiver.DefaultText = "";
            this.ucReceiver.Empty = false;
            this.ucReceiver.IsValid = false;
            this.ucReceiver.LabelText = "接收人";
            this.ucReceiver.LabelWidth = 42;
            this.ucReceiver.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucReceiver.Location = new System.Drawing.Point(20, 52);
            this.ucReceiver.Name = "ucReceiver";
            this.ucReceiver.Need = false;
            this.ucReceiver.ReadOnly = true;
            this.ucReceiver.RegexMessage = "接收人输入无效，请重新输入！\r\n长度在100内！";
            this.ucReceiver.RegexText = "^[\\s\\S]{0,100}$";
            this.ucReceiver.Size = new System.Drawing.Size(178, 21);
            this.ucReceiver.TabIndex = 2;
            this.ucReceiver.Value = "";
            // 
            // ucReadTime
            // 
            this.ucReadTime.AutoValidated = true;
            this.ucReadTime.DataSource = null;
            this.ucReadTime.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Empty;
            this.ucReadTime.DefaultText = "";
            this.ucReadTime.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucReadTime.Empty = true;
            this.ucReadTime.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucReadTime.IsValid = false;
            this.ucReadTime.LabelText = "阅读时间";
            this.ucReadTime.LabelWidth = 54;
            this.ucReadTime.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucReadTime.Location = new System.Drawing.Point(214, 22);
            this.ucReadTime.Name = "ucReadTime";
            this.ucReadTime.Need = false;
            this.ucReadTime.ReadOnly = false;
            this.ucReadTime.RegexMessage = "阅读时间输入无效，请重新输入！";
            this.ucReadTime.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1,2}:\\d{1,2}:\\d{1,2})$";
            this.ucReadTime.Size = new System.Drawing.Size(178, 21);
            this.ucReadTime.TabIndex = 10;
            this.ucReadTime.Value = "1900-01-01 05:11:51";
            // 
            // UCEditBLLMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditBLLMessages";
            this.Size = new System.Drawing.Size(595, 239);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// This returns the sender box text, which holds the display name set during binding.
        /// </summary>
        public string Ruid
        {
            get { return this.ucSender.Text; }
        }

        #region 属性

        /// <summary>
        /// With no pending change and no entity in Tag, the cast below returns null.
        /// </summary>
        public DMNBLLMessages Model
        {
            get
            {
                // Pending edits are pushed into the Tag entity first, so callers always get the
                // current screen values.
                if (HasChanged)
                    this.GetData();
                return this.Tag as DMNBLLMessages;
            }
        }
        #endregion

        #region 方法

        public override void AddInit()
        {
            base.AddInit();
        }

        /// <summary>
        /// 重新绑定
        /// </summary>
        public void BindData(string Id)
        {
            DMNBLLMessages dmn = null;
            // In PK mode the record is loaded by key. In FK mode only the foreign key is stored,
            // and null is passed on, which leaves HasData false.
            if (PKBindMode)
            {
                PK = Id;
                dmn = new DMNBLLMessages();
                dmn.Id = PK;
                // If the loader returns null or another type, the as-cast yields null, and the
                // overload below then clears HasData.
                dmn = CommonSrv.LoadEntity(dmn) as DMNBLLMessages;
            }
            else
            {
                FK = Id;
            }
            BindData(dmn);
        }
        public void BindData(IDMNNamedBase dmn)
        {
            // Any other entity type, or null, falls to the else branch.
            DMNBLLMessages fd = dmn as DMNBLLMessages;
            if (fd != null)
            {
                // Marking the entity as loaded and storing it in Tag lets GetData and Model reuse
                // this instance instead of creating a new one.
                HasData = true;
                this.PK = dmn.Id;
                fd.HasLoaded = true;
                this.Tag = fd;
                if (this.ucSender.Text != null)
                {
                    // The box shows the display name from GetCName, not the raw Sender value
                    // stored on the record.
                    this.ucSender.Text = SRV.SRVBLLMessages.GetCName(fd.Sender);

                }
                if (this.ucReceiver.Text != null)
                {
                    this.ucReceiver.Text = SRV.SRVBLLMessages.GetCName(fd.Receiver);

                }
                // Content, type and data are shown unchanged, with no name lookup.
                this.ucContent.Text =fd.Content;
                this.ucType.Text = fd.Type;
                this.ucData.Text = fd.Data;

                // A record whose CreateTime is unset (default DateTime) shows today's date
                // instead. The check compares the culture-formatted text, so it matches only when
                // the current culture renders the default value exactly as "0001-1-1 0:00:00".
                if (fd.CreateTime.ToString() == "0001-1-1 0:00:00")
                {
                    ucCreateTime.Text = DateTime.Now.ToString("yyyy-MM-dd");
                }
                else
                {
                    // Only the date part is shown, so a record created at 14:30 comes back from
                    // GetData with a midnight time, because TryParse reads "yyyy-MM-dd" as 00:00.
                    ucCreateTime.Text = fd.CreateTime.ToString("yyyy-MM-dd");
                }

                // An unset ReadTime leaves the read date box empty.
                if (fd.ReadTime.ToString() == "0001-1-1 0:00:00")
                {
                    ucReadTime.Clear();
                }
                else
                {
                    ucReadTime.Text = fd.ReadTime.ToString("yyyy-MM-dd");
                }
            }
            else
            {
                // Tag and PK keep whatever an earlier bind left in them, so a later GetData may
                // still write onto that earlier entity.
                HasData = false;
            }
        }
        /// <summary>
        /// 用户界面获取要添加或者更处的数据
        /// </summary>
        public IIdentifiedBase GetData()
        {
            // With nothing bound yet, a fresh entity is placed in Tag before the fields are copied
            // onto it.
            if (Data == null)
            {
                this.Tag = new DMNBLLMessages();
            }
            DMNBLLMessages fd = Data as DMNBLLMessages;
            // A new ID is generated only when no key is bound. Otherwise the bound PK is kept, so
            // an edit updates the same record.
            fd.Id = string.IsNullOrEmpty(PK) ? CommonSrv.GetID() : PK;

            // After BindData the sender and receiver boxes hold display names, not stored values,
            // so copying them back would overwrite the record's real Sender and Receiver; only new
            // entities take them from the screen.
            if (!fd.HasLoaded)
            {
                fd.Sender = this.ucSender.Text;
                fd.Receiver = this.ucReceiver.Text;
            }
            // These three fields are always overwritten, even with empty text after Clear.
            fd.Content = this.ucContent.Text;
            fd.Type = this.ucType.Text;
            fd.Data = this.ucData.Text;
            // An empty or unparseable date box, for example after Clear, keeps the entity's value.
            DateTime createTime;
            if (DateTime.TryParse(this.ucCreateTime.Text, out createTime))
                fd.CreateTime = createTime;
            DateTime readTime;
            if (DateTime.TryParse(this.ucReadTime.Text, out readTime))
                fd.ReadTime = readTime;

            return fd;
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        public void Clear()
        {
            // Only the boxes are reset; Tag and PK stay as they were, so a following GetData keeps
            // the bound Id and, since the date boxes no longer parse, the entity's existing dates.
            this.ucSender.Clear();
            this.ucReceiver.Clear();
            this.ucContent.Clear();
            this.ucType.Clear();
            this.ucData.Clear();
            this.ucCreateTime.Clear();
            this.ucReadTime.Clear();

        }
        /// <summary>
        /// This clears the same seven boxes as Clear, and neither method changes FK.
        /// </summary>
        public void ClearButFK()
        {
            this.ucSender.Clear();
            this.ucReceiver.Clear();
            this.ucContent.Clear();
            this.ucType.Clear();
            this.ucData.Clear();
            this.ucCreateTime.Clear();
            this.ucReadTime.Clear();

        }
        protected override void ChangedAction(bool readOnly)
        {
            // This overrides the designer setting, so passing false makes the sender and receiver
            // boxes editable too.
            this.ucSender.ReadOnly = readOnly;
            this.ucReceiver.ReadOnly = readOnly;
            this.ucContent.ReadOnly = readOnly;
            this.ucType.ReadOnly = readOnly;
            this.ucData.ReadOnly = readOnly;
            this.ucCreateTime.ReadOnly = readOnly;
            this.ucReadTime.ReadOnly = readOnly;

        }
        /// <summary>
        /// The body is empty here; being virtual, it can be overridden by a derived control.
        /// </summary>
        public virtual void InitData()
        { 
            
        }

        #endregion
    }
}
