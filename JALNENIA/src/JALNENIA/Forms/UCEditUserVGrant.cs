/*
 * Tree view of a user's effective rights, grouped by resource. InitData builds the resource tree
 * from GrantUIHelper root rows. BindData loads the user's resource rights and marks tree nodes
 * through GrantUIHelper.BindRes. GetList walks the tree back into DMNUserVRes entries, OR-ing the
 * flags of positive leaves under each parent. The shared fields preNode and operateFlag carry
 * state across the recursion, so GetList must start with operateFlag at zero.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Base;
using JALNENIA.DMN;
using JALNENIA.Forms;
using JALNENIA.SRV;
using AldaRia.Forms;
using System.Data;

namespace JALNENIA.Forms
{
    public class UCEditUserVGrant : UCEditBase, IUCEdit, IUCEditList
    {

        public UCEditUserVGrant()
        {
            InitializeComponent();

        }

        #region 设计生成
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbClient;
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.ImageList ilRights;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditUserVGrant));
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.tv = new System.Windows.Forms.TreeView();
            this.ilRights = new System.Windows.Forms.ImageList(this.components);
            this.gbClient.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbClient
            // 
            this.gbClient.Controls.Add(this.tv);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(596, 164);
            this.gbClient.TabIndex = 9;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "用户的有效权限[查看]";
            // 
            // tv
            // 
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.HideSelection = false;
            this.tv.Location = new System.Drawing.Point(3, 17);
            this.tv.Name = "tv";
            this.tv.Size = new System.Drawing.Size(590, 144);
            this.tv.StateImageList = this.ilRights;
            this.tv.TabIndex = 25;
            this.tv.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_NodeMouseClick);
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
            // UCEditUserVGrant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditUserVGrant";
            this.Size = new System.Drawing.Size(596, 164);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region IUCEdit 数据绑定
        public override void AddInit()
        {
            base.AddInit();
        }

        public void BindData(string Id)
        {
            DMNUsers dmnuser = null;
            if (this.PKBindMode)
            {
                // In PK mode dmnuser stays null, so the call below binds nothing.
                PK = Id;
            }//* 强制转换为PK 
            else
            {
                FK = Id;
                dmnuser = new DMNUsers();
                dmnuser.Id = FK;
                // In FK mode the user is loaded by FK, and a failed cast leaves null, which again
                // binds nothing.
                dmnuser=CommonSrv.LoadEntity(dmnuser) as DMNUsers;
            }
            this.BindData(dmnuser);
        }
        #endregion

        #region IUCEdit 成员
        public void BindData(IDMNNamedBase dmn )
        {
            DMNUsers user = dmn as DMNUsers;
            if (user != null)
            {
                PK = dmn.Id;
                int v = SRVUsers.RefreshVResources(FK);
                List<DMNUserVRes> all = SRVUsers.LoadUserVRes(FK);
                foreach (DMNUserVRes item in all)
                {
                    // * 两级授权
                    if (item.ResId == null)
                    {
                        continue;
                    }
                    GrantUIHelper.BindRes(tv.Nodes, item.ResId, item.ResOperate);
                }
            }
        }

        public IIdentifiedBase GetData()
        {
            return null;
        }

        public List<IIdentifiedBase> GetList()
        {
            // Tag stores the list, so each call returns and clears the same list object.
            if (this.Tag == null)
            {
                this.Tag = new List<IIdentifiedBase>();
            }
            List<IIdentifiedBase> all = this.Tag as List<IIdentifiedBase>;

            all.Clear();
            // Resets leftover flags so the walk starts with nothing pending.
            operateFlag = 0;
            GetList(all, this.tv.Nodes);
            return all;
        }
        #endregion

        #region 按照tree转换为call-time的list

        /// <summary>
        /// Nodes without a Tag are groups, and those with a Tag are operation leaves whose Tag
        /// holds an int flag. Leaves showing state image 12 have their flags OR-ed together. Before
        /// descending into a group and after each level, the pending flags are saved against
        /// preNode's Name. For example, positive leaves tagged 1 and 4 under node "A" give one
        /// entry for "A" with flag 5.
        /// </summary>
        void GetList(List<IIdentifiedBase> list, TreeNodeCollection nodes)
        {
            if (nodes == null || nodes.Count == 0) return;
            foreach (TreeNode item in nodes)
            {
                if (item.Tag == null)
                {
                    // 保存上级结点的权限
                    if (operateFlag != 0)
                    {
                        list.Add(new DMNUserVRes(FK, preNode.Name, operateFlag));
                        operateFlag = 0;
                    }

                    GetList(list, item.Nodes);//* item.hasChildren
                    continue;
                }

                // Only leaves showing the positive state image contribute, and preNode is updated
                // even for leaves that don't.
                if (item.StateImageIndex == UCEditUserVGrant.ksPositive)
                    operateFlag |= (int)item.Tag;
                preNode = item.Parent;
            }
            // 保存上级结点的权限
            if (operateFlag != 0)
            {
                list.Add(new DMNUserVRes(FK, preNode.Name, operateFlag));
                operateFlag = 0;
            }
        }
        #endregion

        #region IUCEdit 成员

        public void Clear()
        {
            this.tv.Nodes.Clear();
        }
        public void ClearButFK()
        {
        }

        /// <summary>
        /// Parent of the last leaf seen, whose Name keys the saved entry.
        /// </summary>
        TreeNode preNode = null; //先前结点，或兄弟结点，或parent

        /// <summary>
        /// OR of positive leaf flags not yet saved, and zero means nothing is pending.
        /// </summary>
        int operateFlag = 0;//保存上级结点的权限

        #region 权限操作
        /// <summary>
        /// State image index that marks a granted operation.
        /// </summary>
        private readonly static int ksPositive = 12;

        bool _readOnly = false;
        protected override void ChangedAction(bool readOnly)
        {
            // Only stored, and the click handler reads it to block changes.
            _readOnly = readOnly;
        }
        #endregion

        #endregion

        #region IUCEdit 成员
        public virtual void InitData()
        {
            this.tv.Nodes.Clear();
            this.tv.ItemHeight = 20;

            DataRow[] rows = GrantUIHelper.RootRows();
            // With no root rows the tree stays empty and HasData keeps its prior value.
            if (rows == null || rows.Length == 0) return;

            GrantUIHelper.LoadResources(rows, this.tv.Nodes, true);
            this.tv.ExpandAll();
            this.HasData = this.tv.Nodes.Count > 0;
        }
        #endregion

        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            //* 可修该
            if (_readOnly) return;
            // Changes on a click are handed to GrantUIHelper, and only when the control is not
            // read-only.
            GrantUIHelper.ChangeResOperate(e);
        }
    }
}
