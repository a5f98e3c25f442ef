using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 用户授权。
    /// </summary>
    public partial class UCEditUserGrant : UCEditBase, Base.IUCEdit, Base.IUCEditList, Base.IUCEditBase
    {
        /// <summary>
        /// Holds the operation nodes built for the allow tree; the set-all, clear-all, invert and
        /// child commands act only on nodes in this list.
        /// </summary>
        private List<TreeNode> rightNodesList = new List<TreeNode>();
        /// <summary>
        /// 禁止用户授权。
        /// </summary>
        private List<TreeNode> rightNodesListDis = new List<TreeNode>();

        /// <summary>
        /// Shared by GetList and GetListDis across recursion: the parent of the last operation node
        /// seen, whose Name becomes the resource id of the next record.
        /// </summary>
        private TreeNode preNode = null;
        /// <summary>
        /// Bit mask of checked operations collected for the current resource; GetList resets it
        /// before each tree so the two trees never mix bits.
        /// </summary>
        private int operateFlag = 0;
        /// <summary>
        /// Initializes a new instance of the <see cref="UCEditUserGrant"/> class.
        /// </summary>
        public UCEditUserGrant()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the init.
        /// </summary>
        public override void AddInit()
        {
            base.AddInit();
        }


        /// <summary>
        /// Binds the data.
        /// </summary>
        /// <param name="Id">The id.</param>
        public void BindData(string Id)
        {
            // Stays null in PK mode, and BindData(IDMNNamedBase) then binds nothing.
            DMNUsers d = null;
            if (PKBindMode)
            {
                PK = Id;
            }
            else
            {
                FK = Id;
                d = new DMNUsers();
                d.Id = FK;
                d = CommonSrv.LoadEntity(d) as DMNUsers;
            }
            BindData(d);
        }

        /// <summary>
        /// Binds the data.
        /// </summary>
        /// <param name="dmn">The DMN.</param>
        public void BindData(IDMNNamedBase dmn)
        {
            DMNUsers user = dmn as DMNUsers;
            if (user != null)
            {
                PK = dmn.Id;
                // Records are loaded by FK, so in PK mode FK must already have been set elsewhere.
                List<DMNUserRes> list = SRVUsers.LoadUserRes(FK);
                foreach (DMNUserRes res in list)
                {
                    // Records without a resource id have no node to mark and are skipped.
                    if (res.ResId == null)
                        continue;
                    GrantUIHelper.BindRes(tv.Nodes, res.ResId, res.ResOperate);
                }
                //禁止
                List<DMNUserResDis> listDis = SRVUsers.LoadUserResDis(FK);
                foreach (DMNUserResDis res in listDis)
                {
                    if (res.ResId == null)
                        continue;
                    GrantUIHelper.BindRes(tvDis.Nodes, res.ResId, res.ResOperate);
                }
            }
        }


        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns></returns>
        public IIdentifiedBase GetData()
        {
            return null;
        }

        /// <summary>
        /// Gets the list.
        /// </summary>
        /// <returns></returns>
        public List<IIdentifiedBase> GetList()
        {
            // Tag caches the returned list, so every call clears and refills the same instance;
            // callers holding an earlier result see it change.
            if (Tag == null)
            {
                Tag = new List<IIdentifiedBase>();
            }
            List<IIdentifiedBase> list = Tag as List<IIdentifiedBase>;
            list.Clear();
            operateFlag = 0;

            GetList(list, tv.Nodes);
            operateFlag = 0;
            GetListDis(list, tvDis.Nodes);

            return list;
        }

        /// <summary>
        /// Walks the allow tree, grouping sibling operation nodes (Tag holds an int bit) into one
        /// DMNUserRes per parent, with the checked bits ORed together. Example: checked siblings
        /// tagged 1 and 4 under a resource give ResOperate 5.
        /// </summary>
        void GetList(List<IIdentifiedBase> list, TreeNodeCollection nodes)
        {
            if (nodes == null || nodes.Count == 0)
                return;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null)
                {
                    // A group node ends any run of operation siblings, so their pending bits are
                    // flushed before recursing, as the recursion would otherwise merge them into
                    // another resource.
                    if (operateFlag != 0)
                    {
                        list.Add(new DMNUserRes(FK, preNode.Name, operateFlag));
                        operateFlag = 0;
                    }
                    GetList(list, node.Nodes);
                }
                else
                {
                    // State image 12 marks a checked operation; any other image adds no bit.
                    if (node.StateImageIndex == GrantUIHelper.OPERATE_IMG_INDEX_SEL)
                        operateFlag |= (int)node.Tag;
                    preNode = node.Parent;
                }
            }
            // Flushes the run that ended with the last sibling. Nothing is written when no bit was
            // set, so unchecked resources produce no record.
            if (operateFlag != 0)
            {
                list.Add(new DMNUserRes(FK, preNode.Name, operateFlag));
                operateFlag = 0;
            }
        }

        /// <summary>
        /// Same grouping as GetList, run over the deny tree and producing DMNUserResDis records.
        /// </summary>
        void GetListDis(List<IIdentifiedBase> list, TreeNodeCollection nodes)
        {
            if (nodes == null || nodes.Count == 0)
                return;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null)
                {
                    if (operateFlag != 0)
                    {
                        list.Add(new DMNUserResDis(FK, preNode.Name, operateFlag));
                        operateFlag = 0;
                    }
                    GetListDis(list, node.Nodes);
                }
                else
                {
                    if (node.StateImageIndex == GrantUIHelper.OPERATE_IMG_INDEX_SEL)
                        operateFlag |= (int)node.Tag;
                    preNode = node.Parent;
                }
            }
            if (operateFlag != 0)
            {
                list.Add(new DMNUserResDis(FK, preNode.Name, operateFlag));
                operateFlag = 0;
            }
        }



        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            tv.Nodes.Clear();
            tvDis.Nodes.Clear();
        }

        /// <summary>
        /// Clears the but FK.
        /// </summary>
        public void ClearButFK()
        {
        }

        /// <summary>
        /// Changeds the action.
        /// </summary>
        /// <param name="readOnly">if set to <c>true</c> [read only].</param>
        protected override void ChangedAction(bool readOnly)
        {
            // Read-only mode disables both trees, and tv_NodeMouseClick ignores clicks while tv is
            // disabled.
            tv.Enabled = !readOnly;
            tvDis.Enabled = !readOnly;
        }



        #region 资源加载及展示

        /// <summary>
        /// 初始化资源显示。 
        /// </summary>
        public virtual void InitData()
        {
            // Clears the node lists first so repeated calls do not keep nodes from trees that are
            // about to be rebuilt.
            rightNodesList.Clear();
            rightNodesListDis.Clear();
            //没权限相关
            tv.Nodes.Clear();
            tvDis.Nodes.Clear();
            tv.ItemHeight = 20;
            tvDis.ItemHeight = tv.ItemHeight;


            var rows = GrantUIHelper.RootRows();
            if (rows == null || rows.Length == 0)
                return;
            // Both trees are built from the same root rows, so allow and deny show the same
            // resources and operations.
            rightNodesList.AddRange(GrantUIHelper.LoadResources(rows, tv.Nodes, true));
            rightNodesListDis.AddRange(GrantUIHelper.LoadResources(rows, tvDis.Nodes, true));
            tv.ExpandAll();
            tvDis.ExpandAll();
            HasData = tv.Nodes.Count > 0;
        }
        #endregion


        /// <summary>
        /// Handles the NodeMouseClick event of the tv control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeNodeMouseClickEventArgs"/> instance containing the event data.</param>
        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Both trees share this handler, yet only tv.Enabled is checked; ChangedAction always
            // sets the two together.
            if (!tv.Enabled)
                return;
            GrantUIHelper.ChangeResOperate(e);
        }

        #region 右键菜单

        /// <summary>
        /// Set by each tree's Enter event; the context menu commands act on whichever tree last got
        /// focus. These stay null until a tree has been entered.
        /// </summary>
        private TreeView tvCurrentSel;
        private List<TreeNode> rightNodes;
        private void tv_Enter(object sender, EventArgs e)
        {
            tvCurrentSel = tv;
            rightNodes = rightNodesList;
        }

        private void tvDis_Enter(object sender, EventArgs e)
        {
            tvCurrentSel = tvDis;
            rightNodes = rightNodesListDis;
        }

        private void pmSet_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null)
                return;
            GrantUIHelper.ChangeResOperate(node, true);
        }

        private void pmCancel_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null)
                return;
            GrantUIHelper.ChangeResOperate(node, false);

        }

        private void pmAll_Click(object sender, EventArgs e)
        {
            // Acts on every operation node of the current tree, whether it is expanded or not.
            foreach (TreeNode node in rightNodes)
            {
                GrantUIHelper.ChangeResOperate(node, true);
            }
        }

        private void pmAllNon_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in rightNodes)
            {
                GrantUIHelper.ChangeResOperate(node, false);
            }
        }

        private void pmReverse_Click(object sender, EventArgs e)
        {
            foreach (TreeNode node in rightNodes)
            {
                GrantUIHelper.ChangeResOperate(node);
            }
        }


        /// <summary>
        /// Handles the Click event of the pmSetChilds control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pmSetChilds_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null)
                return;
            ChangeChildsRight(node.Nodes, true);
        }


        /// <summary>
        /// Changes the childs right.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="hasRight">if set to <c>true</c> [has right].</param>
        private void ChangeChildsRight(TreeNodeCollection nodes, bool hasRight)
        {
            // Only nodes in the current operation list change state; group nodes are passed
            // through so their descendants are reached.
            foreach (TreeNode node in nodes)
            {
                if (rightNodes.Contains(node))
                {
                    GrantUIHelper.ChangeResOperate(node, hasRight);
                }
                if (node.Nodes.Count > 0)
                {
                    ChangeChildsRight(node.Nodes, hasRight);
                }
            }
        }


        /// <summary>
        /// Handles the Click event of the pmCancelChilds control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pmCancelChilds_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null)
                return;
            ChangeChildsRight(node.Nodes, false);
        }

        /// <summary>
        /// Handles the Click event of the pmCollapseAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pmCollapseAll_Click(object sender, EventArgs e)
        {
            tvCurrentSel.CollapseAll();
        }

        /// <summary>
        /// Handles the Click event of the pmExpandAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pmExpandAll_Click(object sender, EventArgs e)
        {
            tvCurrentSel.ExpandAll();
        }


        /// <summary>
        /// Handles the Click event of the pmExpandChilds control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pmExpandChilds_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null)
                return;
            node.ExpandAll();
        }
        #endregion
    }
}
