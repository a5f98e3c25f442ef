/*
 * Two WinForms pieces for editing resource records and changing passwords. UCEditResources keeps a
 * DMNResources entity in Tag: BindData copies it into the fields and turns its Operate bitmask
 * into ticks on checkboxes, and GetData copies the fields and ticks back into the entity. InitData
 * has to build those checkboxes before a bound Operate value can show. FormChangePass is a shared
 * dialog. Callers reset it with InitData and open it with ChangePassword. Each OK or Enter checks
 * the old password, compares the two new entries and calls SRVUsers, and after three tries the
 * next press closes the dialog with Cancel.
 */
namespace JALNENIA.Forms {
    
    
    /// <summary>
    /// Each field is wired to the base class's DoTextChanged, so an edit in any field goes through
    /// the same change handler.
    /// </summary>
    public class UCEditResources : JALNENIA.Forms.UCEditBase, Base.IUCEdit, Base.IUCEditBase {
        
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Required, because Need is true, and its regex allows 1 to 50 characters of any kind,
        /// line breaks included; ucName follows the same rule.
        /// </summary>
        private AldaRia.Forms.UCDataItem ucCode;
        
        private AldaRia.Forms.UCDataItem ucName;
        
        private AldaRia.Forms.UCDataItem ucComment;
        
        /// <summary>
        /// Hidden and never typed into. GetData writes the checkbox bitmask here as decimal text,
        /// which its digits-only regex accepts.
        /// </summary>
        private AldaRia.Forms.UCDataItem ucOperate;
        
        private AldaRia.Forms.UCDataItem ucUrl;
        
        /// <summary>
        /// Hidden. It holds the parent's Id while ucParentName shows the parent's name, and it is
        /// filled by the parent picker, by AddInit or by BindData.
        /// </summary>
        private AldaRia.Forms.UCDataItem ucParentId;
        
        /// <summary>
        /// Clicking its link opens the parent picker in ucParentName_OnLinkClick.
        /// </summary>
        private AldaRia.Forms.UCDataLink ucParentName;
        
        private System.Windows.Forms.GroupBox gbClient;
        /// <summary>
        /// Docked at the bottom of the group box. It holds the operation checkboxes that InitData
        /// creates, and each checkbox's Tag carries one bit value.
        /// </summary>
        private System.Windows.Forms.Panel pnlOperate;
        
