namespace JALNENIA.Forms
{
    partial class UCEditRoleGrant
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbClient;
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.ImageList ilRights;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem pmSet;
        private System.Windows.Forms.ToolStripMenuItem pmSetChilds;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem pmCancel;
        private System.Windows.Forms.ToolStripMenuItem pmCancelChilds;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem pmAll;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem pmAllNon;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem pmReverse;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem pmCollapseAll;
        private System.Windows.Forms.ToolStripMenuItem pmExpandAll;
        private System.Windows.Forms.ToolStripMenuItem pmExpandChilds;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvDis;
        private System.Collections.Generic.List<System.Windows.Forms.TreeNode> rightNodes;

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditRoleGrant));
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tv = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.pmSetChilds = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.pmCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.pmCancelChilds = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.pmAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.pmAllNon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.pmReverse = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.pmCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmExpandChilds = new System.Windows.Forms.ToolStripMenuItem();
            this.ilRights = new System.Windows.Forms.ImageList(this.components);
            this.tvDis = new System.Windows.Forms.TreeView();
            this.gbClient.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.splitContainer1);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(596, 164);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "角色授权[左边允许，右边禁止]";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 17);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tv);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tvDis);
            this.splitContainer1.Size = new System.Drawing.Size(590, 144);
            this.splitContainer1.SplitterDistance = 292;
            this.splitContainer1.TabIndex = 0;
            // 
            // tv
            // 
            this.tv.ContextMenuStrip = this.contextMenuStrip1;
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.HideSelection = false;
            this.tv.Location = new System.Drawing.Point(0, 0);
            this.tv.Name = "tv";
            this.tv.Size = new System.Drawing.Size(292, 144);
            this.tv.StateImageList = this.ilRights;
            this.tv.TabIndex = 25;
            this.tv.Enter += new System.EventHandler(this.tv_Enter);
            this.tv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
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
            this.pmAllNon,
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
            // pmAllNon
            // 
            this.pmAllNon.Name = "pmAllNon";
            this.pmAllNon.Size = new System.Drawing.Size(154, 22);
            this.pmAllNon.Text = "没有权限";
            this.pmAllNon.Click += new System.EventHandler(this.pmAllNon_Click);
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
            // tvDis
            // 
            this.tvDis.ContextMenuStrip = this.contextMenuStrip1;
            this.tvDis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDis.HideSelection = false;
            this.tvDis.Location = new System.Drawing.Point(0, 0);
            this.tvDis.Name = "tvDis";
            this.tvDis.Size = new System.Drawing.Size(294, 144);
            this.tvDis.StateImageList = this.ilRights;
            this.tvDis.TabIndex = 26;
            this.tvDis.Enter += new System.EventHandler(this.tvDis_Enter);
            this.tvDis.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
            // 
            // UCEditRoleGrant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditRoleGrant";
            this.Size = new System.Drawing.Size(596, 164);
            this.gbClient.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
