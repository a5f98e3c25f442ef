/*
 * Edits one role and the rights granted to it. InitData reads the rights table into two trees:
 * tvRights groups operation rights by right_group and right_name with one leaf per right_id, and
 * tvModules builds the '用户模块' rows into a parent/child tree through AddTreeNodes. Each leaf's
 * state image is the only record of grant (12) or revocation (10). BindRoleRights sets it from
 * role_right, the shared context menu changes it on the focused tree, and GetList reads it back
 * into DMNRole_Right entities after the role. BindData fills the role fields and GetData reads
 * them; rights are keyed by base.PK.
 */
namespace EvnoLix.Forms.Controls
{
    using Base.Forms;
    using EvnoLix.Common;
    using EvnoLix.Common.DMN;
    using EvnoLix.Common.SRV;
    using BoLang.Forms.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class UCEditRole : UCAjEditBase, IAJUCEdit, IAJUCEditBase
    {
        private const int GROUP_IMG_INDEX = 1;
        private const int MODULE_IMG_INDEX = 2;
        private const int RIGHT_SEL_IMG_INDEX = 12;
        private const int RIGHT_UNSEL_IMG_INDEX = 10;
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        private ImageList ilRights;
        private GroupBox gbClient;
        private Label label1;
        private Label lblTitle;
        private Panel pnlRights;
        private ToolStripMenuItem pmAll;
        private ToolStripMenuItem pmCancel;
        private ToolStripMenuItem pmCancelChilds;
        private ToolStripMenuItem pmCollapseAll;
        private ToolStripMenuItem pmExpandAll;
        private ToolStripMenuItem pmExpandChilds;
        private ToolStripMenuItem pllNon;
        private ToolStripMenuItem pmReverse;
        private ToolStripMenuItem pmSet;
        private ToolStripMenuItem pmSetChilds;
        /// <summary>
        /// Maps each right_id to the first leaf built for it in either tree; BindRoleRights looks
        /// up granted rights here.
        /// </summary>
        private Dictionary<int, TreeNode> rightNodes = new Dictionary<int, TreeNode>();
        /// <summary>
        /// Holds every right leaf of both trees, duplicates included; membership here is what makes
        /// a node a right for the menu actions, ChangeChildsRight and GetList.
        /// </summary>
        private List<TreeNode> rightNodesList = new List<TreeNode>();
        private SplitContainer splitContainer1;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private TreeView tvCurrentSel;
        private TreeView tvModules;
        private TreeView tvRights;
        private UCDataItem ucRole_description;
        private UCDataComboBox ucRole_szdq;
        private UCDataItem ucRole_name;
        private UCDataItem ucSort;

        public UCEditRole()
        {
            this.InitializeComponent();
            // The module tree is the default target for the context menu until the user focuses
            // one of the trees.
            this.tvCurrentSel = this.tvModules;
        }

        public override void AddInit()
        {
            base.AddInit();
            // The fresh key becomes base.PK, which GetData uses as the role Id and GetList uses as
            // Role_id of every granted right, so both share it.
            base.PK = CommonSrv.GetID();
        }

        private void AddTreeNodes(DataTable treeData, DataRow[] rows, TreeNode parentNode)
        {
            foreach (DataRow row in rows)
            {
                // The node key is the right_id text and the label is right_name; a DBNull name
                // gives a null label through the as cast.
                TreeNode node = parentNode.Nodes.Add(row["right_id"].ToString(), row["right_name"] as string);
                node.Tag = row["right_id"];
                // State image 10 marks a revoked right and 12 a granted one; every right node
                // starts revoked until BindRoleRights or a menu action marks it.
                node.StateImageIndex = 10;
                // The unboxing cast needs right_id to arrive as an int; any other column type
                // throws here.
                int key = (int) row["right_id"];
                // A right_id seen twice keeps only its first node in rightNodes, but every node
                // still goes into rightNodesList, so bulk actions reach all copies while
                // BindRoleRights marks only the first.
                if (!this.rightNodes.ContainsKey(key))
                {
                    this.rightNodes.Add(key, node);
                }
                this.rightNodesList.Add(node);
                // Children are found by matching preright_id to this node's id; a row whose
                // preright_id points back up its own chain would recurse without end.
                DataRow[] rowArray = treeData.Select(string.Format("preright_id='{0}'", key));
                if (rowArray.Length > 0)
                {
                    this.AddTreeNodes(treeData, rowArray, node);
                }
            }
        }

        /// <summary>
        /// Recursively applies one state image to every right leaf below the given nodes.
        /// </summary>
        private void ChangeChildsRight(TreeNodeCollection nodes, int stateImageIndex)
        {
            foreach (TreeNode node in nodes)
            {
                // Group and module nodes are not in rightNodesList, so only right leaves change
                // state; the walk still descends through group nodes to reach leaves below them.
                if (this.rightNodesList.Contains(node))
                {
                    node.StateImageIndex = stateImageIndex;
                }
                if (node.Nodes.Count > 0)
                {
                    this.ChangeChildsRight(node.Nodes, stateImageIndex);
                }
            }
        }

        public void BindData(string Id)
        {
            DMNRole data = null;
            // With PKBindMode the id is the role key and the role is loaded; otherwise the id is
            // kept only as FK.
            if (base.PKBindMode)
            {
                base.PK = Id;
                data = new DMNRole {
                    Id = base.PK
                };
                // A result that is not a DMNRole becomes null through the as cast and is then
                // treated like no data.
                data = CommonSrv.LoadEntity(data) as DMNRole;
            }
            else
            {
                this.FK = Id;
            }
            // In foreign-key mode data stays null, so HasData becomes false and the role fields
            // keep their previous text.
            this.BindData((DMNBase) data);
            // Rights are marked after the trees exist, so InitData must run before BindData.
            this.BindRoleRights();
        }

        public override void BindData(DMNBase dmn)
        {
            base.BindData(dmn);
            DMNRole role = dmn as DMNRole;
            // HasData follows whether dmn is a DMNRole, so null or another entity type clears it
            // and leaves the fields untouched.
            if (role != null)
            {
                base.HasData = true;
                this.ucRole_name.Text = role.Role_name;
                this.ucRole_szdq.Text = role.Role_szdq;
                this.ucRole_description.Text = role.Role_description;
                this.ucSort.Text = role.Sort.ToString();
            }
            else
            {
                base.HasData = false;
            }
        }

        /// <summary>
        /// Only grants: nodes are never reset to revoked here, so marks left from an earlier bind
        /// stay unless InitData rebuilt the trees in between.
        /// </summary>
        private void BindRoleRights()
        {
            // Single quotes in the key are doubled before it is placed inside the quoted where
            // clause.
            DataTable table = CommonSrv.ExecuteTable("right_id", "role_right", string.Format("where role_id = '{0}' ", (base.PK ?? "").Replace("'", "''")));
            // No rows, or a null table, leaves every node revoked.
            if ((table != null) && (table.Rows.Count != 0))
            {
                foreach (DataRow row in table.Rows)
                {
                    // Same int unboxing as the tree builders, so a role_right key matches
                    // rightNodes only when both sides carry the same int value.
                    int key = (int) row["right_id"];
                    // Rights stored for the role but no longer in the trees are skipped.
                    if (this.rightNodes.ContainsKey(key))
                    {
                        this.rightNodes[key].StateImageIndex = 12;
                    }
                }
            }
        }

        /// <summary>
        /// The four role fields follow the read-only state, and the context menu items are switched
        /// as below.
        /// </summary>
        protected override void ChangedAction(bool readOnly)
        {
            this.ucRole_name.ReadOnly = readOnly;
            this.ucRole_szdq.ReadOnly = readOnly;
            this.ucRole_description.ReadOnly = readOnly;
            this.ucSort.ReadOnly = readOnly;
            foreach (ToolStripItem item in this.contextMenuStrip1.Items)
            {
                // Items tagged "1" (collapse, expand all, expand children) only change the view,
                // so they stay enabled in read-only mode; the untagged items change rights and are
                // disabled.
                if (item.Tag == null)
                {
                    item.Enabled = !readOnly;
                }
            }
        }

        /// <summary>
        /// Empties only the four role fields; the granted marks in the trees stay as they are, so
        /// GetList still returns the old rights.
        /// </summary>
        public void Clear()
        {
            this.ucRole_name.Clear();
            this.ucRole_szdq.Clear();
            this.ucRole_description.Clear();
            this.ucSort.Clear();
        }

        /// <summary>
        /// Disposes the designer container, which holds the context menu and image list, before the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public DMNBase GetData()
        {
            // With no key yet, a new Guid becomes both Id and Role_id; the right rows in GetList
            // still use base.PK, so they carry a different key in that case.
            string id = string.IsNullOrEmpty(base.PK) ? Guid.NewGuid().ToString() : base.PK;
            // int.Parse throws on empty or non-numeric text, so the sort field must have passed
            // its ^\d+$ check first; a value beyond int range also throws.
            return new DMNRole { 
                Id = id, Role_id = id, Role_name = this.ucRole_name.Text, Role_szdq = this.ucRole_szdq.Text, Role_description = this.ucRole_description.Text, Sort = int.Parse(this.ucSort.Text)
            };
        }

        /// <summary>
        /// The list is rebuilt from the current tree images on each call, so it reflects menu
        /// actions made since BindData.
        /// </summary>
        public List<DMNBase> GetList()
        {
            // The role comes first in the list, followed by one entry per granted right node.
            List<DMNBase> list = new List<DMNBase> {
                this.GetData()
            };
            foreach (TreeNode node in this.rightNodesList)
            {
                // Only nodes showing state image 12 count as granted, so the tree's images are the
                // sole record of which rights are saved.
                if (node.StateImageIndex == 12)
                {
                    // Right_id comes from the leaf's Tag, which both tree builders set to the
                    // row's right_id value.
                    DMNRole_Right right = new DMNRole_Right {
                        Role_id = base.PK,
                        Right_id = (int) node.Tag
                    };
                    // Each granted right gets a composite key, so role "R1" with right 7 gives Id
                    // "R1_7".
                    right.Id = string.Format("{0}_{1}", right.Role_id, right.Right_id);
                    // The field name is an expression built from Role_Id, '_' and Str(Right_id),
                    // matching the Id format set just above.
                    right.IdFieldName = "Role_Id + '_' + Str(Right_id)";
                    list.Add(right);
                }
            }
            return list;
        }

        /// <summary>
        /// Rebuilds both trees with every leaf revoked, discarding any grant marks set before.
        /// </summary>
        public virtual void InitData()
        {
            // Both lookups are cleared before the trees are rebuilt, so nodes from an earlier load
            // are not kept or saved.
            this.rightNodes.Clear();
            this.rightNodesList.Clear();
            UCGUIHelper.BindComboBox("所在地区", this.ucRole_szdq);
            this.tvRights.Nodes.Clear();
            // The full rights table is kept on tvRights.Tag; the operation tree below uses only
            // its rows outside '用户模块'.
            DataTable table = CommonSrv.ExecuteTable("rights");
            this.tvRights.Tag = table;
            // node and node2 hold the current group and right-name nodes across rows; str2 and
            // strA hold their names.
            TreeNode node = null;
            TreeNode node2 = null;
            string strA = "";
            string str2 = "";
            // Rows come sorted by group_sort then right_sort, so a new group or right-name node is
            // started only when the value changes from the row before; the same name appearing
            // again further down makes a second node.
            foreach (DataRow row in table.Select("right_group <> '用户模块'", "group_sort, right_sort"))
            {
                // str2 starts empty, so the first row opens a group unless its right_group is an
                // empty string; a DBNull group never equals str2 and opens a new group on every
                // row.
                if (!row["right_group"].Equals(str2))
                {
                    str2 = row["right_group"] as string;
                    node = this.tvRights.Nodes.Add(str2, str2);
                    // Resetting strA makes the first name in a new group always start a node, even
                    // when the previous group ended with the same name.
                    strA = null;
                    node.Tag = row;
                    // State image 1 marks a group node and 2 below marks a right-name node;
                    // neither is added to rightNodesList.
                    node.StateImageIndex = 1;
                }
                if (!row["right_name"].Equals(strA))
                {
                    strA = row["right_name"] as string;
                    node2 = node.Nodes.Add(strA, strA);
                    node2.StateImageIndex = 2;
                    node2.Tag = row;
                }
                // Each operation row becomes a leaf under its right-name node, labelled with
                // right_operator.
                TreeNode node3 = node2.Nodes.Add(row["right_id"].ToString(), row["right_operator"] as string);
                node3.Tag = row["right_id"];
                node3.StateImageIndex = 10;
                // Same bookkeeping as AddTreeNodes: the first leaf per right_id goes into
                // rightNodes and every leaf into rightNodesList.
                int key = (int) row["right_id"];
                if (!this.rightNodes.ContainsKey(key))
                {
                    this.rightNodes.Add(key, node3);
                }
                this.rightNodesList.Add(node3);
            }
            this.tvModules.Nodes.Clear();
            // The user-module rights are read separately and built as a parent/child tree from
            // preright_id, not grouped by name like the operation tree.
            table = CommonSrv.ExecuteQuery("select * from rights where right_group = '用户模块'");
            // A null or empty result leaves tvModules empty, so only operation rights can then be
            // granted.
            if ((table != null) && (table.Rows.Count > 0))
            {
                // Only rows with no parent become top-level modules, and all of them hang under
                // one group node named after the first such row.
                DataRow[] rows = table.Select("preright_id is null");
                if (rows.Length > 0)
                {
                    str2 = rows[0]["right_group"] as string;
                    node = this.tvModules.Nodes.Add(str2, str2);
                    // The group node is tagged with the table's first row, which need not be the
                    // root row that gave its name.
                    node.Tag = table.Rows[0];
                    // The group node is not a right node, so set and cancel on it do nothing.
                    node.StateImageIndex = 1;
                    this.AddTreeNodes(table, rows, node);
                }
            }
        }

        /// <summary>
        /// Designer layout: both trees share contextMenuStrip1 and the ilRights state images, their
        /// Enter events set tvCurrentSel, and the last three menu items carry Tag "1", which
        /// ChangedAction checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEditRole));
            this.ucRole_name = new UCDataItem();
            this.ucRole_szdq = new UCDataComboBox();
            this.ucRole_description = new UCDataItem();
            this.ucSort = new UCDataItem();
            this.gbClient = new GroupBox();
            this.pnlRights = new Panel();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.pmSet = new ToolStripMenuItem();
            this.pmSetChilds = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.pmCancel = new ToolStripMenuItem();
            this.pmCancelChilds = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.pmAll = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.pllNon = new ToolStripMenuItem();
            this.toolStripMenuItem4 = new ToolStripSeparator();
            this.pmReverse = new ToolStripMenuItem();
            this.toolStripMenuItem5 = new ToolStripSeparator();
            this.pmCollapseAll = new ToolStripMenuItem();
            this.pmExpandAll = new ToolStripMenuItem();
            this.pmExpandChilds = new ToolStripMenuItem();
            this.ilRights = new ImageList(this.components);
            this.splitContainer1 = new SplitContainer();
            this.lblTitle = new Label();
            this.tvRights = new TreeView();
            this.label1 = new Label();
            this.tvModules = new TreeView();
            this.gbClient.SuspendLayout();
            this.pnlRights.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            base.SuspendLayout();
            this.ucRole_name.AutoValidated = true;
            this.ucRole_name.DataSource = null;
            this.ucRole_name.DefaultText = "";
            this.ucRole_name.Empty = false;
            this.ucRole_name.LabelHeight = 15;
            this.ucRole_name.LabelLeft = 0;
            this.ucRole_name.LabelText = "角色名称";
            this.ucRole_name.LabelWidth = 0x36;
            this.ucRole_name.Location = new Point(20, 0x17);
            this.ucRole_name.Multiline = false;
            this.ucRole_name.Name = "ucRole_name";
            this.ucRole_name.ReadOnly = false;
            this.ucRole_name.RegexMessage = "角色名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucRole_name.RegexText = @"^[\s\S]{0,50}$";
            this.ucRole_name.ScrollBars = ScrollBars.None;
            this.ucRole_name.Size = new Size(0xb2, 0x15);
            this.ucRole_name.TabIndex = 1;
            this.ucRole_name.Value = "";
            this.ucRole_szdq.AutoValidated = true;
            this.ucRole_szdq.DataName = "";
            this.ucRole_szdq.DataSource = null;
            this.ucRole_szdq.DefaultText = "";
            this.ucRole_szdq.DisplayMember = "";
            this.ucRole_szdq.Empty = false;
            this.ucRole_szdq.LabelHeight = 15;
            this.ucRole_szdq.LabelLeft = 0;
            this.ucRole_szdq.LabelText = "所在地区";
            this.ucRole_szdq.LabelWidth = 0x36;
            this.ucRole_szdq.Location = new Point(210, 0x17);
            this.ucRole_szdq.Multiline = false;
            this.ucRole_szdq.Name = "ucRole_szdq";
            this.ucRole_szdq.Need = true;
            this.ucRole_szdq.ReadOnly = false;
            this.ucRole_szdq.RegexMessage = "所在地区输入无效，请重新输入！\r\n长度在50内！";
            this.ucRole_szdq.RegexText = @"^[\s\S]{0,50}$";
            this.ucRole_szdq.ScrollBars = ScrollBars.None;
            this.ucRole_szdq.SelectedIndex = -1;
            this.ucRole_szdq.Size = new Size(0xbc, 0x15);
            this.ucRole_szdq.TabIndex = 2;
            this.ucRole_szdq.Value = "";
            this.ucRole_szdq.ValueMember = "";
            this.ucRole_description.AutoValidated = true;
            this.ucRole_description.DataSource = null;
            this.ucRole_description.DefaultText = "";
            this.ucRole_description.Empty = false;
            this.ucRole_description.LabelHeight = 15;
            this.ucRole_description.LabelLeft = 0;
            this.ucRole_description.LabelText = "角色描述";
            this.ucRole_description.LabelWidth = 0x36;
            this.ucRole_description.Location = new Point(20, 0x2e);
            this.ucRole_description.Multiline = false;
            this.ucRole_description.Name = "ucRole_description";
            this.ucRole_description.ReadOnly = false;
            this.ucRole_description.RegexMessage = "角色描述输入无效，请重新输入！\r\n长度在255内！";
            this.ucRole_description.RegexText = @"^[\s\S]{0,255}$";
            this.ucRole_description.ScrollBars = ScrollBars.None;
            this.ucRole_description.Size = new Size(0x239, 0x15);
            this.ucRole_description.TabIndex = 3;
            this.ucRole_description.Value = "";
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = false;
            this.ucSort.LabelHeight = 15;
            this.ucSort.LabelLeft = 0;
            this.ucSort.LabelText = "排序值";
            this.ucSort.LabelWidth = 0x2a;
            this.ucSort.Location = new Point(0x19b, 20);
            this.ucSort.Multiline = false;
            this.ucSort.Name = "ucSort";
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序值输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = @"^\d+$";
            this.ucSort.ScrollBars = ScrollBars.None;
            this.ucSort.Size = new Size(0xb2, 0x15);
            this.ucSort.TabIndex = 4;
            this.ucSort.Value = "";
            this.gbClient.Controls.Add(this.ucRole_name);
            this.gbClient.Controls.Add(this.ucRole_szdq);
            this.gbClient.Controls.Add(this.ucRole_description);
            this.gbClient.Controls.Add(this.ucSort);
            this.gbClient.Dock = DockStyle.Top;
            this.gbClient.Location = new Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new Size(0x253, 0x49);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "角色";
            this.pnlRights.Controls.Add(this.splitContainer1);
            this.pnlRights.Dock = DockStyle.Fill;
            this.pnlRights.Location = new Point(0, 0x49);
            this.pnlRights.Name = "pnlRights";
            this.pnlRights.Size = new Size(0x253, 0x79);
            this.pnlRights.TabIndex = 10;
            ToolStripItemCollection items = this.contextMenuStrip1.Items;
            ToolStripItem[] toolStripItems = new ToolStripItem[15];
            toolStripItems[0] = this.pmSet;
            toolStripItems[1] = this.pmSetChilds;
            toolStripItems[2] = this.toolStripMenuItem1;
            toolStripItems[3] = this.pmCancel;
            toolStripItems[4] = this.pmCancelChilds;
            toolStripItems[5] = this.toolStripMenuItem2;
            toolStripItems[6] = this.pmAll;
            toolStripItems[7] = this.toolStripMenuItem3;
            toolStripItems[8] = this.pllNon;
            toolStripItems[9] = this.toolStripMenuItem4;
            toolStripItems[10] = this.pmReverse;
            toolStripItems[11] = this.toolStripMenuItem5;
            toolStripItems[12] = this.pmCollapseAll;
            toolStripItems[13] = this.pmExpandAll;
            toolStripItems[14] = this.pmExpandChilds;
            items.AddRange(toolStripItems);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(0x9b, 0xfe);
            this.pmSet.Name = "pmSet";
            this.pmSet.Size = new Size(0x9a, 0x16);
            this.pmSet.Text = "设置权限";
            this.pmSet.Click += new EventHandler(this.pmSet_Click);
            this.pmSetChilds.Name = "pmSetChilds";
            this.pmSetChilds.Size = new Size(0x9a, 0x16);
            this.pmSetChilds.Text = "设置所有子权限";
            this.pmSetChilds.Click += new EventHandler(this.pmSetChilds_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(0x97, 6);
            this.pmCancel.Name = "pmCancel";
            this.pmCancel.Size = new Size(0x9a, 0x16);
            this.pmCancel.Text = "取消权限";
            this.pmCancel.Click += new EventHandler(this.pmCancel_Click);
            this.pmCancelChilds.Name = "pmCancelChilds";
            this.pmCancelChilds.Size = new Size(0x9a, 0x16);
            this.pmCancelChilds.Text = "取消所有子权限";
            this.pmCancelChilds.Click += new EventHandler(this.pmCancelChilds_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(0x97, 6);
            this.pmAll.Name = "pmAll";
            this.pmAll.Size = new Size(0x9a, 0x16);
            this.pmAll.Text = "所有权限";
            this.pmAll.Click += new EventHandler(this.pmAll_Click);
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new Size(0x97, 6);
            this.pllNon.Name = "pllNon";
            this.pllNon.Size = new Size(0x9a, 0x16);
            this.pllNon.Text = "没有权限";
            this.pllNon.Click += new EventHandler(this.pllNon_Click);
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new Size(0x97, 6);
            this.pmReverse.Name = "pmReverse";
            this.pmReverse.Size = new Size(0x9a, 0x16);
            this.pmReverse.Text = "反选权限";
            this.pmReverse.Click += new EventHandler(this.pmReverse_Click);
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new Size(0x97, 6);
            this.pmCollapseAll.Name = "pmCollapseAll";
            this.pmCollapseAll.Size = new Size(0x9a, 0x16);
            this.pmCollapseAll.Tag = "1";
            this.pmCollapseAll.Text = "全部收缩";
            this.pmCollapseAll.Click += new EventHandler(this.pmCollapseAll_Click);
            this.pmExpandAll.Name = "pmExpandAll";
            this.pmExpandAll.Size = new Size(0x9a, 0x16);
            this.pmExpandAll.Tag = "1";
            this.pmExpandAll.Text = "全部展开";
            this.pmExpandAll.Click += new EventHandler(this.pmExpandAll_Click);
            this.pmExpandChilds.Name = "pmExpandChilds";
            this.pmExpandChilds.Size = new Size(0x9a, 0x16);
            this.pmExpandChilds.Tag = "1";
            this.pmExpandChilds.Text = "展开所有子结点";
            this.pmExpandChilds.Click += new EventHandler(this.pmExpandChilds_Click);
            this.ilRights.ImageStream = (ImageListStreamer) resources.GetObject("ilRights.ImageStream");
            this.ilRights.TransparentColor = Color.Transparent;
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
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvModules);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.tvRights);
            this.splitContainer1.Panel2.Controls.Add(this.lblTitle);
            this.splitContainer1.Size = new Size(0x253, 0x79);
            this.splitContainer1.SplitterDistance = 0x135;
            this.splitContainer1.TabIndex = 2;
            this.lblTitle.BackColor = Color.SlateBlue;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font("宋体", 10f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(0x11a, 0x17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "用户操作";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.tvRights.ContextMenuStrip = this.contextMenuStrip1;
            this.tvRights.Dock = DockStyle.Fill;
            this.tvRights.HideSelection = false;
            this.tvRights.ItemHeight = 20;
            this.tvRights.Location = new Point(0, 0x17);
            this.tvRights.Name = "tvRights";
            this.tvRights.Size = new Size(0x11a, 0x62);
            this.tvRights.StateImageList = this.ilRights;
            this.tvRights.TabIndex = 3;
            this.tvRights.Enter += new EventHandler(this.tvRights_Enter);
            this.label1.BackColor = Color.SlateBlue;
            this.label1.Dock = DockStyle.Top;
            this.label1.Font = new Font("宋体", 10f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x135, 0x17);
            this.label1.TabIndex = 1;
            this.label1.Text = "用户模块";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.tvModules.ContextMenuStrip = this.contextMenuStrip1;
            this.tvModules.Dock = DockStyle.Fill;
            this.tvModules.HideSelection = false;
            this.tvModules.ItemHeight = 20;
            this.tvModules.Location = new Point(0, 0x17);
            this.tvModules.Name = "tvModules";
            this.tvModules.Size = new Size(0x135, 0x62);
            this.tvModules.StateImageList = this.ilRights;
            this.tvModules.TabIndex = 4;
            this.tvModules.Enter += new EventHandler(this.tvModules_Enter);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.pnlRights);
            base.Controls.Add(this.gbClient);
            base.Name = "UCEditRole";
            base.Size = new Size(0x253, 0xc2);
            this.gbClient.ResumeLayout(false);
            this.pnlRights.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Revokes every right leaf in both trees, whichever tree has focus.
        /// </summary>
        private void pllNon_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in this.rightNodesList)
            {
                node.StateImageIndex = 10;
            }
        }

