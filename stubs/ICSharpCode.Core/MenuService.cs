// Stand-in for SharpDevelop's ICSharpCode.Core add-in core (not served as a package): only the members this program calls.
using System;
using System.Windows.Forms;

namespace ICSharpCode.Core
{
    /// <summary>由加载项树的路径生成主菜单和右键菜单。</summary>
    public static class MenuService
    {
        public static ContextMenuStrip CreateContextMenu(object owner, string addInTreePath)
        {
            ContextMenuStrip menu = new ContextMenuStrip();
            AddItemsToMenu(menu.Items, owner, addInTreePath);
            return menu;
        }

        /// <summary>把路径下的菜单项加入 collection；路径不存在时什么也不加。</summary>
        public static void AddItemsToMenu(ToolStripItemCollection collection, object owner, string addInTreePath)
        {
            AddInTreeNode node = AddInTree.GetTreeNode(addInTreePath);
            if (node != null) AddItems(collection, owner, node);
        }

        private static void AddItems(ToolStripItemCollection collection, object owner, AddInTreeNode parent)
        {
            foreach (AddInTreeNode node in parent.Children)
            {
                // 只由 Path 名称生成的节点（如 /Roles 下的 /Roles/Info）是另一个菜单路径，不是菜单项
                if (string.IsNullOrEmpty(node.Label) && string.IsNullOrEmpty(node.Class) && node.Type != "Separator")
                    continue;
                if (node.Type == "Separator")
                {
                    collection.Add(new ToolStripSeparator { Name = node.Id });
                    continue;
                }

                ToolStripMenuItem item = new ToolStripMenuItem(node.Label);
                item.Name = node.Id;
                if (!string.IsNullOrEmpty(node.Icon))
                    item.Image = ResourceService.GetIcon(node.Icon).ToBitmap();
                if (!string.IsNullOrEmpty(node.Shortcut))
                    item.ShortcutKeys = (Keys)Enum.Parse(typeof(Keys), node.Shortcut.Replace('|', ','));
                if (!string.IsNullOrEmpty(node.Class))
                {
                    string className = node.Class;
                    // 每次点击新建命令对象；Run 抛出的异常不在这里处理，交给 Application.ThreadException
                    item.Click += delegate { AddInTree.CreateCommand(className, owner).Run(); };
                }
                AddItems(item.DropDownItems, owner, node);
                collection.Add(item);
            }
        }
    }
}
