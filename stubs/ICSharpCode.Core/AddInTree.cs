// Stand-in for SharpDevelop's ICSharpCode.Core add-in core (not served as a package): only the members this program calls.
//
// 加载项文件格式（XML 数据文件，随程序发布，如 JALNENIA.addin）：
//   <AddIn name="JALNENIA">
//     <Runtime>                                      可省略：命令类在已加载的程序集中查找
//       <Import assembly="JALNENIA.exe"/>            相对加载项文件所在目录
//     </Runtime>
//     <Path name="/Workbench/MainMenu">
//       <MenuItem id="System" label="系统管理">
//         <MenuItem id="Roles" label="角色管理" class="JALNENIA.Forms.RolesAllCommand"
//                   icon="Icons.Roles" shortcut="Control|R"/>
//         <MenuItem id="sep1" type="Separator"/>
//       </MenuItem>
//     </Path>
//     <Path name="/Workbench/MainPopMenu/Right"> ... </Path>
//   </AddIn>
// 节点路径 = Path 的 name 加上各级 MenuItem 的 id，例如 /Workbench/MainMenu/System/Roles。
// 同名 Path 合并；同一层的 id 不可重复（分隔线也各用自己的 id）；
// class 为命令类的完整类名（实现 ICommand，有无参构造函数）。
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ICSharpCode.Core
{
    /// <summary>加载项树的节点：Path 的一段或一个 MenuItem。</summary>
    internal class AddInTreeNode
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public string Class { get; set; }
        public string Type { get; set; }
        public string Icon { get; set; }
        public string Shortcut { get; set; }

        /// <summary>子节点，按文件中的顺序。</summary>
        public readonly List<AddInTreeNode> Children = new List<AddInTreeNode>();

        public AddInTreeNode GetChild(string id, bool create)
        {
            foreach (AddInTreeNode child in Children)
                if (child.Id == id) return child;
            if (!create) return null;
            AddInTreeNode node = new AddInTreeNode { Id = id };
            Children.Add(node);
            return node;
        }
    }

    public static class AddInTree
    {
        private static readonly AddInTreeNode root = new AddInTreeNode { Id = "" };
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>读入加载项文件，并加载其 Runtime 中列出的程序集。</summary>
        public static void Load(string addInFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(addInFile);
            string dir = Path.GetDirectoryName(Path.GetFullPath(addInFile));

            foreach (XmlElement import in doc.DocumentElement.SelectNodes("Runtime/Import"))
                LoadAssembly(Path.Combine(dir, import.GetAttribute("assembly")));

            foreach (XmlElement path in doc.DocumentElement.SelectNodes("Path"))
            {
                AddInTreeNode node = root;
                foreach (string part in path.GetAttribute("name").Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    node = node.GetChild(part, true);
                AddItems(node, path);
            }
        }

        /// <summary>取路径上的节点；没有时返回 null。</summary>
        internal static AddInTreeNode GetTreeNode(string path)
        {
            AddInTreeNode node = root;
            foreach (string part in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                node = node.GetChild(part, false);
                if (node == null) return null;
            }
            return node;
        }

        /// <summary>创建路径所指菜单项的命令对象，Owner 设为 caller。</summary>
        public static object BuildItem(string path, object caller)
        {
            AddInTreeNode node = GetTreeNode(path);
            if (node == null || string.IsNullOrEmpty(node.Class))
                throw new ArgumentException("加载项树中没有命令：" + path, "path");
            return CreateCommand(node.Class, caller);
        }

        /// <summary>按完整类名在已加载的程序集中创建命令，Owner 设为 owner。</summary>
        internal static ICommand CreateCommand(string className, object owner)
        {
            ICommand command = (ICommand)Activator.CreateInstance(FindType(className));
            command.Owner = owner;
            return command;
        }

        private static Type FindType(string className)
        {
            Type type;
            if (types.TryGetValue(className, out type)) return type;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(className, false);
                if (type != null)
                {
                    types[className] = type;
                    return type;
                }
            }
            throw new TypeLoadException("找不到命令类：" + className);
        }

        private static void LoadAssembly(string fileName)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (string.Equals(assembly.GetName().Name, name, StringComparison.OrdinalIgnoreCase)) return;
            Assembly.LoadFrom(fileName);
        }

        private static void AddItems(AddInTreeNode parent, XmlElement element)
        {
            foreach (XmlNode child in element.ChildNodes)
            {
                XmlElement item = child as XmlElement;
                if (item == null || item.Name != "MenuItem") continue;
                AddInTreeNode node = parent.GetChild(item.GetAttribute("id"), true);
                node.Label = item.GetAttribute("label");
                node.Class = item.GetAttribute("class");
                node.Type = item.GetAttribute("type");
                node.Icon = item.GetAttribute("icon");
                node.Shortcut = item.GetAttribute("shortcut");
                AddItems(node, item);
            }
        }
    }
}
