namespace JALNENIA.Forms
{
    partial class FormEditExBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imButton;
        protected System.Windows.Forms.Button btnPrint;
        protected System.Windows.Forms.Button btnEdit;
        protected System.Windows.Forms.Button btnNew;
        protected System.Windows.Forms.Button btnDel;
        protected System.Windows.Forms.Button btnAudit;
        protected System.Windows.Forms.Button btnReAdd;
        private System.Windows.Forms.ToolTip toolTip1;
        protected System.Windows.Forms.Button btnRollback;
        protected System.Windows.Forms.Button btnTempSave;
        protected System.Windows.Forms.Button btnCommit;
        protected System.Windows.Forms.Button btnGetBack;

        private const string AUDIT_LOCK_ICON = "Icons.Lock";
        private const string AUDIT_UNLOCK_ICON = "Icons.Unlock";

        private const string AUDIT_LOCK_TEXT = "审定";
        private const string AUDIT_UNLOCK_TEXT = "解审";

        #region 组件设计器生成的代码

        /// <summary>
        /// 释放所有正在使用的资源。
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new
System.ComponentModel.ComponentResourceManager(typeof(FormEditExBase));
            this.btnNew = new System.Windows.Forms.Button();
            this.imButton = new System.Windows.Forms.ImageList(this.components);
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnAudit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnReAdd = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnRollback = new System.Windows.Forms.Button();
            this.btnTempSave = new System.Windows.Forms.Button();
            this.btnCommit = new System.Windows.Forms.Button();
            this.btnGetBack = new System.Windows.Forms.Button();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnGetBack);
            this.pnlBottom.Controls.Add(this.btnDel);
            this.pnlBottom.Controls.Add(this.btnAudit);
            this.pnlBottom.Controls.Add(this.btnPrint);
            this.pnlBottom.Controls.Add(this.btnEdit);
            this.pnlBottom.Controls.Add(this.btnReAdd);
            this.pnlBottom.Controls.Add(this.btnNew);
            this.pnlBottom.Controls.Add(this.btnRollback);
            this.pnlBottom.Controls.Add(this.btnTempSave);
            this.pnlBottom.Controls.Add(this.btnCommit);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlBottom.Location = new System.Drawing.Point(0, 4);
            this.pnlBottom.Controls.SetChildIndex(this.btnCommit, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnTempSave, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnRollback, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnNew, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnReAdd, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnEdit, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnPrint, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnAudit, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnDel, 0);
            this.pnlBottom.Controls.SetChildIndex(this.btnGetBack, 0);
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSave.ImageIndex = 2;
            this.btnSave.ImageList = this.imButton;
            this.btnSave.Location = new System.Drawing.Point(275, 0);
            this.btnSave.Size = new System.Drawing.Size(51, 44);
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSave.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCancel.ImageIndex = 6;
            this.btnCancel.ImageList = this.imButton;
            this.btnCancel.Location = new System.Drawing.Point(603, 0);
            this.btnCancel.Size = new System.Drawing.Size(68, 44);
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.Visible = false;
            // 
            // btnNew
            // 
            this.btnNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNew.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNew.ImageIndex = 12;
            this.btnNew.ImageList = this.imButton;
            this.btnNew.Location = new System.Drawing.Point(165, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(55, 44);
            this.btnNew.TabIndex = 20;
            this.btnNew.Text = "新增";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Visible = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            //
            // imButton
            //
            this.imButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imButton.ImageStream")));
            this.imButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imButton.Images.SetKeyName(0, "");
            this.imButton.Images.SetKeyName(1, "");
            this.imButton.Images.SetKeyName(2, "");
            this.imButton.Images.SetKeyName(3, "");
            this.imButton.Images.SetKeyName(4, "");
            this.imButton.Images.SetKeyName(5, "");
            this.imButton.Images.SetKeyName(6, "");
            this.imButton.Images.SetKeyName(7, "");
            this.imButton.Images.SetKeyName(8, "");
            this.imButton.Images.SetKeyName(9, "");
            this.imButton.Images.SetKeyName(10, "");
            this.imButton.Images.SetKeyName(11, "");
            this.imButton.Images.SetKeyName(12, "new.ico");
            this.imButton.Images.SetKeyName(13, "rollback.ico");
            this.imButton.Images.SetKeyName(14, "commit.ico");
            this.imButton.Images.SetKeyName(15, "draft.ico");
            // 
            // btnEdit
            // 
            this.btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnEdit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEdit.ImageIndex = 4;
            this.btnEdit.ImageList = this.imButton;
            this.btnEdit.Location = new System.Drawing.Point(326, 0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(55, 44);
            this.btnEdit.TabIndex = 21;
            this.btnEdit.Text = "编辑";
            this.btnEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPrint.ImageIndex = 8;
            this.btnPrint.ImageList = this.imButton;
            this.btnPrint.Location = new System.Drawing.Point(381, 0);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(55, 44);
            this.btnPrint.TabIndex = 22;
            this.btnPrint.Text = "打印";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnAudit
            // 
            this.btnAudit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnAudit.Image = ((System.Drawing.Image)(resources.GetObject("btnAudit.Image")));
            this.btnAudit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAudit.Location = new System.Drawing.Point(436, 0);
            this.btnAudit.Name = "btnAudit";
            this.btnAudit.Size = new System.Drawing.Size(55, 44);
            this.btnAudit.TabIndex = 24;
            this.btnAudit.Text = AUDIT_LOCK_TEXT;
            this.btnAudit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAudit.UseVisualStyleBackColor = true;
            this.btnAudit.Visible = false;
            this.btnAudit.Click += new System.EventHandler(this.btnAudit_Click);
            // 
            // btnDel
            // 
            this.btnDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDel.ImageIndex = 5;
            this.btnDel.ImageList = this.imButton;
            this.btnDel.Location = new System.Drawing.Point(491, 0);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(55, 44);
            this.btnDel.TabIndex = 25;
            this.btnDel.Text = "删除";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Visible = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnReAdd
            // 
            this.btnReAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReAdd.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReAdd.ImageIndex = 0;
            this.btnReAdd.ImageList = this.imButton;
            this.btnReAdd.Location = new System.Drawing.Point(220, 0);
            this.btnReAdd.Name = "btnReAdd";
            this.btnReAdd.Size = new System.Drawing.Size(55, 44);
            this.btnReAdd.TabIndex = 26;
            this.btnReAdd.Text = "继续";
            this.btnReAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnReAdd, "继续新增");
            this.btnReAdd.UseVisualStyleBackColor = true;
            this.btnReAdd.Visible = false;
            this.btnReAdd.Click += new System.EventHandler(this.btnReAdd_Click);
            // 
            // btnRollback
            // 
            this.btnRollback.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRollback.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnRollback.ImageIndex = 13;
            this.btnRollback.ImageList = this.imButton;
            this.btnRollback.Location = new System.Drawing.Point(110, 0);
            this.btnRollback.Name = "btnRollback";
            this.btnRollback.Size = new System.Drawing.Size(55, 44);
            this.btnRollback.TabIndex = 31;
            this.btnRollback.Text = "退回";
            this.btnRollback.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRollback.UseVisualStyleBackColor = true;
            this.btnRollback.Click += new System.EventHandler(this.btnRollback_Click);
            // 
            // btnTempSave
            // 
            this.btnTempSave.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTempSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTempSave.ImageIndex = 15;
            this.btnTempSave.ImageList = this.imButton;
            this.btnTempSave.Location = new System.Drawing.Point(55, 0);
            this.btnTempSave.Name = "btnTempSave";
            this.btnTempSave.Size = new System.Drawing.Size(55, 44);
            this.btnTempSave.TabIndex = 30;
            this.btnTempSave.Text = "暂存";
            this.btnTempSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnTempSave.UseVisualStyleBackColor = true;
            this.btnTempSave.Click += new System.EventHandler(this.btnTempSave_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnCommit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCommit.ImageIndex = 14;
            this.btnCommit.ImageList = this.imButton;
            this.btnCommit.Location = new System.Drawing.Point(0, 0);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(55, 44);
            this.btnCommit.TabIndex = 29;
            this.btnCommit.Text = "提交";
            this.btnCommit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // btnGetBack
            // 
            this.btnGetBack.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnGetBack.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnGetBack.ImageIndex = 6;
            this.btnGetBack.ImageList = this.imButton;
            this.btnGetBack.Location = new System.Drawing.Point(546, 0);
            this.btnGetBack.Name = "btnGetBack";
            this.btnGetBack.Size = new System.Drawing.Size(55, 44);
            this.btnGetBack.TabIndex = 32;
            this.btnGetBack.Text = "取回";
            this.btnGetBack.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnGetBack.UseVisualStyleBackColor = true;
            this.btnGetBack.Click += new System.EventHandler(this.btnGetBack_Click);
            // 
            // FormEditExBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Name = "FormEditExBase";
            this.TabText = "";
            this.Text = "";
            this.Title = "";
            this.ToolTipText = "";
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
