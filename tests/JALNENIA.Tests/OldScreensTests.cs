/*
 * Drives the legacy user, role, group and rights screens end to end. Each test inserts its rows
 * directly through CommonSrv, then opens a window from the workbench's main menu or from a list's
 * context menu. It types into named controls, presses buttons, and checks both the database and
 * the message-box texts. The constructor loads the add-in, logs in, shows one Workbench and starts
 * an Answerer, and tests share these through instance fields. xUnit builds a new instance for
 * every test, so each test gets its own tag and right id base. Modal dialogs are handled by
 * WinForms timers that fire inside the dialog's own message loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AldaRia.Dal;
using AldaRia.Forms;
using Base;
using JALNENIA.DMN;
using JALNENIA.Forms;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>旧版用户、角色、分组、权限窗口（"user"、role、"group"、rights、role_right、user_role）；
    /// 测试数据的名称以唯一前缀开头，结束时删除。</summary>
    public class OldScreensTests : IDisposable
    {
        /// <summary>测试中弹出的模态提示框：记下文字，按“是/确定”关闭。</summary>
        private sealed class Answerer : IDisposable
        {
            /// <summary>
            /// Every message-box text seen, in the order the boxes were answered; tests compare the
            /// whole list, so an extra or missing prompt makes them fail.
            /// </summary>
            public readonly List<string> Texts = new List<string>();
            /// <summary>
            /// A Windows Forms timer, so Tick runs on the UI thread and keeps firing while a modal
            /// dialog pumps its own message loop; every 50 ms it scans the open forms.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };

            public Answerer()
            {
                timer.Tick += delegate
                {
                    foreach (Form f in OpenForms())
                    {
                        // Forms are matched by runtime type name; every other open form is skipped
                        // and left as it is.
                        if (f.GetType().Name != "MessageBoxForm")
                            continue;
                        Texts.Add(MessageBoxText(f));
                        // Mono 的提示框按钮不带 DialogResult：直接给出“是”或“确定”
                        bool yesNo = f.Controls.OfType<Button>().Any(b => b.Text == "Yes");
                        // Setting DialogResult on a modal form closes it and returns control to
                        // the code that showed it; a Yes/No box gets Yes, so confirmations go
                        // ahead.
                        f.DialogResult = yesNo ? DialogResult.Yes : DialogResult.OK;
                    }
                };
                // Started in the constructor, so prompts raised by any later step of the test are
                // answered.
                timer.Start();
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// Nine characters: "O" plus the first eight hex digits of a new GUID, e.g. "O1a2b3c4d".
        /// Every name a test creates starts with it, which lets searches and the cleanup LIKE
        /// patterns pick out this test's rows.
        /// </summary>
        private readonly string tag = "O" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// A multiple of ten from 1,000,000 to 8,999,990, to which AddRight adds a small offset.
        /// For example, Next returning 123456 gives a base of 1234560, and offset 1 gives right id
        /// 1234561. Because every base ends in 0, offsets 0 to 9 from one base never equal ids from
        /// a different base.
        /// </summary>
        private readonly int rightBase = new Random().Next(100000, 900000) * 10;
        private readonly Workbench wb;
        private readonly Answerer answer;

        /// <summary>
        /// Runs once per test. The add-in load and the admin login come before the Workbench, whose
        /// main menu every OldMenu call clicks.
        /// </summary>
        public OldScreensTests()
        {
            LoadAddIn();
            Login("admin", "", "admin");
            wb = new Workbench();
            wb.Show();
            answer = new Answerer();
        }

        public void Dispose()
        {
            // The timer is stopped before the workbench goes, so no tick scans forms while they
            // are being torn down.
            answer.Dispose();
            wb.Dispose();
            Pair like = new Pair("@tag", tag + "%");
            // Link rows go first because their subqueries find ids through the parent's name.
            // Deleting the User or Role row first would leave the user_role and role_right rows
            // with nothing to match.
            CommonSrv.ExecuteNonQuery("delete from user_role where user_id in (select user_id from [User] where user_name like @tag)", like);
            CommonSrv.ExecuteNonQuery("delete from [User] where user_name like @tag", like);
            CommonSrv.ExecuteNonQuery("delete from role_right where role_id in (select role_id from Role where role_name like @tag)", like);
            CommonSrv.ExecuteNonQuery("delete from Role where role_name like @tag", like);
            CommonSrv.ExecuteNonQuery("delete from [group] where group_name like @tag", like);
            // Rights rows are matched on right_name, which AddRight and the right-editing tests
            // set to the tag plus a number.
            CommonSrv.ExecuteNonQuery("delete from Rights where right_name like @tag", like);
        }

        #region 操作窗口

        /// <summary>点击主菜单 权限管理 / 旧版权限 下的菜单项，返回打开的文档</summary>
        private T OldMenu<T>(string id) where T : DockContent
        {
            MainMenuItem(wb, "Rights", "Old", id).PerformClick();
            return Doc<T>();
        }

        /// <summary>点击列表的右键菜单项</summary>
        private T Pop<T>(FormFindBase list, string id) where T : DockContent
        {
            list.ContextMenuStrip.Items[id].PerformClick();
            return Doc<T>();
        }

        private T Doc<T>() where T : DockContent
        {
            // Lets the click's queued messages run, so the new document is docked before it is
            // looked up.
            Application.DoEvents();
            // Single throws when no document of type T is open or when several are. A test that
            // reopens the same menu item therefore relies on the workbench reusing the window it
            // already has.
            return wb.DockPanel.Documents.OfType<T>().Single();
        }

        private static void Set(Control form, string name, string text)
        {
            FindSingle<Control>(form, name).Text = text;
        }

        private static void Click(Control form, string name)
        {
            FindSingle<Button>(form, name).PerformClick();
            // Pumps messages after the click, so work queued by the button has run before the test
            // reads the database.
            Application.DoEvents();
        }

        /// <summary>按查询面板的“查询”按钮</summary>
        private static void Search(FormFindBase list)
        {
            Click(list, "btnFind");
        }

        /// <summary>选中结果表格中 column 列等于 value 的行</summary>
        private static void Select(FormFindBase list, string column, string value)
        {
            DataGridView grid = list.GridView;
            // Single throws when no row, or more than one row, holds the value. Comparing through
            // ToString lets string ids and integer right_id cells be matched alike, e.g. 1234561
            // against "1234561".
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => value.Equals(r.Cells[column].Value.ToString()));
            // WinForms refuses to make a cell in a hidden column current, and the id column being
            // matched may be hidden, so the row is made current through its first visible column.
            DataGridViewColumn shown = grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible);
            grid.CurrentCell = row.Cells[shown.Index];
        }

        private static string Scalar(string sql, params Pair[] pairs)
        {
            DataTable dt = CommonSrv.ExecuteQuery(sql, pairs);
            // Returns null for a missing table or no rows, which the deletion tests use to show a
            // row is gone; a database null in the first cell becomes an empty string instead.
            return dt == null || dt.Rows.Count == 0 ? null : dt.Rows[0][0].ToString();
        }

        #endregion

        #region 测试数据

        private string AddGroup(string suffix, int sort)
        {
            DMNGroup g = new DMNGroup();
            // Inserts the group directly, bypassing the screens, and returns the generated id that
            // tests pass to Select.
            g.Id = CommonSrv.GetID();
            g.Group_name = tag + suffix;
            g.Sort = sort;
            CommonSrv.AddEntity(g);
            return g.Id;
        }

        private int AddRight(int offset, string group, string op, string state)
        {
            DMNRights r = new DMNRights();
            r.Right_id = rightBase + offset;
            // The numeric right id also serves as the entity's string Id.
            r.Id = r.Right_id.ToString();
            r.Right_name = tag + offset;
            r.Right_operator = op;
            r.Right_group = group;
            r.Module_Id = "M" + offset;
            CommonSrv.AddEntity(r);
            // State is written by a separate update after the insert, so the row ends up with the
            // requested value whatever AddEntity stored. The list test shows state "0" rows under
            // RightsWsh and state "1" rows under RightsYsh.
            CommonSrv.ExecuteNonQuery("update Rights set State = @state where Right_id = @id",
                new Pair("@state", state), new Pair("@id", r.Right_id));
            return r.Right_id;
        }

        private string AddRole(string suffix, params int[] rights)
        {
            DMNRole role = new DMNRole();
            // One generated value serves as both Id and Role_id, so the returned id matches the
            // list's id column.
            role.Id = role.Role_id = CommonSrv.GetID();
            role.Role_name = tag + suffix;
            List<IDMNBase> list = new List<IDMNBase>();
            foreach (int right in rights)
                list.Add(new DMNRole_Right { Role_id = role.Role_id, Right_id = right });
            CommonSrv.SaveOrUpdate(role);
            // Link rows are saved after the role itself, and only when at least one right was
            // given; AddRole with no rights writes just the Role row.
            if (list.Count > 0) CommonSrv.SaveOrUpdate(list, new List<string>(), "|Id|");
            return role.Role_id;
        }

        private string AddUser(string suffix, string groupId, params string[] roles)
        {
            DMNUser u = new DMNUser();
            u.Id = u.User_id = CommonSrv.GetID();
            u.User_name = tag + suffix;
            u.User_pwd = "x";
            u.Group_id = groupId;
            u.User_level = 1;
            CommonSrv.AddEntity(u);
            foreach (string role in roles)
                CommonSrv.AddEntity(new DMNUser_Role { Id = CommonSrv.GetID(), User_id = u.User_id, Role_id = role });
            return u.User_id;
        }

        #endregion

        #region 分组

        [Fact]
        public void GroupListFindsGroupsByName()
        {
            AddGroup("甲", 1);
            AddGroup("乙", 2);
            FormFindGroup list = OldMenu<FormFindGroup>("GroupAll");
            // Both groups share the tag, so filtering on the second group's full name must leave
            // exactly one row.
            Set(list, "ucGroup_name", tag + "乙");
            Search(list);
            Assert.Equal(new[] { tag + "乙" }, Column(list, "group_name"));
        }

        [Fact]
        public void NewGroupsFromTheListMenuAreSavedOneAfterAnother()
        {
            FormFindGroup list = OldMenu<FormFindGroup>("GroupAll");
            // New is opened twice from the same list; both saves must produce separate rows with
            // sort 7, and the count is limited to those rows.
            foreach (string name in new[] { "甲", "乙" })
            {
                FormEditGroup edit = Pop<FormEditGroup>(list, "New");
                Set(edit, "ucGroup_name", tag + name);
                Set(edit, "ucSort", "7");
                Click(edit, "btnSave");
            }
            Assert.Equal("2", Scalar("select count(*) from [group] where group_name like @tag and sort = 7", new Pair("@tag", tag + "%")));
            Assert.Equal(new[] { "保存数据成功！", "保存数据成功！" }, answer.Texts);
        }

        [Fact]
        public void GroupSortThatIsNotANumberIsRefused()
        {
            FormFindGroup list = OldMenu<FormFindGroup>("GroupAll");
            FormEditGroup edit = Pop<FormEditGroup>(list, "New");
            Set(edit, "ucGroup_name", tag + "甲");
            // "x1" is not a number, so saving must stop with the sort error and insert nothing.
            Set(edit, "ucSort", "x1");
            Click(edit, "btnSave");
            Assert.Contains("排序值输入无效", answer.Texts.Single());
            Assert.Equal("0", Scalar("select count(*) from [group] where group_name like @tag", new Pair("@tag", tag + "%")));
        }

        [Fact]
        public void ViewedGroupIsEditedInPlace()
        {
            string id = AddGroup("甲", 1);
            FormFindGroup list = OldMenu<FormFindGroup>("GroupAll");
            // View opens whichever group is selected, so the id is selected first to decide which
            // record the edit form loads.
            Select(list, "id", id);
            FormEditGroup edit = Pop<FormEditGroup>(list, "View");
            Assert.Equal(tag + "甲", FindSingle<Control>(edit, "ucGroup_name").Text);
            Set(edit, "ucBz", "备注一");
            Click(edit, "btnSave");
            Assert.Equal("备注一", Scalar("select bz from [group] where id = @id", new Pair("@id", id)));
            // A count of one shows the save updated the viewed group instead of adding a new row.
            Assert.Equal("1", Scalar("select count(*) from [group] where group_name like @tag", new Pair("@tag", tag + "%")));
        }

        [Fact]
        public void GroupIsDeletedFromTheList()
        {
            string keep = AddGroup("甲", 1);
            string gone = AddGroup("乙", 2);
            FormFindGroup list = OldMenu<FormFindGroup>("GroupAll");
            Select(list, "id", gone);
            // Clicked directly rather than through Pop because no document opens. The Answerer
            // confirms the prompt and then dismisses the success box.
            list.ContextMenuStrip.Items["Delete"].PerformClick();
            Assert.Equal(new[] { "删除以后无法恢复，您确定要删除吗？", "删除成功！" }, answer.Texts);
            Assert.Null(Scalar("select id from [group] where id = @id", new Pair("@id", gone)));
            Assert.Equal(keep, Scalar("select id from [group] where id = @id", new Pair("@id", keep)));
        }

        [Fact]
        public void GroupPickerWritesTheChosenGroupToTheLink()
        {
            string id = AddGroup("甲", 1);
            UCDataLink link = new UCDataLink();
            // This timer drives the picker dialog while the link call below is running. Once a
            // FormSelectGroup is visible, it stops itself so it acts only once, runs the search,
            // makes the group's row current and presses OK.
            Timer pick = new Timer { Interval = 50 };
            pick.Tick += delegate
            {
                FormSelectGroup f = Application.OpenForms.OfType<FormSelectGroup>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                pick.Stop();
                f.UCFind.DoSearch();
                DataGridView grid = FindSingle<DataGridView>(f, "dgResult");
                // Equals is called on the cell value itself, so the match needs the id cell to
                // hold a string.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => id.Equals(r.Cells["id"].Value));
                grid.CurrentCell = row.Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index];
                FindSingle<Button>(f, "btnOk").PerformClick();
            };
            pick.Start();
            FormSelectGroup.DoOnLinkClick(link, EventArgs.Empty);
            pick.Dispose();
            // After the dialog returns, the link must show the group's name and carry its id in
            // Tag.
            Assert.Equal(tag + "甲", link.Text);
            Assert.Equal(id, link.Tag);
        }

        #endregion

        #region 权限

        [Fact]
        public void NewRightTakesItsSortFromTheChosenOperation()
        {
            FormEditRights edit = OldMenu<FormEditRights>("RightsNew");
            Set(edit, "ucRight_Id", (rightBase + 1).ToString());
            Set(edit, "ucModule_Id", "M1");
            Set(edit, "ucRight_name", tag + "1");
            Set(edit, "ucRight_group", "系统模块");
            // Only the group sort is typed, never the right's own sort. The test expects
            // right_sort 4 to be set from the operation chosen below.
            Set(edit, "ucGroup_sort", "3");
            ComboBox op = FindSingle<UCDataComboBox>(edit, "ucRight_operator").CBData;
            // FindStringExact returns -1 when the text is missing, which would leave no operation
            // selected.
            op.SelectedIndex = op.FindStringExact("删除");
            Click(edit, "btnSave");
            Assert.Equal("保存数据成功！", answer.Texts.Single());
            DataTable row = CommonSrv.ExecuteQuery("select * from Rights where Right_id = @id", new Pair("@id", rightBase + 1));
            Assert.Equal("删除", row.Rows[0]["right_operator"]);
            Assert.Equal(4, row.Rows[0]["right_sort"]);
        }

        [Fact]
        public void RightIdThatIsNotANumberIsRefused()
        {
            FormEditRights edit = OldMenu<FormEditRights>("RightsNew");
            // "1x2" is not a valid number, so the save must stop with the id error and no tagged
            // row may appear.
            Set(edit, "ucRight_Id", "1x2");
            Set(edit, "ucRight_name", tag + "1");
            Set(edit, "ucRight_sort", "1");
            Set(edit, "ucGroup_sort", "1");
            Click(edit, "btnSave");
            Assert.Contains("权限编号输入无效", answer.Texts.Single());
            Assert.Equal("0", Scalar("select count(*) from Rights where right_name like @tag", new Pair("@tag", tag + "%")));
        }

        [Fact]
        public void RightListsShowAllOrOnlyUnauditedOrAuditedRights()
        {
            AddRight(1, "系统模块", "查看", "0");
            AddRight(2, "系统模块", "编辑", "1");
            FormFindRights list = OldMenu<FormFindRights>("RightsAll");
            Set(list, "ucRight_name", tag);
            Search(list);
            // The names are sorted before comparing, so the grid's row order does not affect the
            // check.
            Assert.Equal(new[] { tag + "1", tag + "2" }, Column(list, "right_name").OrderBy(n => n));
            // Each menu item reuses the list document and reloads it, which is why the assertions
            // keep reading the list opened above. The state "0" right must appear only under
            // RightsWsh, and the state "1" right only under RightsYsh.
            OldMenu<FormFindRights>("RightsWsh");
            Assert.Equal(new[] { tag + "1" }, Column(list, "right_name"));
            OldMenu<FormFindRights>("RightsYsh");
            Assert.Equal(new[] { tag + "2" }, Column(list, "right_name"));
            OldMenu<FormFindRights>("RightsAll");
            Assert.Equal(new[] { tag + "1", tag + "2" }, Column(list, "right_name").OrderBy(n => n));
        }

        [Fact]
        public void AuditButtonFlipsTheRightsStateAndAnAuditedRightOpensWithIt()
        {
            int id = AddRight(1, "系统模块", "查看", "0");
            AddRight(2, "系统模块", "编辑", "1");
            FormFindRights list = OldMenu<FormFindRights>("RightsAll");
            Set(list, "ucRight_name", tag);
            Search(list);
            Select(list, "right_id", id.ToString());
            FormEditRights edit = Pop<FormEditRights>(list, "View");
            Click(edit, "btnCancel");
            // The button is kept so its caption can still be checked after the same edit document
            // loads another right.
            Button audit = FindSingle<Button>(edit, "btnAudit");
            Click(edit, "btnAudit");
            Assert.Equal("1", Scalar("select state from Rights where Right_id = @id", new Pair("@id", id)));
            // After the first press the caption switches to 解审. The second press sets the state
            // back to 0.
            Assert.Equal("解审", audit.Text);
            Click(edit, "btnAudit");
            Assert.Equal("0", Scalar("select state from Rights where Right_id = @id", new Pair("@id", id)));
            Assert.Equal(new[] { "数据审核成功！", "数据取消审核！" }, answer.Texts);

            // id + 1 is the right made by AddRight(2, ...), which was created already audited.
            // Viewing it reuses the edit form, whose audit caption must match that state on
            // opening.
            Select(list, "right_id", (id + 1).ToString());
            Pop<FormEditRights>(list, "View");
            Assert.Equal("解审", audit.Text);
        }

        [Fact]
        public void ViewedRightIsEditedInPlace()
        {
            int id = AddRight(1, "系统模块", "查看", "0");
            FormFindRights list = OldMenu<FormFindRights>("RightsAll");
            Set(list, "ucRight_name", tag);
            Search(list);
            Select(list, "right_id", id.ToString());
            FormEditRights edit = Pop<FormEditRights>(list, "View");
            Assert.Equal(tag + "1", FindSingle<Control>(edit, "ucRight_name").Text);
            Set(edit, "ucRight_description", "说明一");
            Click(edit, "btnSave");
            // Only the description changes, and it must land on the same Right_id row.
            Assert.Equal("说明一", Scalar("select right_description from Rights where Right_id = @id", new Pair("@id", id)));
        }

        [Fact]
        public void RightIsDeletedFromTheList()
        {
            int keep = AddRight(1, "系统模块", "查看", "0");
            int gone = AddRight(2, "系统模块", "编辑", "0");
            FormFindRights list = OldMenu<FormFindRights>("RightsAll");
            Set(list, "ucRight_name", tag);
            Search(list);
            Select(list, "right_id", gone.ToString());
            list.ContextMenuStrip.Items["Delete"].PerformClick();
            // After the delete the list reloads and holds only the kept right.
            Assert.Equal(new[] { tag + "1" }, Column(list, "right_name"));
            // Last is used because the confirmation prompt is recorded before the success text.
            Assert.Equal("删除成功！", answer.Texts.Last());
            Assert.NotNull(Scalar("select right_id from Rights where Right_id = @id", new Pair("@id", keep)));
        }

        #endregion

        #region 角色

        /// <summary>角色窗口“用户模块”树中权限 right 的结点</summary>
        private static TreeNode ModuleNode(FormEditRole edit, int right)
        {
            TreeView tree = FindSingle<TreeView>(edit, "tvModules");
            // Declared as null first so the lambda can call itself. It yields each node followed
            // by all its descendants, depth first. Single then finds the one node whose int Tag
            // equals the right id.
            Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
            all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            return all(tree.Nodes).Single(n => n.Tag is int && (int)n.Tag == right);
        }

        private static void Tick(FormEditRole edit, int right, string item)
        {
            TreeView tree = FindSingle<TreeView>(edit, "tvModules");
            // The context menu acts on the selected node, so the node is selected first. As the
            // saved role_right rows in the tests show, pmSet ticks a right and pmCancel unticks
            // it.
            tree.SelectedNode = ModuleNode(edit, right);
            tree.ContextMenuStrip.Items[item].PerformClick();
        }

        private List<int> RoleRights(string roleId)
        {
            DataTable dt = CommonSrv.ExecuteQuery("select right_id from role_right where role_id = @id order by right_id", new Pair("@id", roleId));
            // Ordered by right_id so the result can be compared directly with an expected list;
            // the cast needs right_id to be an int column.
            return dt.Rows.Cast<DataRow>().Select(r => (int)r["right_id"]).ToList();
        }

        [Fact]
        public void NewRoleStartsFromTheSelectedRolesRightsAndSavesTheTicks()
        {
            int r1 = AddRight(1, "用户模块", "查看", "0");
            int r2 = AddRight(2, "用户模块", "编辑", "0");
            string template = AddRole("甲", r1);
            FormFindRole list = OldMenu<FormFindRole>("RoleAll");
            Set(list, "ucRole_name", tag);
            Search(list);
            // With a role selected, New starts the new role from that role's ticks while leaving
            // its name empty.
            Select(list, "id", template);
            FormEditRole edit = Pop<FormEditRole>(list, "New");
            Assert.Equal("", FindSingle<Control>(edit, "ucRole_name").Text);
            Assert.Equal(12, ModuleNode(edit, r1).StateImageIndex);
            Set(edit, "ucRole_name", tag + "乙");
            Set(edit, "ucSort", "1");
            Tick(edit, r1, "pmCancel");
            Tick(edit, r2, "pmSet");
            Click(edit, "btnSave");
            Assert.Equal("保存数据成功！", answer.Texts.Single());
            string roleId = Scalar("select role_id from Role where role_name = @n", new Pair("@n", tag + "乙"));
            // A different role id shows that New did not overwrite the template, and the
            // template's role_right rows must still be just r1.
            Assert.NotEqual(template, roleId);
            Assert.Equal(new List<int> { r2 }, RoleRights(roleId));
            Assert.Equal(new List<int> { r1 }, RoleRights(template));
        }

        [Fact]
        public void ViewedRoleShowsItsRightsAndSavesTheChangedTicks()
        {
            int r1 = AddRight(1, "用户模块", "查看", "0");
            int r2 = AddRight(2, "用户模块", "编辑", "0");
            string roleId = AddRole("甲", r1);
            FormFindRole list = OldMenu<FormFindRole>("RoleAll");
            Select(list, "id", roleId);
            FormEditRole edit = Pop<FormEditRole>(list, "View");
            Assert.Equal(12, ModuleNode(edit, r1).StateImageIndex);
            Assert.Equal(10, ModuleNode(edit, r2).StateImageIndex);
            Tick(edit, r1, "pmCancel");
            Tick(edit, r2, "pmSet");
            Click(edit, "btnSave");
            Assert.Equal(new List<int> { r2 }, RoleRights(roleId));
        }

        [Fact]
        public void RoleListFindsRolesByName()
        {
            AddRole("甲");
            AddRole("乙");
            FormFindRole list = OldMenu<FormFindRole>("RoleAll");
            Set(list, "ucRole_name", tag + "乙");
            Search(list);
            // A plain name search must raise no message box.
            Assert.Empty(answer.Texts);
            Assert.Equal(new[] { tag + "乙" }, Column(list, "role_name"));
        }

        [Fact]
        public void RoleIsDeletedFromTheList()
        {
            string keep = AddRole("甲");
            string gone = AddRole("乙");
            FormFindRole list = OldMenu<FormFindRole>("RoleAll");
            Select(list, "id", gone);
            list.ContextMenuStrip.Items["Delete"].PerformClick();
            Assert.Equal("删除成功！", answer.Texts.Last());
            Assert.Null(Scalar("select role_id from Role where role_id = @id", new Pair("@id", gone)));
            Assert.NotNull(Scalar("select role_id from Role where role_id = @id", new Pair("@id", keep)));
        }

        #endregion

        #region 用户

        /// <summary>在选择角色对话框中查询，勾选 roleIds 中的角色后确定</summary>
        private static Timer PickRoles(params string[] roleIds)
        {
            // Returned already running so the caller can wrap the dialog call in using. Once a
            // FormSelectRole is visible, the tick searches, sets colCheck, and presses OK.
            // colCheck becomes true for listed ids and false for every other row.
            Timer pick = new Timer { Interval = 50 };
            pick.Tick += delegate
            {
                FormSelectRole f = Application.OpenForms.OfType<FormSelectRole>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                pick.Stop();
                f.UCFind.DoSearch();
                // Ticks are written to the grid's DataTable, not to the cells, so the cast fails
                // if DataSource is anything else.
                foreach (DataRow row in ((DataTable)f.GridView.DataSource).Rows)
                    row["colCheck"] = roleIds.Contains(row["id"].ToString());
                FindSingle<Button>(f, "btnOk").PerformClick();
            };
            pick.Start();
            return pick;
        }

        private List<string> UserRoles(string userId)
        {
            DataTable dt = CommonSrv.ExecuteQuery("select role_id from user_role where user_id = @id order by role_id", new Pair("@id", userId));
            return dt.Rows.Cast<DataRow>().Select(r => r["role_id"].ToString()).ToList();
        }

        [Fact]
        public void NewUserIsSavedWithTheRolesPickedInTheDialog()
        {
            string group = AddGroup("甲", 1);
            string roleA = AddRole("甲");
            string roleB = AddRole("乙");
            FormFindUser list = OldMenu<FormFindUser>("UserAll");
            FormEditUser edit = Pop<FormEditUser>(list, "New");
            Set(edit, "ucUser_name", tag + "甲");
            Set(edit, "ucCn_name", "张三");
            // Combo boxes are set through Value: the group id, and level "2", which must later
            // read back as user_level 2.
            FindSingle<UCDataComboBox>(edit, "ucGroup_id").Value = group;
            FindSingle<UCDataComboBox>(edit, "ucYhjb").Value = "2";
            UCDataLink link = FindSingle<UCDataLink>(edit, "ucUserRole");
            // The picker returns with only roleB ticked, so the link must show that role's name
            // and roleA must not be saved.
            using (PickRoles(roleB))
                FormSelectRole.DoOnLinkClick(link, EventArgs.Empty);
            Assert.Equal(tag + "乙", link.Text);
            Click(edit, "btnSave");
            string userId = Scalar("select user_id from [User] where user_name = @n", new Pair("@n", tag + "甲"));
            Assert.Equal(new List<string> { roleB }, UserRoles(userId));
            DataTable row = CommonSrv.ExecuteQuery("select * from [User] where user_id = @id", new Pair("@id", userId));
            Assert.Equal(group, row.Rows[0]["group_id"]);
            Assert.Equal(2, row.Rows[0]["user_level"]);
        }

        [Fact]
        public void RolePickerStartsWithTheUsersRolesTicked()
        {
            string roleA = AddRole("甲");
            string roleB = AddRole("乙");
            // The constructor gets the user's role names joined by commas; both roles must come up
            // ticked.
            FormSelectRole form = new FormSelectRole(tag + "甲," + tag + "乙");
            Timer look = new Timer { Interval = 50 };
            List<string> ticked = null;
            look.Tick += delegate
            {
                // Waits until ShowDialog has made the form visible. It then records the ticked ids
                // in sorted order and closes the form, which lets ShowDialog return.
                if (!form.Visible) return;
                look.Stop();
                form.UCFind.DoSearch();
                ticked = ((DataTable)form.GridView.DataSource).Rows.Cast<DataRow>()
                    .Where(r => (bool)r["colCheck"]).Select(r => r["id"].ToString()).OrderBy(s => s).ToList();
                form.Close();
            };
            look.Start();
            form.ShowDialog();
            look.Dispose();
            Assert.Equal(new[] { roleA, roleB }.OrderBy(s => s).ToList(), ticked);
        }

        [Fact]
        public void UserListFindsUsersByGroupName()
        {
            string g1 = AddGroup("甲", 1);
            string g2 = AddGroup("乙", 2);
            AddUser("甲", g1);
            AddUser("乙", g2);
            FormFindUser list = OldMenu<FormFindUser>("UserAll");
            // The group filter is filled with the group's name, not its id.
            Set(list, "ucGroup_id", tag + "乙");
            Search(list);
            Assert.Equal(new[] { tag + "乙" }, Column(list, "user_name"));
        }

        [Fact]
        public void UserLevelThatIsNotANumberStopsTheSearch()
        {
            FormFindUser list = OldMenu<FormFindUser>("UserAll");
            // A non-numeric level must stop the search with an error box, and that box must be the
            // only one shown.
            Set(list, "ucUser_level", "x");
            Search(list);
            Assert.Contains("用户级别输入无效", answer.Texts.Single());
        }

        [Fact]
        public void ViewedUserIsEditedAndKeepsItsRoles()
        {
            string role = AddRole("甲");
            string userId = AddUser("甲", AddGroup("甲", 1), role);
            FormFindUser list = OldMenu<FormFindUser>("UserAll");
            Select(list, "user_id", userId);
            FormEditUser edit = Pop<FormEditUser>(list, "View");
            // Viewing the user shows the name of the existing role in the link.
            Assert.Equal(tag + "甲", FindSingle<UCDataLink>(edit, "ucUserRole").Text);
            Set(edit, "ucCn_name", "李四");
            Click(edit, "btnSave");
            Assert.Equal("李四", Scalar("select cn_name from [User] where user_id = @id", new Pair("@id", userId)));
            // Saving other fields must keep the existing user_role row.
            Assert.Equal(new List<string> { role }, UserRoles(userId));
        }

        [Fact]
        public void PasswordResetWritesTheResetValue()
        {
            // No group is needed for this test.
            string userId = AddUser("甲", null);
            FormFindUser list = OldMenu<FormFindUser>("UserAll");
            Select(list, "user_id", userId);
            FormEditUser edit = Pop<FormEditUser>(list, "View");
            Click(edit, "btnResetPass");
            Assert.Equal(new[] { "您确定要复位此用户的密码吗？", "密码复位成功！" }, answer.Texts);
            // After the reset the stored password must equal this fixed literal instead of the "x"
            // that AddUser wrote.
            Assert.Equal("ISGMyneATSuhki", Scalar("select user_pwd from [User] where user_id = @id", new Pair("@id", userId)));
        }

        [Fact]
        public void UserIsDeletedFromTheList()
        {
            string keep = AddUser("甲", null);
            string gone = AddUser("乙", null);
            FormFindUser list = OldMenu<FormFindUser>("UserAll");
            Select(list, "user_id", gone);
            // The confirmation and success boxes are answered by the Answerer, and only the
            // selected user may disappear.
            list.ContextMenuStrip.Items["Delete"].PerformClick();
            Assert.Equal("删除成功！", answer.Texts.Last());
            Assert.Null(Scalar("select user_id from [User] where user_id = @id", new Pair("@id", gone)));
            Assert.NotNull(Scalar("select user_id from [User] where user_id = @id", new Pair("@id", keep)));
        }

        #endregion
    }
}