        /// <summary>
        /// Grants every right leaf in both trees, whichever tree has focus.
        /// </summary>
        private void pmAll_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in this.rightNodesList)
            {
                node.StateImageIndex = 12;
            }
        }

        private void pmCancel_Click(object sender, EventArgs e)
        {
            // Acts on whichever tree last had focus; group or module heading nodes are ignored
            // because they are not right nodes.
            TreeNode selectedNode = this.tvCurrentSel.SelectedNode;
            if ((selectedNode != null) && this.rightNodesList.Contains(selectedNode))
            {
                selectedNode.StateImageIndex = 10;
            }
        }

        private void pmCancelChilds_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.tvCurrentSel.SelectedNode;
            if (selectedNode != null)
            {
                // Only descendants change, not the selected node itself.
                this.ChangeChildsRight(selectedNode.Nodes, 10);
            }
        }

        private void pmCollapseAll_Click(object sender, EventArgs e)
        {
            // Collapses only the focused tree; grant marks are unaffected.
            this.tvCurrentSel.CollapseAll();
        }

        private void pmExpandAll_Click(object sender, EventArgs e)
        {
            this.tvCurrentSel.ExpandAll();
        }

        /// <summary>
        /// Expands the whole subtree under the selected node of the focused tree; nothing happens
        /// without a selection.
        /// </summary>
        private void pmExpandChilds_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.tvCurrentSel.SelectedNode;
            if (selectedNode != null)
            {
                selectedNode.ExpandAll();
            }
        }

        private void pmReverse_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in this.rightNodesList)
            {
                // Any state other than 12 counts as revoked, so it becomes granted.
                if (node.StateImageIndex == 12)
                {
                    node.StateImageIndex = 10;
                }
                else
                {
                    node.StateImageIndex = 12;
                }
            }
        }

        /// <summary>
        /// Grants only the selected node, and only when it is a right leaf; headings are ignored as
        /// in pmCancel_Click.
        /// </summary>
        private void pmSet_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.tvCurrentSel.SelectedNode;
            if ((selectedNode != null) && this.rightNodesList.Contains(selectedNode))
            {
                selectedNode.StateImageIndex = 12;
            }
        }

        /// <summary>
        /// Grants every right leaf below the selected node, descending through headings, but not
        /// the selected node itself.
        /// </summary>
        private void pmSetChilds_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.tvCurrentSel.SelectedNode;
            if (selectedNode != null)
            {
                this.ChangeChildsRight(selectedNode.Nodes, 12);
            }
        }

        private void tvModules_Enter(object sender, EventArgs e)
        {
            // Focus decides which tree the shared context menu acts on.
            this.tvCurrentSel = this.tvModules;
        }

        /// <summary>
        /// Entering the operation tree makes the menu act on it until the module tree gets focus
        /// again.
        /// </summary>
        private void tvRights_Enter(object sender, EventArgs e)
        {
            this.tvCurrentSel = this.tvRights;
        }

        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// The explicit interface members below pass through to the base members of the same name,
        /// so callers using the interfaces see the same state.
        /// </summary>
        string IAJUCEdit.State
        {
            get
            {
                return base.State;
            }
        }

        DMNBase IAJUCEdit.Data
        {
            get
            {
                return base.Data;
            }
        }

        string IAJUCEditBase.SAction
        {
            get
            {
                return base.SAction;
            }
            set
            {
                base.SAction = value;
            }
        }

        bool IAJUCEditBase.HasData
        {
            get
            {
                return base.HasData;
            }
            set
            {
                base.HasData = value;
            }
        }

        string IAJUCEditBase.PK
        {
            get
            {
                return base.PK;
            }
            set
            {
                base.PK = value;
            }
        }

        bool IAJUCEditBase.PKBindMode
        {
            get
            {
                return base.PKBindMode;
            }
            set
            {
                base.PKBindMode = value;
            }
        }

        string IAJUCEditBase.ValidateMessage
        {
            get
            {
                return base.ValidateMessage;
            }
        }
    }
}
