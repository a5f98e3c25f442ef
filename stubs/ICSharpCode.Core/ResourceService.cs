// Stand-in for SharpDevelop's ICSharpCode.Core add-in core (not served as a package): only the members this program calls.
//
// 资源文件（随程序发布的 XML 数据文件，默认为程序目录下的 JALNENIA.resources.xml）：
//   <Resources>
//     <String name="Global.FoundTitle">共找到 {0} 条记录</String>
//     <Icon name="Icons.Lock">PNG/BMP 图像的 Base64 文本，可为空</Icon>
//   </Resources>
// 没有的字符串键返回键本身；没有图像的图标返回 16x16 的空白图标。
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;

namespace ICSharpCode.Core
{
    public static class ResourceService
    {
        public const string DefaultFileName = "JALNENIA.resources.xml";

        private static Dictionary<string, string> strings;
        private static Dictionary<string, string> iconData;
        private static readonly Dictionary<string, Icon> icons = new Dictionary<string, Icon>();

        /// <summary>读入资源文件（启动时调用；未调用时首次取资源读程序目录下的默认文件）。</summary>
        public static void LoadFile(string fileName)
        {
            strings = new Dictionary<string, string>();
            iconData = new Dictionary<string, string>();
            icons.Clear();
            if (!File.Exists(fileName)) return;

            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("String"))
                strings[e.GetAttribute("name")] = e.InnerText;
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Icon"))
                iconData[e.GetAttribute("name")] = e.InnerText.Trim();
        }

        public static string GetString(string name)
        {
            EnsureLoaded();
            string value;
            return strings.TryGetValue(name, out value) ? value : name;
        }

        public static Icon GetIcon(string name)
        {
            EnsureLoaded();
            Icon icon;
            if (icons.TryGetValue(name, out icon)) return icon;

            string data;
            Bitmap bitmap;
            if (iconData.TryGetValue(name, out data) && data.Length > 0)
            {
                using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(data)))
                using (Image image = Image.FromStream(ms))
                    bitmap = new Bitmap(image, 16, 16);
            }
            else
            {
                bitmap = new Bitmap(16, 16);   // 没有图像：透明的空白图标
            }
            icon = Icon.FromHandle(bitmap.GetHicon());
            icons[name] = icon;
            return icon;
        }

        private static void EnsureLoaded()
        {
            if (strings == null)
                LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName));
        }
    }
}
