namespace JALNENIA.Forms
{
    partial class UCEditRole
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditRole));
            this.ucRole_name = new AldaRia.Forms.UCDataItem();
            this.ucRole_szdq = new AldaRia.Forms.UCDataComboBox();
            this.ucRole_description = new AldaRia.Forms.UCDataItem();
            this.ucSort = new AldaRia.Forms.UCDataItem();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.pnlRights = new System.Windows.Forms.Panel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.pmSetChilds = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.pmCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCancelChilds = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.pmAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.pllNon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.pmReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.pmCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmExpandChilds = new System.Windows.Forms.ToolStripMenuItem();
            this.ilRights = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tvRights = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.tvModules = new System.Windows.Forms.TreeView();
            this.gbClient.SuspendLayout();
            this.pnlRights.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucRole_name
            // 
            this.ucRole_name.AutoValidated = true;
            this.ucRole_name.DataSource = null;
            this.ucRole_name.DefaultText = "";
            this.ucRole_name.Empty = false;
            this.ucRole_name.LabelText = "角色名称";
            this.ucRole_name.LabelWidth = 54;
            this.ucRole_name.Location = new System.Drawing.Point(20, 23);
            this.ucRole_name.Name = "ucRole_name";
            this.ucRole_name.ReadOnly = false;
            this.ucRole_name.RegexMessage = "角色名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucRole_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRole_name.Size = new System.Drawing.Size(178, 21);
            this.ucRole_name.TabIndex = 1;
            this.ucRole_name.Value = "";
            // 
            // ucRole_szdq
            // 
            this.ucRole_szdq.AutoValidated = true;
            this.ucRole_szdq.DataName = "";
            this.ucRole_szdq.DataSource = null;
            this.ucRole_szdq.DefaultText = "";
            this.ucRole_szdq.DisplayMember = "";
            this.ucRole_szdq.Empty = false;
            this.ucRole_szdq.LabelText = "所在地区";
            this.ucRole_szdq.LabelWidth = 54;
            this.ucRole_szdq.Location = new System.Drawing.Point(210, 23);
            this.ucRole_szdq.Name = "ucRole_szdq";
            this.ucRole_szdq.Need = true;
            this.ucRole_szdq.ReadOnly = false;
            this.ucRole_szdq.RegexMessage = "所在地区输入无效，请重新输入！\r\n长度在50内！";
            this.ucRole_szdq.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRole_szdq.SelectedIndex = -1;
            this.ucRole_szdq.Size = new System.Drawing.Size(188, 21);
            this.ucRole_szdq.TabIndex = 2;
            this.ucRole_szdq.Value = "";
            this.ucRole_szdq.ValueMember = "";
            // 
            // ucRole_description
            // 
            this.ucRole_description.AutoValidated = true;
            this.ucRole_description.DataSource = null;
            this.ucRole_description.DefaultText = "";
            this.ucRole_description.Empty = false;
            this.ucRole_description.LabelText = "角色描述";
            this.ucRole_description.LabelWidth = 54;
            this.ucRole_description.Location = new System.Drawing.Point(20, 46);
            this.ucRole_description.Name = "ucRole_description";
            this.ucRole_description.ReadOnly = false;
            this.ucRole_description.RegexMessage = "角色描述输入无效，请重新输入！\r\n长度在255内！";
            this.ucRole_description.RegexText = "^[\\s\\S]{0,255}$";
            this.ucRole_description.Size = new System.Drawing.Size(569, 21);
            this.ucRole_description.TabIndex = 3;
            this.ucRole_description.Value = "";
            // 
            // ucSort
            // 
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = false;
            this.ucSort.LabelText = "排序值";
            this.ucSort.LabelWidth = 42;
            this.ucSort.Location = new System.Drawing.Point(411, 20);
            this.ucSort.Name = "ucSort";
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序值输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = "^\\d+$";
            this.ucSort.Size = new System.Drawing.Size(178, 21);
            this.ucSort.TabIndex = 4;
            this.ucSort.Value = "";
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucRole_name);
            this.gbClient.Controls.Add(this.ucRole_szdq);
            this.gbClient.Controls.Add(this.ucRole_description);
            this.gbClient.Controls.Add(this.ucSort);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 73);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "角色";
            // 
            // pnlRights
            // 
            this.pnlRights.Controls.Add(this.splitContainer1);
            this.pnlRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRights.Location = new System.Drawing.Point(0, 73);
            this.pnlRights.Name = "pnlRights";
            this.pnlRights.Size = new System.Drawing.Size(595, 121);
            this.pnlRights.TabIndex = 10;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmSet,
            this.pmSetChilds,
            this.toolStripMenuItem1,
            this.pmCancel,
            this.pmCancelChilds,
            this.toolStripMenuItem2,
            this.pmAll,
            this.toolStripMenuItem3,
            this.pllNon,
            this.toolStripMenuItem4,
            this.pmReverse,
            this.toolStripMenuItem5,
            this.pmCollapseAll,
            this.pmExpandAll,
            this.pmExpandChilds});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(155, 254);
            // 
            // pmSet
            // 
            this.pmSet.Name = "pmSet";
            this.pmSet.Size = new System.Drawing.Size(154, 22);
            this.pmSet.Text = "设置权限";
            this.pmSet.Click += new System.EventHandler(this.pmSet_Click);
            // 
            // pmSetChilds
            // 
            this.pmSetChilds.Name = "pmSetChilds";
            this.pmSetChilds.Size = new System.Drawing.Size(154, 22);
            this.pmSetChilds.Text = "设置所有子权限";
            this.pmSetChilds.Click += new System.EventHandler(this.pmSetChilds_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(151, 6);
            // 
            // pmCancel
            // 
            this.pmCancel.Name = "pmCancel";
            this.pmCancel.Size = new System.Drawing.Size(154, 22);
            this.pmCancel.Text = "取消权限";
            this.pmCancel.Click += new System.EventHandler(this.pmCancel_Click);
            // 
            // pmCancelChilds
            // 
            this.pmCancelChilds.Name = "pmCancelChilds";
            this.pmCancelChilds.Size = new System.Drawing.Size(154, 22);
            this.pmCancelChilds.Text = "取消所有子权限";
            this.pmCancelChilds.Click += new System.EventHandler(this.pmCancelChilds_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(151, 6);
            // 
            // pmAll
            // 
            this.pmAll.Name = "pmAll";
            this.pmAll.Size = new System.Drawing.Size(154, 22);
            this.pmAll.Text = "所有权限";
            this.pmAll.Click += new System.EventHandler(this.pmAll_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(151, 6);
            // 
            // pllNon
            // 
            this.pllNon.Name = "pllNon";
            this.pllNon.Size = new System.Drawing.Size(154, 22);
            this.pllNon.Text = "没有权限";
            this.pllNon.Click += new System.EventHandler(this.pllNon_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(151, 6);
            // 
            // pmReverse
            // 
            this.pmReverse.Name = "pmReverse";
            this.pmReverse.Size = new System.Drawing.Size(154, 22);
            this.pmReverse.Text = "反选权限";
            this.pmReverse.Click += new System.EventHandler(this.pmReverse_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(151, 6);
            // 
            // pmCollapseAll
            // 
            this.pmCollapseAll.Name = "pmCollapseAll";
            this.pmCollapseAll.Size = new System.Drawing.Size(154, 22);
            this.pmCollapseAll.Tag = "1";
            this.pmCollapseAll.Text = "全部收缩";
            this.pmCollapseAll.Click += new System.EventHandler(this.pmCollapseAll_Click);
            // 
            // pmExpandAll
            // 
            this.pmExpandAll.Name = "pmExpandAll";
            this.pmExpandAll.Size = new System.Drawing.Size(154, 22);
            this.pmExpandAll.Tag = "1";
            this.pmExpandAll.Text = "全部展开";
            this.pmExpandAll.Click += new System.EventHandler(this.pmExpandAll_Click);
            // 
            // pmExpandChilds
            // 
            this.pmExpandChilds.Name = "pmExpandChilds";
            this.pmExpandChilds.Size = new System.Drawing.Size(154, 22);
            this.pmExpandChilds.Tag = "1";
            this.pmExpandChilds.Text = "展开所有子结点";
            this.pmExpandChilds.Click += new System.EventHandler(this.pmExpandChilds_Click);
            // 
            // ilRights
            // 
            this.ilRights.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilRights.ImageStream")));
            this.ilRights.TransparentColor = System.Drawing.Color.Transparent;
            this.ilRights.Images.SetKeyName(0, "");
            this.ilRights.Images.SetKeyName(1, "");
            this.ilRights.Images.SetKeyName(2, "");
            this.ilRights.Images.SetKeyName(3, "");
            this.ilRights.Images.SetKeyName(4, "");
            this.ilRights.Images.SetKeyName(5, "空.ico");
            this.ilRights.Images.SetKeyName(6, "1.ico");
            this.ilRights.Images.SetKeyName(7, "2.ico");
            this.ilRights.Images.SetKeyName(8, "3.ico");
            this.ilRights.Images.SetKeyName(9, "10.ico");
            this.ilRights.Images.SetKeyName(10, "11.ico");
            this.ilRights.Images.SetKeyName(11, "12.ico");
            this.ilRights.Images.SetKeyName(12, "13.ico");
            this.ilRights.Images.SetKeyName(13, "14.ico");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvModules);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tvRights);
            this.splitContainer1.Panel2.Controls.Add(this.lblTitle);
            this.splitContainer1.Size = new System.Drawing.Size(595, 121);
            this.splitContainer1.SplitterDistance = 309;
            this.splitContainer1.TabIndex = 2;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.SlateBlue;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(282, 23);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "用户操作";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tvRights
            // 
            this.tvRights.ContextMenuStrip = this.contextMenuStrip1;
            this.tvRights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvRights.HideSelection = false;
            this.tvRights.ItemHeight = 20;
            this.tvRights.Location = new System.Drawing.Point(0, 23);
            this.tvRights.Name = "tvRights";
            this.tvRights.Size = new System.Drawing.Size(282, 98);
            this.tvRights.StateImageList = this.ilRights;
            this.tvRights.TabIndex = 3;
            this.tvRights.Enter += new System.EventHandler(this.tvRights_Enter);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.SlateBlue;
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(309, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "用户模块";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tvModules
            // 
            this.tvModules.ContextMenuStrip = this.contextMenuStrip1;
            this.tvModules.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvModules.HideSelection = false;
            this.tvModules.ItemHeight = 20;
            this.tvModules.Location = new System.Drawing.Point(0, 23);
            this.tvModules.Name = "tvModules";
            this.tvModules.Size = new System.Drawing.Size(309, 98);
            this.tvModules.StateImageList = this.ilRights;
            this.tvModules.TabIndex = 4;
            this.tvModules.Enter += new System.EventHandler(this.tvModules_Enter);
            // 
            // UCEditRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRights);
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditRole";
            this.Size = new System.Drawing.Size(595, 194);
            this.gbClient.ResumeLayout(false);
            this.pnlRights.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private AldaRia.Forms.UCDataItem ucRole_name;
        private AldaRia.Forms.UCDataComboBox ucRole_szdq;
        private AldaRia.Forms.UCDataItem ucRole_description;
        private AldaRia.Forms.UCDataItem ucSort;
        private System.Windows.Forms.GroupBox gbClient;
        private System.Windows.Forms.Panel pnlRights;
        private System.Windows.Forms.ImageList ilRights;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem pmSet;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pmCancel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem pmAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem pllNon;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem pmReverse;
        private System.Windows.Forms.ToolStripMenuItem pmSetChilds;
        private System.Windows.Forms.ToolStripMenuItem pmCancelChilds;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem pmExpandAll;
        private System.Windows.Forms.ToolStripMenuItem pmCollapseAll;
        private System.Windows.Forms.ToolStripMenuItem pmExpandChilds;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView tvRights;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TreeView tvModules;
    }
}
