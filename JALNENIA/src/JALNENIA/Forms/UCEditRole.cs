/*
 * Edits a role: four input fields for its name, region, description and sort value, plus two trees
 * of rights that are switched on or off through a shared context menu. InitData has to run before
 * BindData, because it builds both trees from the rights table and registers each right node in
 * rightNodes and rightNodesList, and BindRoleRights can only mark nodes already registered there.
 * A right counts as granted only when its node's StateImageIndex equals RIGHT_SEL_IMG_INDEX. No
 * other flag records it. GetList reads that state back and returns the role entity followed by one
 * role-right entity per granted node. The menu handlers act on tvCurrentSel, which is whichever
 * tree last received focus.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using JALNENIA.DMN;


namespace JALNENIA.Forms
{
    /// <summary>
    /// 文 件 名：UCEditRole.cs<br />
    /// 文件功能描述：角色编辑类<br />
    /// </summary>
    public partial class UCEditRole : UCEditBase, Base.IUCEdit, Base.IUCEditBase
    {
        /// <summary>
        /// Indexes into the ilRights state image list. Right nodes move between 10 and 12, and
        /// those values are compared directly in GetList and pmReverse.
        /// </summary>
        private const int GROUP_IMG_INDEX = 1;
        private const int MODULE_IMG_INDEX = 2;
        private const int RIGHT_UNSEL_IMG_INDEX = 10;
        private const int RIGHT_SEL_IMG_INDEX = 12;

        /// <summary>
        /// Both trees share contextMenuStrip1, so this field tells the handlers which tree to act
        /// on. It starts as tvModules until a tree's Enter event changes it.
        /// </summary>
        private TreeView tvCurrentSel;
        /// <summary>
        /// Maps right_id to the first node created for that id. BindRoleRights looks up nodes here,
        /// so a later node with the same id is never marked from the database.
        /// </summary>
        private Dictionary<int, TreeNode> rightNodes = new Dictionary<int, TreeNode>();
        /// <summary>
        /// Every toggleable right node, duplicates included. Group and module header nodes are left
        /// out, and that is how the menu handlers tell rights from headers.
        /// </summary>
        private List<TreeNode> rightNodesList = new List<TreeNode>();

        public UCEditRole()
        {
            InitializeComponent();
            tvCurrentSel = tvModules;
        }

        public override void AddInit()
        {
            base.AddInit();
            // A fresh key is taken from the service when adding, so GetList links the new role and
            // its rights under the same PK.
            PK = SRV.CommonSrv.GetID();
        }

        #region IUCEdit Members

        public void BindData(string Id)
        {
            DMN.DMNRole dmn = null;
            // In key mode the role is loaded by Id. Otherwise Id is kept as FK and dmn stays null,
            // so BindData(null) sets HasData to false.
            if (PKBindMode)
            {
                PK = Id;
                dmn = new JALNENIA.DMN.DMNRole();
                dmn.Id = PK;
                dmn = SRV.CommonSrv.LoadEntity(dmn) as JALNENIA.DMN.DMNRole;
            }
            else
            {
                FK = Id;
            }
            BindData(dmn);
            BindRoleRights();
        }

        public override void BindData(IDMNBase dmn)
        {
            base.BindData(dmn);
            JALNENIA.DMN.DMNRole roleDMN = dmn as JALNENIA.DMN.DMNRole;
            if (roleDMN != null)
            {
                HasData = true;
                ucRole_name.Text = roleDMN.Role_name;
                ucRole_szdq.Text = roleDMN.Role_szdq;
                ucRole_description.Text = roleDMN.Role_description;
                ucSort.Text = roleDMN.Sort.ToString();
            }
            else
            {
                HasData = false;
            }
        }

        private void BindRoleRights()
        {
            // Single quotes in PK are doubled and null becomes an empty string before the text
            // goes into the where clause. Nodes are only ever set to selected here and never
            // reset, so InitData must be called again to clear earlier marks.
            DataTable data = SRV.CommonSrv.ExecuteTable("right_id", "role_right", string.Format("where role_id = '{0}' ", (PK ?? "").Replace("'", "''")));
            if (data == null || data.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow dataRow in data.Rows)
            {
                // The column must hold a boxed int for this cast. Ids with no node in the trees
                // are skipped.
                int rightID = (int)dataRow["right_id"];
                if (rightNodes.ContainsKey(rightID))
                {
                    rightNodes[rightID].StateImageIndex = RIGHT_SEL_IMG_INDEX;
                }
            }
        }

        public IIdentifiedBase GetData()
        {
            JALNENIA.DMN.DMNRole dmn = new JALNENIA.DMN.DMNRole();
            // An empty PK falls back to a new Guid string, and Role_id mirrors whichever Id was
            // chosen.
            dmn.Id = String.IsNullOrEmpty(PK) ? System.Guid.NewGuid().ToString() : PK;
            dmn.Role_id = dmn.Id;
            dmn.Role_name = ucRole_name.Text;
            dmn.Role_szdq = ucRole_szdq.Text;
            dmn.Role_description = ucRole_description.Text;
            // Int32.Parse throws on empty text and throws OverflowException for digit strings
            // above 2147483647, even though the field's regex accepts them.
            dmn.Sort = Int32.Parse(ucSort.Text);
            return dmn;
        }

        public void Clear()
        {
            ucRole_name.Clear();
            ucRole_szdq.Clear();
            ucRole_description.Clear();
            ucSort.Clear();
        }
        /// <summary>
        /// With no separate FK field to keep, this just clears the four inputs.
        /// </summary>
        public void ClearButFK() { Clear(); }
        #endregion

        protected override void ChangedAction(bool readOnly)
        {
            ucRole_name.ReadOnly = readOnly;
            ucRole_szdq.ReadOnly = readOnly;
            ucRole_description.ReadOnly = readOnly;
            ucSort.ReadOnly = readOnly;
            // The expand and collapse items carry a Tag, so they stay enabled in read-only mode.
            // Items without a Tag, the rights-changing entries and separators, get disabled.
            foreach (ToolStripItem item in contextMenuStrip1.Items)
            {
                if (item.Tag == null)
                    item.Enabled = !readOnly;
            }
        }

        public List<IDMNBase> GetList()
        {
            List<IDMNBase> list = new List<IDMNBase>();
            //指定角色对象
            list.Add(GetData() as IDMNBase);

            DMN.DMNRole_Right right_dmn;
            foreach (TreeNode treeNode in rightNodesList)
            {
                // Example: with PK "abc", a granted node tagged 7 yields Role_id "abc", Right_id 7
                // and Id "abc_7".
                if (treeNode.StateImageIndex == RIGHT_SEL_IMG_INDEX)
                {
                    right_dmn = new JALNENIA.DMN.DMNRole_Right();
                    right_dmn.Role_id = PK;
                    right_dmn.Right_id = (int)treeNode.Tag;
                    right_dmn.Id = String.Format("{0}_{1}", right_dmn.Role_id, right_dmn.Right_id);
                    // The id field expression joins role and right id with an underscore, the same
                    // way Id is built above.
                    right_dmn.IdFieldName = "Role_Id + '_' + Str(Right_id)";
                    //指定角色权限实体
                    list.Add(right_dmn);
                }
            }

            return list;
        }

        #region Info Functions
        public virtual void InitData()
        {
            // Both collections are emptied first so that a repeated InitData does not keep nodes
            // from the discarded tree.
            rightNodes.Clear();
            rightNodesList.Clear();

            JALNENIA.Forms.UCGUIHelper.BindComboBox("所在地区", ucRole_szdq);

            tvRights.Nodes.Clear();

            DataTable treeData = SRV.CommonSrv.ExecuteTable("rights");
            tvRights.Tag = treeData;

            TreeNode groupNode = null;
            TreeNode moduleNode = null;
            string moduleName = "";
            string groupName = "";

            // Rows are sorted by group_sort, then right_sort, because headers are only reused for
            // consecutive rows. For example, rows (A,M1,read), (A,M1,write), (A,M2,read) give
            // group A with module M1 holding two leaves and M2 holding one.
            DataRow[] rows = treeData.Select("right_group <> '用户模块'", "group_sort, right_sort");
            TreeNode child;
            int right_id;
            foreach (DataRow dataRow in rows)
            {
                if (!dataRow["right_group"].Equals(groupName))
                {
                    groupName = dataRow["right_group"] as string;
                    groupNode = tvRights.Nodes.Add(groupName, groupName);
                    // Clearing moduleName forces a new module node under each new group, even when
                    // the module name repeats across groups.
                    moduleName = null;
                    groupNode.Tag = dataRow;
                    groupNode.StateImageIndex = GROUP_IMG_INDEX;
                }
                if (!dataRow["right_name"].Equals(moduleName))
                {
                    moduleName = dataRow["right_name"] as string;
                    moduleNode = groupNode.Nodes.Add(moduleName, moduleName);
                    moduleNode.StateImageIndex = MODULE_IMG_INDEX;
                    moduleNode.Tag = dataRow;
                }
                // The leaf key is the id as text and its label is right_operator. Tag keeps the
                // boxed right_id that GetList casts back to int.
                child = moduleNode.Nodes.Add(dataRow["right_id"].ToString(), dataRow["right_operator"] as string);
                child.Tag = dataRow["right_id"];
                child.StateImageIndex = RIGHT_UNSEL_IMG_INDEX;
                right_id = (int)dataRow["right_id"];
                // With duplicate right_id values the first node stays in the map, but every node
                // still joins the list.
                if (!rightNodes.ContainsKey(right_id))
                {
                    rightNodes.Add(right_id, child);
                }
                rightNodesList.Add(child);
            }
            //角色模块权限集合
            tvModules.Nodes.Clear();
            // Rights in the user-module group are loaded separately and laid out as a parent/child
            // hierarchy through preright_id instead of by group and module.
            treeData = SRV.CommonSrv.ExecuteQuery("select * from rights where right_group = '用户模块'");
            if (treeData != null && treeData.Rows.Count > 0)
            {
                // The root rows are those with no parent. The group header is named after the
                // first root row's group and tagged with the table's first row.
                rows = treeData.Select("preright_id is null");
                groupName = rows[0]["right_group"] as string;
                groupNode = tvModules.Nodes.Add(groupName, groupName);
                groupNode.Tag = treeData.Rows[0];
                groupNode.StateImageIndex = GROUP_IMG_INDEX;
                if (rows.Length > 0)
                {
                    AddTreeNodes(treeData, rows, groupNode);
                }
            }
        }


        private void AddTreeNodes(DataTable treeData, DataRow[] rows, TreeNode parentNode)
        {
            TreeNode child;
            int right_id;
            foreach (DataRow dataRow in rows)
            {
                // Here every node, inner ones included, is a toggleable right labelled with
                // right_name.
                child = parentNode.Nodes.Add(dataRow["right_id"].ToString(), dataRow["right_name"] as string);
                child.Tag = dataRow["right_id"];
                child.StateImageIndex = RIGHT_UNSEL_IMG_INDEX;
                right_id = (int)dataRow["right_id"];
                if (!rightNodes.ContainsKey(right_id))
                {
                    rightNodes.Add(right_id, child);
                }
                rightNodesList.Add(child);
                // Children are rows whose preright_id equals this id. For example, right 5
                // recurses into the rows with preright_id 5, and nesting depth follows the data.
                DataRow[] children = treeData.Select(String.Format("preright_id='{0}'", right_id));
                if (children.Length > 0)
                {
                    AddTreeNodes(treeData, children, child);
                }
            }
        }
        #endregion


        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void pmSet_Click(object sender, EventArgs e)
        {
            TreeNode selNode = tvCurrentSel.SelectedNode;
            //两个判断加起来,才是改变某一项的权限状态,
            if (selNode == null || !rightNodesList.Contains(selNode)) return;
            // Only a registered right node reaches this point, so header nodes are never marked.
            selNode.StateImageIndex = RIGHT_SEL_IMG_INDEX;
        }

        private void pmCancel_Click(object sender, EventArgs e)
        {
            TreeNode selNode = tvCurrentSel.SelectedNode;
            //两个判断加起来,才是改变某一项的权限状态,
            if (selNode == null || !rightNodesList.Contains(selNode)) return;
            selNode.StateImageIndex = RIGHT_UNSEL_IMG_INDEX;
        }

        private void pmAll_Click(object sender, EventArgs e)
        {
            foreach (TreeNode treeNode in rightNodesList)
            {
                // Only nodes in rightNodesList change, so header icons stay as they are.
                treeNode.StateImageIndex = RIGHT_SEL_IMG_INDEX;
            }
        }

        private void pllNon_Click(object sender, EventArgs e)
        {
            foreach (TreeNode treeNode in rightNodesList)
            {
                treeNode.StateImageIndex = RIGHT_UNSEL_IMG_INDEX;
            }
        }

        private void pmReverse_Click(object sender, EventArgs e)
        {
            foreach (TreeNode treeNode in rightNodesList)
            {
                // Any index other than selected, including one set elsewhere, becomes selected.
                if (treeNode.StateImageIndex == RIGHT_SEL_IMG_INDEX)
                {
                    treeNode.StateImageIndex = RIGHT_UNSEL_IMG_INDEX;
                }
                else
                {
                    treeNode.StateImageIndex = RIGHT_SEL_IMG_INDEX;
                }
            }
        }

        private void pmSetChilds_Click(object sender, EventArgs e)
        {
            TreeNode selNode = tvCurrentSel.SelectedNode;
            // The selected node itself is left unchanged. Only its descendants are changed.
            if (selNode == null) return;
            ChangeChildsRight(selNode.Nodes, RIGHT_SEL_IMG_INDEX);
        }

        private void ChangeChildsRight(TreeNodeCollection nodes, int stateImageIndex)
        {
            foreach (TreeNode childNode in nodes)
            {
                // Header nodes are passed through without change, but their children are still
                // visited.
                if (rightNodesList.Contains(childNode))
                {
                    childNode.StateImageIndex = stateImageIndex;
                }
                if (childNode.Nodes.Count > 0)
                {
                    ChangeChildsRight(childNode.Nodes, stateImageIndex);
                }
            }
        }

        private void pmCancelChilds_Click(object sender, EventArgs e)
        {
            TreeNode selNode = tvCurrentSel.SelectedNode;
            if (selNode == null) return;
            ChangeChildsRight(selNode.Nodes, RIGHT_UNSEL_IMG_INDEX);
        }

        private void pmCollapseAll_Click(object sender, EventArgs e)
        {
            // Collapse and expand act on whichever tree last had focus.
            tvCurrentSel.CollapseAll();
        }

        private void pmExpandAll_Click(object sender, EventArgs e)
        {
            tvCurrentSel.ExpandAll();
        }

        private void pmExpandChilds_Click(object sender, EventArgs e)
        {
            TreeNode selNode = tvCurrentSel.SelectedNode;
            if (selNode == null) return;
            selNode.ExpandAll();
        }
        //角色模块权限节点
        private void tvModules_Enter(object sender, EventArgs e)
        {
            // Keeps the shared menu pointed at the module tree once it gains focus.
            tvCurrentSel = tvModules;
        }

        //权限树形模块节点
        private void tvRights_Enter(object sender, EventArgs e)
        {
            // Switches the shared menu to the grouped rights tree.
            tvCurrentSel = tvRights;
        }

    }
}
