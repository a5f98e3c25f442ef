/*
 * Editor for one role's grants, using two resource trees built from the same root rows: tv for
 * allowed operations and tvDis for forbidden ones. InitData builds both trees, then BindData asks
 * SRVRoles for the role's allowed and forbidden resources and passes them to GrantUIHelper.BindRes
 * on the trees' current nodes, so the trees must be built first. GetList walks both trees and
 * turns the selected operation nodes into DMNRoleRes and DMNRoleResDis entries. The context menu
 * acts on whichever tree last got focus, through tvCurrentSel and rightNodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using JALNENIA.DMN;

namespace JALNENIA.Forms
{
    public partial class UCEditRoleGrant : UCEditBase, Base.IUCEdit, Base.IUCEditList, Base.IUCEditBase
    {
        public UCEditRoleGrant()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nodes returned by LoadResources for tv; the whole-tree menu commands and
        /// ChangeChildsRight change only nodes in this list or its tvDis counterpart.
        /// </summary>
        private List<TreeNode> rightNodesList = new List<TreeNode>();
        //存储禁止权限树节点的集合
        private List<TreeNode> rightNodesListDis = new List<TreeNode>();
        TreeNode preNode = null; //关于operateFlag 和preNode 存储的是以前的参数，可以不关注
        /// <summary>
        /// Shared by the recursive GetList and GetListDis calls; it is reset to zero after each
        /// entry is emitted and before each tree is walked.
        /// </summary>
        int operateFlag = 0;//权限值，存储当前的权限值

      /// <summary>
      /// 初始化
      /// </summary>
        public override void AddInit()
        {
            base.AddInit();
        }

       /// <summary>
       /// 根据主键绑定数据
       /// </summary>
       /// <param name="Id"></param>
        public void BindData(string Id)
        {
            DMNRoles entity = null;
            // In PK bind mode the entity stays null, so the overload below binds nothing.
            if (PKBindMode) PK = Id;
            else
            {
                FK = Id;
                entity = new DMNRoles();
                entity.Id = this.FK;

                entity = SRV.CommonSrv.LoadEntity(entity) as DMNRoles;
            }

            BindData(entity);
        }

       /// <summary>
       /// 根据meta 绑定数据
       /// </summary>
       /// <param name="dmn"></param>
        public void BindData(IDMNNamedBase dmn)
        {
            DMNRoles entity = dmn as DMNRoles;
            if (entity != null)
            {
                // PK comes from the entity, but the grant lookups below use FK.
                PK = dmn.Id;

                //获取数据库中所有允许权限的资源
                List<DMNRoleRes> list = SRV.SRVRoles.LoadRoleRes(FK);

                #region 设置 对应的权限

                foreach (DMNRoleRes roleRes in list)
                {
                    // Records without a resource id are skipped rather than passed to BindRes.
                    if (roleRes.ResId == null) continue;
                    GrantUIHelper.BindRes(this.tv.Nodes, roleRes.ResId, roleRes.ResOperate);//绑定到子节点
                }

                #endregion

                //获取数据库中所有禁止权限的资源
                List<DMNRoleResDis> listDis = SRV.SRVRoles.LoadRoleResDis(FK);

                #region 设置 对应的禁止权限

                foreach (DMNRoleResDis roleResDis in listDis)
                {
                    if (roleResDis.ResId == null) continue;
                    GrantUIHelper.BindRes(this.tvDis.Nodes, roleResDis.ResId, roleResDis.ResOperate);//绑定到子节点
                }

                #endregion
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public IIdentifiedBase GetData()
        {
            return null;
        }

       /// <summary>
       /// 获取授权列表
       /// </summary>
       /// <returns></returns>
        public List<IIdentifiedBase> GetList()
        {
            // 操作标志位(参考:值对应的意义：二进制位运算值
            //权限控制根据并集获取 最终值
            //1:_operateF_read,
            //2:_operateF_add,
            //4:_operateF_mod,
            //8:_operateF_delete,
            //16:_operateF_audit,
            //32:_operateF_submit,
            //64:_operateF_confirm,
            //128:_operateF_report,
            //256:_operateF_commit,
            //512:_operateF_auditBack,
            //1024:_operateF_confirmBack;
            if (this.Tag == null) this.Tag = new List<IIdentifiedBase>();
            // The same list object in Tag is cleared and refilled on every call, so earlier
            // results held by a caller are emptied too; Tag must be null or that list.
            List<IIdentifiedBase> list = this.Tag as List<IIdentifiedBase>;
            list.Clear();

            #region 获取允许操作的权限
            operateFlag = 0;//操作标志位
            GetList(list, this.tv.Nodes);
            //只允许权限类型
            
            #endregion

            #region 获取禁止操作的权限
            operateFlag = 0;
            // Both kinds of entries go into one list, told apart only by their type, DMNRoleRes or
            // DMNRoleResDis.
            GetListDis(list, this.tvDis.Nodes);
            //禁止权限
            
            #endregion

            return list;
        }
          // 取树子节点权限集合表达式
        private void GetList(List<IIdentifiedBase> list, TreeNodeCollection nodes)
        {
            // A node with a null Tag is a resource node; a node with a Tag is an operation node
            // whose Tag must be a boxed int flag. The bits of the selected operation nodes are
            // OR'd into operateFlag, and preNode remembers their parent resource.
            if (nodes == null || nodes.Count == 0) return;
            DMNRoleRes meta;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null)
                {
                    // Pending bits are emitted before descending, because the child walk shares
                    // operateFlag and preNode and would otherwise credit them to the child's
                    // resource.
                    if (operateFlag != 0)
                    {
                        meta = new DMNRoleRes();
                        meta.RoleId = this.FK;
                        meta.ResId = preNode.Name;//如果不为0 取树父节点的值
                        meta.ResOperate = operateFlag;
                        // For example, role "R1" and resource "M05" give the key "R1M05".
                        meta.Id = meta.RoleId + meta.ResId;//根据角色id和资源id取其主键
                        list.Add(meta);

                        operateFlag = 0;
                    }
                    GetList(list, node.Nodes);
                }
                else
                {                   
                    // Given selected siblings with Tag 1 and 4 and an unselected sibling with Tag
                    // 2, operateFlag becomes 5 (read plus modify).
                    if (node.StateImageIndex == GrantUIHelper.OPERATE_IMG_INDEX_SEL) operateFlag |= (int)node.Tag; //选中节点 取节点的值 相或取之
                    preNode = node.Parent;
                }
            }

            // Emits the bits of operation nodes that are not followed by a resource node among
            // their siblings.
            if (operateFlag != 0)
            {
                meta = new DMNRoleRes();
                meta.RoleId = this.FK;
                meta.ResId = preNode.Name;//如果不为0 取树父节点的值
                meta.ResOperate = operateFlag;
                meta.Id = meta.RoleId + meta.ResId;//根据角色id和资源id取其主键
                list.Add(meta);

                operateFlag = 0;
            }
        }

        // 取树子节点权限集合表达式
        private void GetListDis(List<IIdentifiedBase> list, TreeNodeCollection nodes)
        {
            // Same walk as GetList, building forbidden-right entries from tvDis.
            if (nodes == null || nodes.Count == 0) return;
            DMNRoleResDis meta;
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == null)
                {
                    if (operateFlag != 0)
                    {
                        meta = new DMNRoleResDis();
                        meta.RoleId = this.FK;
                        meta.ResId = preNode.Name;//如果不为0 取树父节点的值
                        meta.ResOperate = operateFlag;
                        meta.Id = meta.RoleId + meta.ResId;//根据角色id和资源id取其主键
                        list.Add(meta);

                        operateFlag = 0;
                    }
                    GetListDis(list, node.Nodes);
                }
                else
                {                   
                    if (node.StateImageIndex == GrantUIHelper.OPERATE_IMG_INDEX_SEL) operateFlag |= (int)node.Tag; //选中节点 取节点的值 相或取之
                    preNode = node.Parent;
                }
            }

            if (operateFlag != 0)
            {
                meta = new DMNRoleResDis();
                meta.RoleId = this.FK;
                meta.ResId = preNode.Name;//如果不为0 取树父节点的值
                meta.ResOperate = operateFlag;
                meta.Id = meta.RoleId + meta.ResId;//根据角色id和资源id取其主键
                list.Add(meta);

                operateFlag = 0;
            }
        }

        public void Clear()
        {
            tv.Nodes.Clear();
            tvDis.Nodes.Clear();
        }

        public virtual void InitData()
        {
            // The node lists are cleared together with the trees, so menu commands never act on
            // nodes that have been removed.
            rightNodesList.Clear();
            rightNodesListDis.Clear();
            tvDis.Nodes.Clear();
            tv.Nodes.Clear(); //清除TreeView控件的所有节点 
            tv.ItemHeight = 20;
            tvDis.ItemHeight = tv.ItemHeight;
            DataRow[] rows = GrantUIHelper.RootRows();
            // With no root rows it returns before HasData is updated, and both trees stay empty.
            if (rows == null || rows.Length == 0) return;

            // LoadResources is called once for each tree, so the two trees hold separate node
            // objects for the same resources.
            rightNodesList.AddRange(GrantUIHelper.LoadResources(rows,tv.Nodes,true));  //为TreeView节点添加子节点
            rightNodesListDis.AddRange(GrantUIHelper.LoadResources(rows, tvDis.Nodes, true));  //为TreeView节点添加子节点
            tv.ExpandAll();   //展开所有节点
            tvDis.ExpandAll();   //展开所有节点
           
            // HasData reflects only the allowed tree.
            this.HasData = tv.Nodes.Count > 0;
        }

       /// <summary>
       /// tv的单击节点 生成不同的时间
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Both trees use this handler but it checks only tv; ChangedAction always enables or
            // disables the two trees together.
            if (!this.tv.Enabled) return;
            GrantUIHelper.ChangeResOperate(e);
        }

        #region 右键菜单功能区

        private TreeView tvCurrentSel = null;
        private void tv_Enter(object sender, EventArgs e)
        {
            // Focus picks the tree and node list that the context menu commands act on; those
            // handlers need one of the two trees to have been entered first.
            tvCurrentSel = this.tv;
            rightNodes = rightNodesList;
        }
        private void tvDis_Enter(object sender, EventArgs e)
        {
            tvCurrentSel = this.tvDis;
            rightNodes = rightNodesListDis;
        }

        private void pmSet_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null) return;
            GrantUIHelper.ChangeResOperate(node, true);
        }

        private void pmCancel_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null) return;
            GrantUIHelper.ChangeResOperate(node, false);
        }

        private void pmAll_Click(object sender, EventArgs e)
        {
            // Applies to every operation node of the focused tree, whether or not it is expanded.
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

        private void pmSetChilds_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null) return;
            ChangeChildsRight(node.Nodes, true);
        }

        private void ChangeChildsRight(TreeNodeCollection nodes, bool hasRight)
        {
            // Walks all descendants of the selected node but not the node itself, changing only
            // nodes in rightNodes, and goes on into children even when their parent is not in the
            // list.
            foreach(TreeNode node in nodes)
            {
                if(rightNodes.Contains(node))
                {
                    GrantUIHelper.ChangeResOperate(node, hasRight);
                }
                if(node.Nodes.Count > 0)
                {
                    ChangeChildsRight(node.Nodes, hasRight);
                }
            }
        }

        private void pmCancelChilds_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null) return;
            ChangeChildsRight(node.Nodes, false);
        }

        private void pmCollapseAll_Click(object sender, EventArgs e)
        {
            tvCurrentSel.CollapseAll();
        }

        private void pmExpandAll_Click(object sender, EventArgs e)
        {
            tvCurrentSel.ExpandAll();
        }

        private void pmExpandChilds_Click(object sender, EventArgs e)
        {
            TreeNode node = tvCurrentSel.SelectedNode;
            if (node == null) return;
            node.ExpandAll();
        }

        #endregion

        /// <summary>
        /// 清除除了FK以外的数据
        /// </summary>
        public void ClearButFK()
        {
            //暂时不需要
        }

        protected override void ChangedAction(bool readOnly)
        {

            // Read-only mode disables both trees, which also stops clicks through the Enabled
            // check in tv_NodeMouseClick.
            tv.Enabled = !readOnly;
            tvDis.Enabled = !readOnly;

        }
    }
}
