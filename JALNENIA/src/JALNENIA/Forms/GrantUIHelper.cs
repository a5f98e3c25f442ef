/*
 * Builds and edits a permission tree: resource rows from LZ_Resources become system and module
 * nodes, and under each one a child node is added for every operation bit that the row's Operate
 * mask allows, taken from the LZ权限操作 dictionary. Both tables are loaded once and cached in static
 * fields; the static constructor loads resources, and operations load on the first LoadOperates
 * call. Operation nodes carry their bit value in Tag and show granted or not granted through
 * StateImageIndex. BindRes marks granted bits from a stored mask, and the ChangeResOperate
 * overloads toggle or set that mark.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using JALNENIA.DMN;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    [Serializable]
    class GrantUIHelper
    {
        public const int OPERATE_IMG_INDEX_SEL = 12;			// 操作拥有的权限时对应的图像索引
        private const int OPERATE_IMG_INDEX_DEFAULT = 11;		// 价格系统（默认值）操作的图像索引
        private const int OPERATE_IMG_INDEX_UNSEL = 10;			// 操作无权限时对应的图像索引
        private const int MODULE_IMG_INDEX = 7;					// 模块对应的图像索引
        private const int SYSTEM_IMG_INDEX = 6;					// 系统对应的图像索引

        /// <summary>
        /// Cached for the life of the process; nothing here clears it, so rows added to
        /// LZ_Resources afterwards are not seen.
        /// </summary>
        private static DataTable resources = null;
        private static DataTable operates = null;

        static GrantUIHelper()
        {
            LoadResources();
        }

        public static void BindRes(TreeNodeCollection nodes, string resId, int operate)
        {
            // Searches the whole subtree by key, which LoadResources sets to the resource Id; only
            // the first match is used.
            TreeNode[] tnl = nodes.Find(resId, true);

            if (tnl == null || tnl.Length == 0)
                return;

            foreach (TreeNode tnOp in tnl[0].Nodes)
            {
                if (tnOp.Tag == null)
                    continue;
                // A node is marked when its bit is in operate: operate 5 with Tag 4 gives 4, so it
                // is marked, while Tag 2 gives 0 and is left alone. Nodes already marked are never
                // cleared here.
                if ((operate & (int)tnOp.Tag) > 0)
                    tnOp.StateImageIndex = OPERATE_IMG_INDEX_SEL;
            }
        }

        public static System.Data.DataRow[] RootRows()
        {
            LoadResources();

            if (resources == null || resources.Rows.Count == 0)
                return null;

            // Rows with a null or empty Parent_Id are the roots; the format inserts the empty
            // string, giving Parent_Id = ''.
            return resources.Select(string.Format("Parent_Id IS NULL OR Parent_Id = '{0}'", ""));
        }

        public static DataTable LoadResources()
        {
            if (resources == null)
                resources = CommonSrv.ExecuteQuery("select * from LZ_Resources");

            return resources;
        }

        public static List<TreeNode> LoadResources(DataRow[] rows, TreeNodeCollection nodes, bool isRoot)
        {
            List<TreeNode> operateList = new List<TreeNode>();
            if (rows == null || rows.Length == 0)
                return operateList;

            foreach (DataRow dr in rows)
            {
                // The node key is the resource Id, which BindRes relies on to find the node again.
                TreeNode newNode = nodes.Add(dr["Id"].ToString(), dr["Name"].ToString());
                newNode.StateImageIndex = isRoot ? SYSTEM_IMG_INDEX : MODULE_IMG_INDEX;
                DataRow[] childrenRows = resources.Select(string.Format("Parent_Id = '{0}'", dr["Id"].ToString()));
                
                // Operation nodes are added before child resource nodes, so they come first under
                // each resource; the cast requires Operate to be stored as an int.
                LoadOperates((int)dr["Operate"], newNode.Nodes, operateList);
                LoadResources(childrenRows, newNode.Nodes, operateList);
            }
            return operateList;
        }

        private static void LoadResources(DataRow[] rows, TreeNodeCollection nodes, List<TreeNode> operateList)
        {
            if (rows == null || rows.Length == 0)
                return;

            foreach (DataRow dr in rows)
            {
                TreeNode resNode = nodes.Add(dr["Id"].ToString(), dr["Name"].ToString());
                // Below the roots, every resource gets the module image whatever its depth.
                resNode.StateImageIndex = MODULE_IMG_INDEX;
                DataRow[] childrenRows = resources.Select(string.Format("Parent_Id = '{0}'", dr["Id"].ToString()));

                LoadOperates((int)dr["Operate"], resNode.Nodes, operateList);
                // This recurses with the same list, so operation nodes at every depth are added
                // to the caller's operateList.
                LoadResources(childrenRows, resNode.Nodes, operateList);
            }
        }

        public static void LoadOperates(int operate, TreeNodeCollection nodes, List<TreeNode> operateList)
        {
            if (operates == null)
            {
                operates = ConfigHelper.LoadDictionary("LZ权限操作");
            }

            if (operates == null || operates.Rows.Count == 0)
                return;

            foreach (DataRow row in operates.Rows)
            {
                // Only operations whose Val bit is in the resource mask are added; for example,
                // mask 6 keeps Val 2 and 4 but drops Val 1. Val must parse as an int.
                if ((operate & int.Parse(row["Val"].ToString())) == 0)
                {
                    continue;
                }
                TreeNode opNode = nodes.Add(row["val"].ToString(), row["name"].ToString());
                // Tag holds the bit as a boxed int, which BindRes casts back and which the
                // ChangeResOperate methods use to tell operation nodes from resource nodes, whose
                // Tag is null.
                opNode.Tag = int.Parse(row["val"].ToString());
                // New operation nodes start unmarked until BindRes or ChangeResOperate marks them.
                opNode.StateImageIndex = OPERATE_IMG_INDEX_UNSEL;
                operateList.Add(opNode);
            }
        }

        public static void ChangeResOperate(TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag == null)
                return;

            // The hit area is the 16 by 16 square just left of the node text, vertically centred;
            // for example, bounds at X 100, Y 40 and height 20 give the square from (84, 42) to
            // (100, 58).
            Rectangle rect = new Rectangle(e.Node.Bounds.X - 16, e.Node.Bounds.Y + (e.Node.Bounds.Height / 2 - 8), 16, 16);

            if (rect.Contains(e.X, e.Y))
            {
                if (e.Node.StateImageIndex == OPERATE_IMG_INDEX_SEL)
                    e.Node.StateImageIndex = OPERATE_IMG_INDEX_UNSEL;
                else
                    e.Node.StateImageIndex = OPERATE_IMG_INDEX_SEL;
            }
        }

        public static void ChangeResOperate(TreeNode node)
        {
            if (node.Tag == null)
                return;

            if (node.StateImageIndex == OPERATE_IMG_INDEX_SEL)
                node.StateImageIndex = OPERATE_IMG_INDEX_UNSEL;
            else
                node.StateImageIndex = OPERATE_IMG_INDEX_SEL;
        }

        /// <summary>
        /// Sets the mark directly instead of toggling it, so calling it twice with the same flag
        /// leaves the same state.
        /// </summary>
        public static void ChangeResOperate(TreeNode node, bool isHasOperate)
        {
            if (node.Tag == null)
                return;

            if (isHasOperate)
                node.StateImageIndex = OPERATE_IMG_INDEX_SEL;
            else
                node.StateImageIndex = OPERATE_IMG_INDEX_UNSEL;
        }

    }
}
