/*
 * Static helpers start the application (add-in tree, Workbench) and switch the logged-in user by
 * putting a fresh TelveDor into RightManager. They also reach menu items and named child controls
 * by name and read query results from the grid's bound DataTable. Modal dialogs are handled from
 * WinForms timer ticks that run inside the dialogs' nested message loops: OpenForms takes a copy,
 * IsNewModal remembers handled forms, and RunWithTimer keeps the timer alive only while the action
 * runs. Test rows are written through CommonSrv.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AldaRia.Dal;
using Base;
using ICSharpCode.Core;
using JALNENIA.Forms;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace JALNENIA.Tests
{
    /// <summary>
    /// 各测试共用的工具：主窗口与插件、登录、查找控件与按钮、列表、模态窗口与消息框、测试数据。
    /// 测试文件以 using static 引用，直接按方法名调用。
    /// </summary>
    internal static class TestSupport
    {
        #region 主窗口、登录

        /// <summary>JALNENIA.exe 所在目录</summary>
        public static readonly string ExeDir = Path.GetDirectoryName(typeof(Workbench).Assembly.Location);

        /// <summary>载入主程序的插件文件 JALNENIA.addin（主菜单、右键菜单和命令）</summary>
        public static void LoadAddIn()
        {
            // AddInTree.Load reads the add-in definition into the ICSharpCode.Core tree that the
            // Workbench's menus are built from.
            AddInTree.Load(Path.Combine(ExeDir, "JALNENIA.addin"));
        }

        /// <summary>建立主窗口，以普通大小显示</summary>
        public static Workbench ShowWorkbench()
        {
            Workbench wb = new Workbench();
            wb.WindowState = FormWindowState.Normal;
            wb.Show();
            return wb;
        }

        /// <summary>释放主窗口中打开的各窗口，再释放主窗口</summary>
        public static void CloseWorkbench(Workbench wb)
        {
            // The contents are copied first, because disposing a form removes it from
            // DockPanel.Contents during the loop.
            foreach (IDockContent content in new List<IDockContent>(wb.DockPanel.Contents))
                content.DockHandler.Form.Dispose();
            wb.Dispose();
        }

        /// <summary>以指定用户登录（TelveDor 从 lz_user_vres 读其模块权限）</summary>
        public static void Login(string userId)
        {
            // The name and password are passed as empty strings.
            Login(userId, "", "");
        }

        /// <summary>换一个新的 TelveDor，以指定用户登录</summary>
        public static void Login(string userId, string userName, string password)
        {
            // The previous user's rights object is replaced, so it is no longer consulted after
            // the new login.
            RightManager.RightInfo = new TelveDor();
            RightManager.RightInfo.Login(userId, userName, password);
        }

        /// <summary>主窗口中打开的 T 类型窗口，没有时为 null</summary>
        public static T Document<T>(Workbench wb) where T : DockContent
        {
            foreach (IDockContent content in wb.DockPanel.Contents)
                if (content is T && !((T)content).IsDisposed) return (T)content;
            return null;
        }

        /// <summary>主菜单中按 id 逐级找到的菜单项，如 MainMenuItem(wb, "Rights", "Roles", "RolesAll")</summary>
        public static ToolStripItem MainMenuItem(Workbench wb, params string[] ids)
        {
            // Each step looks an item up by Name; a missing id gives null, and a non-menu item in
            // the middle makes the cast throw.
            ToolStripItem item = wb.MainMenuStrip.Items[ids[0]];
            for (int i = 1; i < ids.Length; i++)
                item = ((ToolStripMenuItem)item).DropDownItems[ids[i]];
            return item;
        }

        #endregion

        #region 控件、列表

        /// <summary>按名称找子控件（须找到，取第一个）</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all descendants; when several controls match, the first is
            // returned.
            Control[] found = parent.Controls.Find(name, true);
            Assert.NotEmpty(found);
            return (T)found[0];
        }

        /// <summary>按名称找子控件（须正好一个）</summary>
        public static T FindSingle<T>(Control parent, string name) where T : Control
        {
            // Single throws when there is no match or more than one, and the cast throws when the
            // type differs.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>按按钮（须可用）</summary>
        public static void Click(Control parent, string buttonName)
        {
            Button button = Find<Button>(parent, buttonName);
            Assert.True(button.Enabled, buttonName);
            button.PerformClick();
        }

        /// <summary>选中查询结果中 column 列等于 value 的行（当前单元格为该行第一个可见单元格）</summary>
        public static void SelectRow(FormFindBase list, string column, string value)
        {
            DataGridView grid = list.GridView;
            foreach (DataGridViewRow row in grid.Rows)
            {
                // Cell values are compared as strings, and the first matching row wins.
                if (row.Cells[column].Value.ToString() != value) continue;
                foreach (DataGridViewCell cell in row.Cells)
                    if (cell.Visible) { grid.CurrentCell = cell; return; }
            }
            // The exception message carries the value that was not found.
            throw new InvalidOperationException(value);
        }

        /// <summary>查询结果中 column 列以 prefix 开头的值（本测试的行），排好序</summary>
        public static List<string> Listed(FormFindBase list, string column, string prefix)
        {
            List<string> values = new List<string>();
            foreach (DataRow row in ((DataTable)list.GridView.DataSource).Rows)
                if (row[column].ToString().StartsWith(prefix)) values.Add(row[column].ToString());
            // Only rows whose column starts with prefix are kept, so rows from other data are
            // ignored.
            values.Sort();
            return values;
        }

        /// <summary>查询结果中 column 列的全部值，按行的次序</summary>
        public static List<string> Column(FormFindBase list, string column)
        {
            DataTable dt = (DataTable)list.GridView.DataSource;
            // Values follow the DataTable's row order, which can differ from the grid's displayed
            // order.
            return dt.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToList();
        }

        #endregion

        #region 模态窗口与消息框

        /// <summary>此刻打开的窗口（副本，处理时可以关闭其中的窗口）</summary>
        public static List<Form> OpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms) forms.Add(form);
            return forms;
        }

        /// <summary>form 是还没有处理过的可见模态窗口时记入 seen，返回 true</summary>
        public static bool IsNewModal(Form form, ICollection<Form> seen)
        {
            // The seen set makes each modal form be handled only once, even if it stays open over
            // later ticks.
            if (!form.Modal || !form.Visible || seen.Contains(form)) return false;
            seen.Add(form);
            return true;
        }

        /// <summary>运行 action，其间计时器每 interval 毫秒调用一次 tick（模态窗口的消息循环中也调用）</summary>
        public static void RunWithTimer(Action action, int interval, Action tick)
        {
            // Only System.Windows.Forms supplies Timer among the imports, so ticks run on the UI
            // thread, including inside modal loops opened by action.
            Timer timer = new Timer();
            timer.Interval = interval;
            timer.Tick += delegate { tick(); };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is stopped in finally so its ticks cannot reach into later tests.
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>消息框的提示文字：Mono 的消息框把它放在私有字段 msgbox_text 中</summary>
        public static string MessageBoxText(Form box)
        {
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            // When the field is absent, the box's Text, its caption, is returned instead.
            return field == null ? box.Text : (string)field.GetValue(box);
        }

        /// <summary>关闭消息框：问“确定要删除”时按“是”，其余按“确定”；返回提示文字</summary>
        public static string AnswerMessageBox(Form box)
        {
            string text = MessageBoxText(box);
            // Setting DialogResult on a modal form closes it, so no Close call is needed here.
            box.DialogResult = text.Contains("确定要删除") ? DialogResult.Yes : DialogResult.OK;
            return text;
        }

        /// <summary>
        /// 运行 action；其间弹出的模态窗口交给 onModal（在计时器事件中调用），消息框记下文字后由 AnswerMessageBox 关闭。
        /// 返回消息框的文字。（UsersUi.RunWithModals 不同：询问框都按“是”，没有 onModal 时取消其他窗口。）
        /// </summary>
        public static List<string> RunWithModals(Action action, Action<Form> onModal)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            RunWithTimer(action, 200, delegate
            {
                foreach (Form form in OpenForms())
                {
                    if (!IsNewModal(form, seen)) continue;
                    // Message boxes are recognised by type name; other modal forms go to onModal,
                    // and with no onModal they are left open.
                    if (form.GetType().Name == "MessageBoxForm")
                        texts.Add(AnswerMessageBox(form));
                    else if (onModal != null)
                        onModal(form);
                }
            });
            return texts;
        }

        #endregion

        #region 测试数据

        /// <summary>执行一条语句</summary>
        public static void Exec(string sql, params Pair[] pairs)
        {
            CommonSrv.ExecuteNonQuery(sql, pairs);
        }

        /// <summary>查询结果的第一行，没有时为 null</summary>
        public static DataRow FirstRow(string sql, params Pair[] pairs)
        {
            DataTable t = CommonSrv.ExecuteQuery(sql, pairs);
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        /// <summary>把用户加入角色（LZ_User_Role）</summary>
        public static void AddRoleMember(string role, string user)
        {
            // A single insert into LZ_User_Role, with the role and user ids as parameters.
            CommonSrv.ExecuteNonQuery("insert into LZ_User_Role (Role_Id, User_Id) values (@r, @u)", new Pair("@r", role), new Pair("@u", user));
        }

        #endregion
    }
}
