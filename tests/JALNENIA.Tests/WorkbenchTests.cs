/*
 * Checks that the workbench's main menu follows the add-in definitions loaded into AddInTree. One
 * test compares the shipped JALNENIA.addin with the built menu recursively. The other loads a
 * small temporary add-in whose item runs RecordingCommand, then checks that the command sees the
 * workbench as its Owner.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Base;
using ICSharpCode.Core;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>测试用菜单命令：记下运行时的 Owner。</summary>
    public class RecordingCommand : AbstractMenuCommand
    {
        /// <summary>
        /// This is static so the test can read the owner after the click. It is reset to null
        /// before clicking so a stale value cannot pass.
        /// </summary>
        public static object LastOwner;

        public override void Run()
        {
            LastOwner = Owner;
        }
    }

    public class WorkbenchTests
    {
        [Fact]
        public void MainMenuIsBuiltFromTheAddInFile()
        {
            string addIn = Path.Combine(ExeDir, "JALNENIA.addin");
            AddInTree.Load(addIn);
            XmlDocument doc = new XmlDocument();
            doc.Load(addIn);

            using (Workbench wb = new Workbench())
            {
                int count = 0;
                foreach (XmlElement path in doc.SelectNodes("/AddIn/Path[@name='/Workbench/MainMenu']"))
                    count += AssertItems(path, wb.MainMenuStrip.Items);
                // Ensures the file had main-menu items, so the recursive check did not pass on
                // nothing.
                Assert.True(count > 0);
            }
        }

        [Fact]
        public void MenuItemRunsItsCommandWithTheWorkbenchAsOwner()
        {
            string addIn = Path.Combine(Path.GetTempPath(), "JALNENIA.Tests." + Guid.NewGuid().ToString("N") + ".addin");
            File.WriteAllText(addIn,
                "<AddIn name=\"Tests\"><Path name=\"/Workbench/MainMenu\">" +
                "<MenuItem id=\"TestMenu\" label=\"测试\">" +
                "<MenuItem id=\"Record\" label=\"记录\" class=\"JALNENIA.Tests.RecordingCommand\"/>" +
                "</MenuItem></Path></AddIn>");
            try
            {
                AddInTree.Load(addIn);
            }
            finally
            {
                // The file is deleted in finally once AddInTree.Load has returned, whether or not
                // loading succeeded.
                File.Delete(addIn);
            }

            using (Workbench wb = new Workbench())
            {
                ToolStripMenuItem menu = (ToolStripMenuItem)wb.MainMenuStrip.Items["TestMenu"];
                RecordingCommand.LastOwner = null;
                menu.DropDownItems["Record"].PerformClick();
                Assert.Same(wb, RecordingCommand.LastOwner);
            }
        }

        // 每个 MenuItem 在菜单中有同 id 的项：分隔线，或标题相同、子项相同的菜单项
        private static int AssertItems(XmlElement parent, ToolStripItemCollection items)
        {
            // Counts MenuItem elements at this level only, separators included; the recursive
            // call's count is not added. Items are found by their id, used as the ToolStripItem
            // name.
            int count = 0;
            foreach (XmlElement e in parent.SelectNodes("MenuItem"))
            {
                count++;
                if (e.GetAttribute("type") == "Separator")
                    continue;
                ToolStripMenuItem item = items[e.GetAttribute("id")] as ToolStripMenuItem;
                Assert.NotNull(item);
                Assert.Equal(e.GetAttribute("label"), item.Text);
                AssertItems(e, item.DropDownItems);
            }
            return count;
        }
    }
}