        public UCEditResources() {
            this.InitializeComponent();
            // The handlers are attached after InitializeComponent because the items are null until
            // it creates them, so the designer's initial Value assignments do not raise
            // DoTextChanged.
            this.ucCode.TextChanged += new System.EventHandler(this.DoTextChanged);
            this.ucName.TextChanged += new System.EventHandler(this.DoTextChanged);
            this.ucComment.TextChanged += new System.EventHandler(this.DoTextChanged);
            this.ucOperate.TextChanged += new System.EventHandler(this.DoTextChanged);
            this.ucUrl.TextChanged += new System.EventHandler(this.DoTextChanged);
            this.ucParentId.TextChanged += new System.EventHandler(this.DoTextChanged);
            this.ucParentName.TextChanged += new System.EventHandler(this.DoTextChanged);
        }
        
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region 组件设计器生成的代码
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.ucCode = new AldaRia.Forms.UCDataItem();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.ucOperate = new AldaRia.Forms.UCDataItem();
            this.ucUrl = new AldaRia.Forms.UCDataItem();
            this.ucParentId = new AldaRia.Forms.UCDataItem();
            this.ucParentName = new AldaRia.Forms.UCDataLink();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.pnlOperate = new System.Windows.Forms.Panel();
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
            this.ucCode.LabelWidth = 58;
            this.ucCode.Location = new System.Drawing.Point(16, 16);
            this.ucCode.Name = "ucCode";
            this.ucCode.Need = true;
            this.ucCode.ReadOnly = false;
            this.ucCode.RegexMessage = "编码输入无效，请重新输入！\r\n长度在50内！";
            this.ucCode.RegexText = "^[\\s\\S]{1,50}$";
            this.ucCode.Size = new System.Drawing.Size(182, 21);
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
            this.ucName.Location = new System.Drawing.Point(238, 16);
            this.ucName.Name = "ucName";
            this.ucName.Need = true;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{1,50}$";
            this.ucName.Size = new System.Drawing.Size(297, 21);
            this.ucName.TabIndex = 2;
            this.ucName.Value = "";
            // 
            // ucComment
            // 
            this.ucComment.AutoValidated = true;
            this.ucComment.DataSource = null;
            this.ucComment.DefaultText = "";
            this.ucComment.Empty = false;
            this.ucComment.LabelText = "资源说明";
            this.ucComment.LabelWidth = 58;
            this.ucComment.Location = new System.Drawing.Point(210, 43);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "资源说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(325, 21);
            this.ucComment.TabIndex = 3;
            this.ucComment.Value = "";
            // 
            // ucOperate
            // 
            this.ucOperate.AutoValidated = true;
            this.ucOperate.DataSource = null;
            this.ucOperate.DefaultText = "";
            this.ucOperate.Empty = true;
            this.ucOperate.LabelText = "操作";
            this.ucOperate.LabelWidth = 30;
            this.ucOperate.Location = new System.Drawing.Point(411, 111);
            this.ucOperate.Name = "ucOperate";
            this.ucOperate.Need = false;
            this.ucOperate.ReadOnly = false;
            this.ucOperate.RegexMessage = "操作输入无效，必须为数字,请重新输入！";
            this.ucOperate.RegexText = "^\\d+$";
            this.ucOperate.Size = new System.Drawing.Size(178, 21);
            this.ucOperate.TabIndex = 4;
            this.ucOperate.Value = "";
            this.ucOperate.Visible = false;
            // 
            // ucUrl
            // 
            this.ucUrl.AutoValidated = true;
            this.ucUrl.DataSource = null;
            this.ucUrl.DefaultText = "";
            this.ucUrl.Empty = false;
            this.ucUrl.LabelText = "资源地址";
            this.ucUrl.LabelWidth = 58;
            this.ucUrl.Location = new System.Drawing.Point(16, 67);
            this.ucUrl.Name = "ucUrl";
            this.ucUrl.Need = false;
            this.ucUrl.ReadOnly = false;
            this.ucUrl.RegexMessage = "资源地址输入无效，请重新输入！\r\n长度在200内！";
            this.ucUrl.RegexText = "^[\\s\\S]{0,200}$";
            this.ucUrl.Size = new System.Drawing.Size(519, 21);
            this.ucUrl.TabIndex = 5;
            this.ucUrl.Value = "";
            // 
            // ucParentId
            // 
            this.ucParentId.AutoValidated = true;
            this.ucParentId.DataSource = null;
            this.ucParentId.DefaultText = "";
            this.ucParentId.Empty = false;
            this.ucParentId.LabelText = "上级Id";
            this.ucParentId.LabelWidth = 42;
            this.ucParentId.Location = new System.Drawing.Point(227, 111);
            this.ucParentId.Name = "ucParentId";
            this.ucParentId.Need = false;
            this.ucParentId.ReadOnly = false;
            this.ucParentId.RegexMessage = "上级Id输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentId.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentId.Size = new System.Drawing.Size(178, 21);
            this.ucParentId.TabIndex = 10;
            this.ucParentId.Value = "";
            this.ucParentId.Visible = false;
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
            this.ucParentName.Location = new System.Drawing.Point(20, 43);
            this.ucParentName.Name = "ucParentName";
            this.ucParentName.Need = false;
            this.ucParentName.ReadOnly = false;
            this.ucParentName.RegexMessage = "上级名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentName.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentName.Size = new System.Drawing.Size(178, 21);
            this.ucParentName.TabIndex = 11;
            this.ucParentName.Value = "";
            this.ucParentName.OnLinkClick += new System.EventHandler(this.ucParentName_OnLinkClick);
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.pnlOperate);
            this.gbClient.Controls.Add(this.ucCode);
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Controls.Add(this.ucUrl);
            this.gbClient.Controls.Add(this.ucParentName);
            this.gbClient.Controls.Add(this.ucOperate);
            this.gbClient.Controls.Add(this.ucParentId);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 148);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "资源";
            // 
            // pnlOperate
            // 
            this.pnlOperate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlOperate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlOperate.Location = new System.Drawing.Point(3, 94);
            this.pnlOperate.Name = "pnlOperate";
            this.pnlOperate.Size = new System.Drawing.Size(589, 51);
            this.pnlOperate.TabIndex = 12;
            // 
            // UCEditResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditResources";
            this.Size = new System.Drawing.Size(595, 148);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// Gives null when Tag is empty or holds some other type, because of the as cast.
        /// </summary>
        public JALNENIA.DMN.DMNResources Model {
            get {
                // Pending edits are copied into Tag first, so reading Model always returns the
                // entity as currently shown on screen.
                if (this.HasChanged) this.GetData();
                return this.Tag as JALNENIA.DMN.DMNResources;
            }
        }
        
        private void ucParentName_OnLinkClick(object sender, System.EventArgs e) {
            FormSSelResources form = new FormSSelResources();
            // The resource being edited is excluded from the parent list, so a resource cannot be
            // chosen as its own parent.
            form.AddWhere.Add(new JALNENIA.FindEntity("Id", PK, JALNENIA.FindEntityAction.NotEq));
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                // The Name and Id columns of the chosen row are read; Key fills the visible name
                // and Value the hidden id. Cancelling the picker leaves both fields as they were.
                System.Collections.Generic.KeyValuePair<string, string> obj = form.SelectedText("Name", "Id");
                this.ucParentName.Text = obj.Key;
                this.ucParentId.Text = obj.Value;
            }
        }
        
        /// <summary>
        /// Gets the panel ready for a new record. A fresh entity is created only when Data is null,
        /// State is set to "0", and when FK names a resource that resource's id and name are filled
        /// in as the parent.
        /// </summary>
        public override void AddInit() {
            if (this.Data == null) {
                this.Tag = new JALNENIA.DMN.DMNResources();
            }
            this.State = "0";
            //* 上级取自打开本窗口的记录：FK 为上级编号
            if (!string.IsNullOrEmpty(this.FK)) {
                JALNENIA.DMN.DMNResources parent = JALNENIA.SRV.SRVResources.Load(this.FK);
                // A FK that loads nothing leaves the parent fields as they were.
                if (parent != null) {
                    this.ucParentId.Text = parent.Id;
                    this.ucParentName.Text = parent.Name;
                }
            }
            // base.AddInit runs last, after Tag, State and the parent fields are set.
            base.AddInit();
        }
        
        public void BindData(string Id) {
            JALNENIA.DMN.DMNResources entity = null;
			// In PK mode the Id names this resource and is loaded from the service. Otherwise it
			// is only kept as the foreign key and the binding gets null, which sets HasData to
			// false.
			if(this.PKBindMode){
				PK = Id;
				entity = new JALNENIA.DMN.DMNResources();
				entity.Id = this.PK;
				// LoadEntity gets a new entity holding only the Id. A result that is not a
				// DMNResources becomes null through the as cast, so the panel reports no data.
				entity = JALNENIA.SRV.CommonSrv.LoadEntity(entity) as JALNENIA.DMN.DMNResources;
			}else{
				FK = Id;
			}
			this.BindData(entity);
        }
        
        /// <summary>
        /// Null or a non-resource entity only sets HasData to false, and the fields keep what they
        /// showed before.
        /// </summary>
        public void BindData(JALNENIA.DMN.IDMNNamedBase dmn) {
            JALNENIA.DMN.DMNResources entity = dmn as JALNENIA.DMN.DMNResources;
            if (entity != null) {
                this.HasData = true;
                // Keeping the Id in PK makes a later GetData reuse it instead of generating a new
                // key.
                this.PK = dmn.Id;
                entity.HasLoaded = true;
                this.Tag = entity;
                this.State = entity.State;
                this.ucCode.Text = entity.Code;
                this.ucName.Text = entity.Name;
                this.ucComment.Text = entity.Comment;
                this.ucOperate.Text = entity.Operate.ToString();
                this.ucUrl.Text = entity.Url;
                this.ucParentId.Text = entity.ParentId;
                // FK follows the parent id, so ClearButFK keeps the parent fields and they can be
                // reused for the next record.
                this.FK = entity.ParentId;
                this.ucParentName.Text = entity.ParentName;
                this.BindOperate(entity.Operate);
            }else{
                this.HasData = false;
            }
        }
        private void BindOperate(int operate) {
            foreach (System.Windows.Forms.Control c in this.pnlOperate.Controls) {
                 System.Windows.Forms.CheckBox cb = c as System.Windows.Forms.CheckBox;
                if (cb == null) continue;
                 // Each checkbox Tag holds one bit value as text, and the box is checked when that
                 // bit is set in operate. For example, operate 5 checks the boxes tagged 1 and 4.
                 // A Tag that is not numeric makes int.Parse throw.
                 cb.Checked= ((operate & int.Parse(cb.Tag.ToString())) > 0);
            }
        }
        /// <summary>
        /// This is the reverse of BindOperate: it ORs the Tag values of the checked boxes. Boxes
        /// tagged 1 and 4 give 5, and no checked box gives 0.
        /// </summary>
        private int GetOperate() {
            int ret = 0;
            foreach (System.Windows.Forms.Control c in this.pnlOperate.Controls) {
                System.Windows.Forms.CheckBox cb = c as System.Windows.Forms.CheckBox;
                if (cb == null) continue;
                if (cb.Checked) {
                    ret |= int.Parse(cb.Tag.ToString());
                }
            }
            return ret;
        }
        /// <summary>
        /// Copies every field back into the entity held as Data, creating one first when Data is
        /// null. It returns that same instance, so Model and the caller share one object.
        /// </summary>
        public JALNENIA.IIdentifiedBase GetData() {
            if (this.Data == null) {
                this.Tag = new JALNENIA.DMN.DMNResources();
            }
            JALNENIA.DMN.DMNResources entity = Data as JALNENIA.DMN.DMNResources;
            // The hidden ucOperate field is refreshed from the checkboxes before it is parsed, so
            // the parse below sees a number even though the field cannot be edited.
            this.ucOperate.Text = this.GetOperate().ToString();
            // A new Id is generated only when PK is empty, so saving a new record keeps a stable
            // key once PK has been set.
            entity.Id = string.IsNullOrEmpty(PK) ? JALNENIA.SRV.CommonSrv.GetID() : PK;
            entity.Code = this.ucCode.Text;
            entity.Name = this.ucName.Text;
            entity.Comment = this.ucComment.Text;
            entity.Operate = int.Parse(this.ucOperate.Text);
            entity.Url = this.ucUrl.Text;
            // A blank or whitespace-only parent id is stored as null rather than "", so a
            // top-level resource has no parent.
            if (this.ucParentId.Text.Trim() == "") entity.ParentId = null;
            else entity.ParentId = this.ucParentId.Text;
            entity.ParentName = this.ucParentName.Text;
            return entity;
        }
        
        /// <summary>
        /// Empties every field, the parent included, and drops the entity from Tag. The operation
        /// checkboxes are not reset here, and GetData rebuilds ucOperate from them.
        /// </summary>
        public void Clear() {
            this.ucCode.Clear();
            this.ucName.Clear();
            this.ucComment.Clear();
            this.ucOperate.Clear();
            this.ucUrl.Clear();
            this.ucParentId.Clear();
            this.ucParentName.Clear();
            this.Tag = null;
        }
        
        /// <summary>
        /// Unlike Clear, this keeps the parent id and name, the entity in Tag and PK, so the next
        /// entry stays under the same parent.
        /// </summary>
        public void ClearButFK() {
            this.ucCode.Clear();
            this.ucName.Clear();
            this.ucComment.Clear();
            this.ucOperate.Clear();
            this.ucUrl.Clear();
        }
        
        /// <summary>
        /// Applies one read-only flag to all seven data items, the hidden ones included.
        /// </summary>
        protected override void ChangedAction(bool readOnly) {
            this.ucCode.ReadOnly = readOnly;
            this.ucName.ReadOnly = readOnly;
            this.ucComment.ReadOnly = readOnly;
            this.ucOperate.ReadOnly = readOnly;
            this.ucUrl.ReadOnly = readOnly;
            this.ucParentId.ReadOnly = readOnly;
            this.ucParentName.ReadOnly = readOnly;
            // The checkboxes are not UCDataItems, so read-only mode has to disable their panel
            // instead of setting ReadOnly.
            this.pnlOperate.Enabled = !readOnly;
        }
        
        /// <summary>
        /// The checkboxes are built from the "LZ权限操作" dictionary and each one is wired to
        /// DoTextChanged, so ticking an operation marks the panel as changed. This must run before
        /// BindOperate, because BindOperate only sets the checkboxes that already exist.
        /// </summary>
        public virtual void InitData() {
            // BindCheckBoxValue has to leave a numeric Tag on every checkbox it adds, because
            // BindOperate and GetOperate read those Tags with int.Parse.
            System.Data.DataTable dt = JALNENIA.SRV.ConfigHelper.LoadDictionary("LZ权限操作");
            JALNENIA.Forms.UCGUIHelper.BindCheckBoxValue(this.pnlOperate, dt,50 , 20, 500);
            foreach (System.Windows.Forms.Control c in this.pnlOperate.Controls) {
                System.Windows.Forms.CheckBox cb = c as System.Windows.Forms.CheckBox;
                if (cb == null) continue;
     
                cb.CheckedChanged += new System.EventHandler(this.DoTextChanged);
            }
        }
    }
    

    /// <summary>
    /// Modal dialog that changes one user's password. The shared copy comes from Instance;
    /// ChangePassword records the user and shows it, and each OK or Enter runs DoChangePassword,
    /// which counts tries and sets DialogResult.
    /// </summary>
    internal class FormChangePass : JALNENIA.Forms.FormDialog {
        
        /// <summary>
        /// The shared dialog that Instance returns, rebuilt there after disposal.
        /// </summary>
        private static JALNENIA.Forms.FormChangePass m_instance = null;
        
        private const int MAX_LOGIN_TIMES = 3;
       
        private System.Windows.Forms.TextBox txtUserId;
        
        private System.Windows.Forms.Label label1;
        
        private System.Windows.Forms.Label label2;
        
        private System.Windows.Forms.PictureBox pictureBox1;
        
        private System.Windows.Forms.TextBox txtNewPass1;
        
        private System.Windows.Forms.TextBox txtNewPass2;
        
        private System.Windows.Forms.Label label3;
        
        private System.Windows.Forms.TextBox txtOldPass;
        
        /// <summary>
        /// Set only from the fingerprint command's result in btnSMZW_Click; while it is true the
        /// old password is not checked.
        /// </summary>
        private bool isSuccess = false;
        
        /// <summary>
        /// Counts OK or Enter presses since the last InitData, and DoChangePassword compares it
        /// with MAX_LOGIN_TIMES.
        /// </summary>
        private int loginTimes = 0;
        
        private System.ComponentModel.Container components = null;
        
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Hidden by its designer settings; its click runs the fingerprint command.
        /// </summary>
        private System.Windows.Forms.Button btnSMZW;
        
        /// <summary>
        /// The user whose old password is checked and whose password is changed. ChangePassword
        /// sets it, and the read-only txtUserId only displays it.
        /// </summary>
        private string oldUserId = "";
        
        /// <summary>
        /// Stored by ChangePassword and cleared by InitData. DoChangePassword checks the typed
        /// txtOldPass instead.
        /// </summary>
        private string oldPass = "";
        
        public FormChangePass() {
            this.InitializeComponent();
            this.txtOldPass.Focus();
        }
        
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChangePass));
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtNewPass1 = new System.Windows.Forms.TextBox();
            this.txtNewPass2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtOldPass = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnSMZW = new System.Windows.Forms.Button();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(302, 11);
            this.btnOk.TabIndex = 5;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(406, 11);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = false;
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Size = new System.Drawing.Size(478, 32);
            this.lblTitle.Text = "　　修改用户密码，修改成功后，下次启动系统时生效";
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(500, 52);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(500, 48);
            // 
            // txtUserId
            // 
            this.txtUserId.BackColor = System.Drawing.Color.White;
            this.txtUserId.Location = new System.Drawing.Point(282, 99);
            this.txtUserId.Name = "txtUserId";
            this.txtUserId.ReadOnly = true;
            this.txtUserId.Size = new System.Drawing.Size(168, 21);
            this.txtUserId.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(211, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "用户帐号：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(211, 192);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "  新密码：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 58);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(115, 229);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // txtNewPass1
            // 
            this.txtNewPass1.Location = new System.Drawing.Point(282, 188);
            this.txtNewPass1.Name = "txtNewPass1";
            this.txtNewPass1.PasswordChar = '*';
            this.txtNewPass1.Size = new System.Drawing.Size(168, 21);
            this.txtNewPass1.TabIndex = 3;
            this.txtNewPass1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewPass1_KeyDown);
            // 
            // txtNewPass2
            // 
            this.txtNewPass2.Location = new System.Drawing.Point(282, 231);
            this.txtNewPass2.Name = "txtNewPass2";
            this.txtNewPass2.PasswordChar = '*';
            this.txtNewPass2.Size = new System.Drawing.Size(168, 21);
            this.txtNewPass2.TabIndex = 4;
            this.txtNewPass2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNewPass2_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(200, 235);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "新密码确认：";
            // 
            // txtOldPass
            // 
            this.txtOldPass.Location = new System.Drawing.Point(282, 144);
            this.txtOldPass.Name = "txtOldPass";
            this.txtOldPass.PasswordChar = '*';
            this.txtOldPass.Size = new System.Drawing.Size(168, 21);
            this.txtOldPass.TabIndex = 2;
            this.txtOldPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtOldPass_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(211, 148);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "  原密码：";
            // 
            // btnSMZW
            // 
            this.btnSMZW.Location = new System.Drawing.Point(457, 136);
            this.btnSMZW.Name = "btnSMZW";
            this.btnSMZW.Size = new System.Drawing.Size(39, 36);
            this.btnSMZW.TabIndex = 12;
            this.btnSMZW.Text = "扫描指纹";
            this.btnSMZW.UseVisualStyleBackColor = true;
            this.btnSMZW.Visible = false;
            this.btnSMZW.Click += new System.EventHandler(this.btnSMZW_Click);
            // 
            // FormChangePass
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(500, 349);
            this.Controls.Add(this.btnSMZW);
            this.Controls.Add(this.txtOldPass);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNewPass2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNewPass1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUserId);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangePass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.Controls.SetChildIndex(this.pnlTop, 0);
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.txtUserId, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.txtNewPass1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.txtNewPass2, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.txtOldPass, 0);
            this.Controls.SetChildIndex(this.btnSMZW, 0);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        
        /// <summary>
        /// Closing a modal dialog this way makes ShowDialog return Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Enter moves the focus from the old password to the first new one and then to the
        /// confirmation, in the same order as the tab indexes.
        /// </summary>
        private void txtOldPass_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) this.txtNewPass1.Focus();
        }

        private void txtNewPass1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == System.Windows.Forms.Keys.Return) this.txtNewPass2.Focus();
        }

        private void txtNewPass2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Enter in the confirm box submits the form directly, so it counts as a try just like
            // the OK button.
            if (e.KeyCode == System.Windows.Forms.Keys.Return) this.btnOk_Click(sender, e);
        }
        
        private void btnOk_Click(object sender, System.EventArgs e) {
            this.DoChangePassword();
        }
        
        private void DoChangePassword() {
            // Every press of OK or Enter counts as one try, including presses rejected for an
            // empty or mismatched new password. After MAX_LOGIN_TIMES (3) tries the next press
            // sets DialogResult to Cancel and closes the dialog.
            if (this.loginTimes < MAX_LOGIN_TIMES) {
                this.loginTimes++;
                // DialogResult is reset to None before validating so that a failed attempt leaves
                // the dialog open; only the success branch below sets OK.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                // The old password is only checked when the fingerprint scan has not already set
                // isSuccess; a successful scan skips the check entirely.
                if ( !isSuccess  && JALNENIA.SRV.SRVUsers.CheckUser(this.oldUserId, this.txtOldPass.Text) != 1) {
                    JALNENIA.Forms.UCGUIHelper.MessageToUserError("原密码输入错误！");
                } else if (this.txtNewPass1.Text == "") {
                    JALNENIA.Forms.UCGUIHelper.MessageToUserError("新密码不能为空！");
                } else if (this.txtNewPass1.Text != this.txtNewPass2.Text) {
                    JALNENIA.Forms.UCGUIHelper.MessageToUserError("两次新密码输入不一致！");
                } else {
                    bool ret = false;
                    try {
                        // txtNewPass2 is sent, which equals txtNewPass1 by this point, and a
                        // ChangePassword result above zero counts as success.
                        ret = JALNENIA.SRV.SRVUsers.ChangePassword(this.oldUserId, this.txtNewPass2.Text) > 0;
                        JALNENIA.Forms.UCGUIHelper.MessageToUser(string.Format("修改密码{0}！", ret ? "成功" : "失败"));
                    } catch (System.Exception e1) {
                        JALNENIA.Forms.UCGUIHelper.MessageToUserError(e1.Message);
                    }
                    // Any exception from ChangePassword leaves ret false, so the dialog stays open
                    // and the attempt still counts against the retry limit.
                    if (ret) this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    else this.DialogResult = System.Windows.Forms.DialogResult.None;
                }
            } else {
                JALNENIA.Forms.UCGUIHelper.MessageToUserError("重试次数太多，系统将自动退出！");
                // Setting DialogResult on a modal form closes it, so ShowDialog returns Cancel
                // here and the caller decides what follows.
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
        }
        
        public static FormChangePass Instance {
            get {
                // The cached dialog is rebuilt once it has been disposed, so callers always get a
                // usable form. Counters and fields from an earlier use survive until InitData is
                // called.
                if (m_instance == null || m_instance.IsDisposed) {
                    m_instance = new FormChangePass();
                }
                return m_instance;
            }
        }
        
        /// <summary>
        /// This should run before ChangePassword on a reused instance; otherwise the retry count
        /// and old password fields carry over. isSuccess is also reset here, so a fingerprint
        /// success from a previous use does not skip the old password check.
        /// </summary>
        public void InitData() {
            this.loginTimes = 0;
            this.isSuccess = false;
            this.oldUserId = "";
            this.oldPass = "";
            this.txtUserId.Clear();
            this.txtNewPass1.Clear();
            this.txtNewPass2.Clear();
            this.txtOldPass.Clear();
        }
        
        /// <summary>
        /// Blocks until the dialog closes. ShowDialog's result is discarded, so the outcome stays
        /// in the form's DialogResult.
        /// </summary>
        public void ChangePassword(string userId, string password) {
            this.oldUserId = userId;
            this.txtUserId.Text = userId;
            this.oldPass = password;
            this.ShowDialog();
        }

        private void btnSMZW_Click(object sender, System.EventArgs e) {
            // The fingerprint command swaps the meaning of Owner: it receives the user id as a
            // string and must put a bool back there. Any other type makes the cast below throw.
            ICSharpCode.Core.ICommand command = ICSharpCode.Core.AddInTree.BuildItem("/Workbench/MainMenu/Loin/Zwcj",null) as ICSharpCode.Core.ICommand;
            command.Owner = this.txtUserId.Text;
            command.Run();
            isSuccess = (bool)command.Owner;
        }
    }
}
