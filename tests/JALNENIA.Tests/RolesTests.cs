/*
 * Drives role management end to end through the real Workbench: the main menu, the list and
 * edit-form context menus, buttons and dialogs. After each step it checks the LZ_ tables and the
 * message-box texts that appeared. Each test instance makes a random tag, and every role code and
 * user id it creates starts with it, so Dispose can remove them all with LIKE tag%. The
 * constructor loads the add-in, shows the Workbench, starts the MessageBoxAnswerer and logs in as
 * admin. Boxes raised during a click are closed while that click is still on the stack, and their
 * texts collect in boxes.Texts for the last assertions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AldaRia.Dal;
using AldaRia.Forms;
using Base;
using JALNENIA.Forms;
using JALNENIA.SRV;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>测试中弹出的模态提示框：记下提示文字；询问框按 Answer 回答，其余关闭。</summary>
    internal sealed class MessageBoxAnswerer : IDisposable
    {
        /// <summary>
        /// Texts are kept in the order the boxes were closed, and tests compare the whole sequence,
        /// so any extra box makes the assertion fail.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// The same result goes to every box, question or not; the default No declines
        /// confirmations, so tests that delete set Yes before clicking.
        /// </summary>
        public DialogResult Answer = DialogResult.No;
        /// <summary>
        /// A WinForms timer ticks on the UI thread through the message loop, so it also fires
        /// inside the nested loop of a box shown synchronously from a click, which is how that box
        /// gets answered.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxAnswerer()
        {
            timer.Tick += delegate
            {
                // OpenForms returns a copy, so closing a box inside this loop does not change the
                // collection being enumerated.
                foreach (Form f in OpenForms())
                {
                    // Boxes are recognised by runtime type name; the Visible check skips boxes not
                    // yet shown or already closing.
                    if (f.GetType().Name != "MessageBoxForm" || !f.Visible)
                        continue;
                    Texts.Add(MessageBoxText(f));
                    // Setting DialogResult before Close makes the blocked call that showed the box
                    // return Answer.
                    f.DialogResult = Answer;
                    f.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Once stopped, later boxes are no longer answered, so this runs before the Workbench
            // is disposed.
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>角色管理：列表、查询、查看编辑、新增、审定、授权、删除、选择角色用户；测试数据以唯一编码建立，结束时删除。</summary>
    public class RolesTests : IDisposable
    {
        /// <summary>
        /// HasRight returns this text for a refused module or operation and an empty string for an
        /// allowed one, as the grant tests assert.
        /// </summary>
        private const string NoRight = "您没有该模块的权限";
        /// <summary>
        /// The tag is "R" plus the first 10 hex digits of a GUID; AddRole("A", …) then yields an id
        /// such as tag + "A".
        /// </summary>
        private readonly string tag = "R" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly Workbench wb;
        private readonly MessageBoxAnswerer boxes;

        public RolesTests()
        {
            // The add-in file supplies the main and context menus, so it is loaded before the
            // Workbench is built.
            LoadAddIn();
            wb = new Workbench();
            wb.Show();
            boxes = new MessageBoxAnswerer();
            Login("admin");
        }

        public void Dispose()
        {
            boxes.Dispose();
            wb.Dispose();
            // One parameter, tag followed by %, serves every delete.
            Pair like = new Pair("@tag", tag + "%");
            const string roles = "(select Id from LZ_Roles where Code like @tag)";
            // Link rows are deleted before LZ_Roles, because the subquery finds test roles through
            // LZ_Roles; deleting roles first would leave their links behind.
            CommonSrv.ExecuteNonQuery("delete from LZ_User_Role where Role_Id in " + roles + " or User_Id like @tag", like);
            CommonSrv.ExecuteNonQuery("delete from LZ_Role_Res where Role_Id in " + roles, like);
            CommonSrv.ExecuteNonQuery("delete from LZ_Role_Res_Dis where Role_Id in " + roles, like);
            CommonSrv.ExecuteNonQuery("delete from LZ_Roles where Code like @tag", like);
            // Per-user module rows and log rows are keyed by the tagged user ids that Login was
            // called with.
            CommonSrv.ExecuteNonQuery("delete from LZ_User_VRes where User_Id like @tag", like);
            CommonSrv.ExecuteNonQuery("delete from LZ_Users where Code like @tag", like);
            CommonSrv.ExecuteNonQuery("delete from LZ_Log where Loginid like @tag", like);
        }

        /// <summary>点击主菜单“权限管理 / 角色管理”下的菜单项</summary>
        private void ClickRolesMenu(string id)
        {
            // The item is reached by name through Rights → Roles → id, as a user would open it.
            MainMenuItem(wb, "Rights", "Roles", id).PerformClick();
        }

        private T Doc<T>() where T : Form
        {
            // Single requires exactly one open document of type T; reopening a list reuses the
            // same window, so repeated menu clicks keep this true.
            return wb.DockPanel.Documents.OfType<T>().Single();
        }

        private static void Click(Control form, string button)
        {
            // Class members win over the using-static import, so tests here call this Click,
            // which, unlike TestSupport.Click, does not assert that the button is enabled.
            FindSingle<Button>(form, button).PerformClick();
        }

        /// <summary>右键菜单（窗口的 ContentMenuPath）中的菜单项</summary>
        private static void ClickPopMenu(Form form, string id)
        {
            form.ContextMenuStrip.Items[id].PerformClick();
        }

        private static void Select(FormFindBase list, string id)
        {
            // Rows are matched on the bound DataRowView's Id; Single fails if the role is missing
            // from the list or listed twice.
            DataGridViewRow row = list.GridView.Rows.Cast<DataGridViewRow>()
                .Single(r => id.Equals(((DataRowView)r.DataBoundItem)["Id"]));
            // Setting CurrentCell selects the row; the first visible cell is used because a hidden
            // cell cannot become current.
            list.GridView.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        private string AddRole(string suffix, string state)
        {
            string id = tag + suffix;
            // Id and Code are the same tagged value, the name is id + "角色", and the state is "0"
            // for unaudited or "1" for audited.
            CommonSrv.ExecuteNonQuery("insert into LZ_Roles (Id, Code, Name, Comment, State) values (@id, @id, @name, '', @state)",
                new Pair("@id", id), new Pair("@name", id + "角色"), new Pair("@state", state));
            return id;
        }

        private string AddUser(string suffix)
        {
            string id = tag + suffix;
            // The user gets State '1' and a CName of id + "姓名", which is the text that role member
            // lists show.
            CommonSrv.ExecuteNonQuery("insert into LZ_Users (Id, Code, Name, CName, State) values (@id, @id, @id, @cname, '1')",
                new Pair("@id", id), new Pair("@cname", id + "姓名"));
            return id;
        }

        private static DataRow RoleRow(string column, string value)
        {
            // The first matching row, or null, so tests can assert that a role was deleted.
            return FirstRow("select * from LZ_Roles where " + column + " = @v", new Pair("@v", value));
        }

        private static Dictionary<string, int> Grants(string table, string role)
        {
            DataTable dt = CommonSrv.ExecuteQuery("select Res_Id, Res_Operate from " + table + " where Role_Id = @r", new Pair("@r", role));
            // Res_Id maps to Res_Operate; a duplicate Res_Id for one role makes ToDictionary
            // throw, and the result is compared by content with the expected dictionary.
            return dt.Rows.Cast<DataRow>().ToDictionary(r => r["Res_Id"].ToString(), r => Convert.ToInt32(r["Res_Operate"]));
        }

        /// <summary>全部角色列表中选中该角色，右键“查看角色”</summary>
        private FormEditRoles OpenRole(string id)
        {
            // The all-roles list is used so that a role in either audit state can be found.
            ClickRolesMenu("RolesAll");
            FormFindRoles list = Doc<FormFindRoles>();
            Select(list, id);
            ClickPopMenu(list, "View");
            return Doc<FormEditRoles>();
        }

        /// <summary>模态窗口出现后在其消息循环中执行 action；action 没有关闭它时关闭它</summary>
        private static void WhenShown<T>(Action<T> action) where T : Form
        {
            // ShowDialog blocks the caller, so action cannot run after the triggering call; this
            // timer polls from inside the dialog's own loop until a visible modal T appears.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null)
                    return;
                // The timer is stopped before action runs, so ticks during action's own nested
                // loops cannot start it a second time.
                timer.Stop();
                timer.Dispose();
                try
                {
                    action(form);
                }
                finally
                {
                    // Closing in finally lets the blocked ShowDialog return even when action did
                    // not close the form or threw.
                    if (form.Visible)
                        form.Close();
                }
            };
            timer.Start();
        }

        [Fact]
        public void RolesAreListedAllUnauditedAuditedAndBySearch()
        {
            string a = AddRole("A", "0");
            string b = AddRole("B", "1");

            ClickRolesMenu("RolesAll");
            FormFindRoles list = Doc<FormFindRoles>();
            Assert.Contains(a, Column(list, "Id"));
            Assert.Contains(b, Column(list, "Id"));
            // The all-roles list also shows the built-in ROLE_ADMIN.
            Assert.Contains("ROLE_ADMIN", Column(list, "Id"));

            ClickRolesMenu("RolesWsh");
            // The unaudited menu item reuses the open list window and re-queries it with a State
            // filter.
            Assert.Same(list, Doc<FormFindRoles>());
            Assert.Contains(a, Column(list, "Id"));
            Assert.DoesNotContain(b, Column(list, "Id"));
            Assert.All(Column(list, "State"), s => Assert.Equal("0", s));

            ClickRolesMenu("RolesYsh");
            Assert.DoesNotContain(a, Column(list, "Id"));
            Assert.Contains(b, Column(list, "Id"));
            Assert.All(Column(list, "State"), s => Assert.Equal("1", s));

            // 查询条件：编码包含 tag 的只有两个测试角色，名称再限定为 A
            ClickRolesMenu("RolesAll");
            FindSingle<UCDataItem>(list, "ucCode").Text = tag;
            Click(list, "btnFind");
            // The order of the results is not asserted, so it is sorted; tag + "A" sorts before
            // tag + "B".
            Assert.Equal(new[] { a, b }, Column(list, "Id").OrderBy(s => s));
            FindSingle<UCDataItem>(list, "ucName").Text = a + "角色";
            Click(list, "btnFind");
            Assert.Equal(new[] { a }, Column(list, "Id"));
            // No message box may appear while listing or searching.
            Assert.Empty(boxes.Texts);
        }

        [Fact]
        public void ViewedRoleIsEditedSavedAndTheListRefreshes()
        {
            string a = AddRole("A", "0");
            FormEditRoles edit = OpenRole(a);
            FormFindRoles list = Doc<FormFindRoles>();
            // The list owns the edit form, which is how a save in the form reaches the list.
            Assert.Same(list, edit.Owner);
            Assert.Equal(a, edit.PK);

            UCDataItem name = FindSingle<UCDataItem>(edit, "ucName");
            Assert.Equal(a + "角色", name.Text);
            // The name is editable because the role is unaudited.
            Assert.False(name.ReadOnly);
            name.Text = a + "改名";
            FindSingle<UCDataItem>(edit, "ucComment").Text = "说明" + a;
            Click(edit, "btnSave");

            DataRow row = RoleRow("Id", a);
            Assert.Equal(a + "改名", row["Name"]);
            Assert.Equal("说明" + a, row["Comment"]);
            // Edit_Id records the logged-in user.
            Assert.Equal("admin", row["Edit_Id"]);
            // 列表收到编辑窗口的消息 1280 后重新查询
            DataRow listed = ((DataTable)list.GridView.DataSource).Rows.Cast<DataRow>().Single(r => a.Equals(r["Id"]));
            Assert.Equal(a + "改名", listed["Name"]);
            Assert.Equal(new[] { "保存数据成功！" }, boxes.Texts);
        }

        [Fact]
        public void NewRoleIsSaved()
        {
            ClickRolesMenu("RolesNew");
            FormEditRoles edit = Doc<FormEditRoles>();
            Assert.Equal(LZDataAction.Add, FindSingle<UCEditRoles>(edit, "uCEditRoles1").Action);
            // The key is assigned when the form opens in Add mode, and the saved row keeps it.
            string id = edit.PK;
            FindSingle<UCDataItem>(edit, "ucCode").Text = tag + "N";
            FindSingle<UCDataItem>(edit, "ucName").Text = tag + "新角色";
            Click(edit, "btnSave");

            DataRow row = RoleRow("Code", tag + "N");
            Assert.NotNull(row);
            Assert.Equal(id, row["Id"]);
            Assert.Equal(tag + "新角色", row["Name"]);
            // A new role always starts unaudited.
            Assert.Equal("0", row["State"]);
            Assert.Equal("admin", row["Create_Id"]);
            Assert.Equal(new[] { "保存数据成功！" }, boxes.Texts);
        }

        [Fact]
        public void NewRoleFromAnOpenRoleIsItsChildWithoutItsMembers()
        {
            string a = AddRole("A", "0");
            AddRoleMember(a, AddUser("M"));
            FormEditRoles edit = OpenRole(a);
            // "New" on an open role reuses the same edit form and fills the parent from that role.
            ClickPopMenu(edit, "New");
            Assert.Same(edit, Doc<FormEditRoles>());
            Assert.Equal(a, FindSingle<UCDataItem>(edit, "ucParentId").Text);
            Assert.Equal(a + "角色", FindSingle<UCDataItem>(edit, "ucParentName").Text);
            Assert.Equal("", FindSingle<UCDataLink>(edit, "ucRoleUsers").Text);
            FindSingle<UCDataItem>(edit, "ucCode").Text = tag + "C";
            FindSingle<UCDataItem>(edit, "ucName").Text = tag + "子角色";
            Click(edit, "btnSave");

            DataRow row = RoleRow("Code", tag + "C");
            Assert.Equal(a, row["Parent_Id"]);
            // The child role gets no members copied from its parent.
            Assert.Equal(0, CommonSrv.ExecuteScalarInt("select count(*) from LZ_User_Role where Role_Id = '" + row["Id"] + "'"));
            // 主菜单新增的角色不沿用上次的上级
            ClickRolesMenu("RolesNew");
            Assert.Equal("", FindSingle<UCDataItem>(edit, "ucParentId").Text);
        }

        [Fact]
        public void NewRoleAfterADeleteGetsANewKey()
        {
            string b = AddRole("B", "0");
            FormEditRoles edit = OpenRole(b);
            // The form opens in edit state; cancelling leaves it, and the delete confirmation is
            // then answered Yes.
            Click(edit, "btnCancel");
            boxes.Answer = DialogResult.Yes;
            Click(edit, "btnDel");
            Assert.Null(RoleRow("Id", b));
            Click(edit, "btnNew");
            FindSingle<UCDataItem>(edit, "ucCode").Text = tag + "D";
            FindSingle<UCDataItem>(edit, "ucName").Text = tag + "又一角色";
            Click(edit, "btnSave");
            // The deleted role's key, tag + "B", must not be reused for the next new role.
            Assert.NotEqual(b, RoleRow("Code", tag + "D")["Id"]);
        }

        [Fact]
        public void NewRoleWithoutNameIsNotSaved()
        {
            ClickRolesMenu("RolesNew");
            FormEditRoles edit = Doc<FormEditRoles>();
            FindSingle<UCDataItem>(edit, "ucCode").Text = tag + "E";
            Click(edit, "btnSave");

            Assert.Null(RoleRow("Code", tag + "E"));
            Assert.Single(boxes.Texts);
            // The text is only checked at its start; after the failed save the form stays in Add
            // mode so the input can be corrected.
            Assert.StartsWith("名称输入无效，请重新输入！", boxes.Texts[0]);
            Assert.Equal(LZDataAction.Add, FindSingle<UCEditRoles>(edit, "uCEditRoles1").Action);
        }

        [Fact]
        public void AuditTwiceAuditsAndUnaudits()
        {
            string a = AddRole("A", "0");
            ClickRolesMenu("RolesWsh");
            FormFindRoles list = Doc<FormFindRoles>();
            Select(list, a);
            ClickPopMenu(list, "View");
            FormEditRoles edit = Doc<FormEditRoles>();
            Button audit = FindSingle<Button>(edit, "btnAudit");
            Assert.Equal("审定", audit.Text);

            // 打开时处于编辑状态，审定按钮不可用；取消编辑后可用
            Assert.False(audit.Enabled);
            Click(edit, "btnCancel");
            Assert.True(audit.Enabled);

            // Auditing sets State to "1" and locks editing.
            audit.PerformClick();
            Assert.Equal("1", RoleRow("Id", a)["State"]);
            Assert.Equal("解审", audit.Text);
            Assert.False(FindSingle<Button>(edit, "btnEdit").Enabled);
            // 未审定列表随之刷新，不再列出该角色
            Assert.DoesNotContain(a, Column(list, "Id"));

            audit.PerformClick();
            Assert.Equal("0", RoleRow("Id", a)["State"]);
            Assert.Equal("审定", audit.Text);
            Assert.True(FindSingle<Button>(edit, "btnEdit").Enabled);
            Assert.Contains(a, Column(list, "Id"));
            // Both messages appear, in this order, one for each click.
            Assert.Equal(new[] { "数据审核成功！", "数据取消审核！" }, boxes.Texts);
        }

        [Fact]
        public void AuditedRoleOpensLocked()
        {
            string b = AddRole("B", "1");
            FormEditRoles edit = OpenRole(b);

            // An audited role opens read-only, and only the unaudit button is enabled.
            Assert.True(FindSingle<UCDataItem>(edit, "ucName").ReadOnly);
            Assert.False(FindSingle<Button>(edit, "btnEdit").Enabled);
            Assert.False(FindSingle<Button>(edit, "btnDel").Enabled);
            Assert.False(FindSingle<Button>(edit, "btnSave").Enabled);
            Button audit = FindSingle<Button>(edit, "btnAudit");
            Assert.True(audit.Enabled);
            Assert.Equal("解审", audit.Text);
        }

        [Fact]
        public void NewRoleAfterAnAuditedOneStartsUnaudited()
        {
            FormEditRoles edit = OpenRole(AddRole("B", "1"));
            // "New" from an audited role must reset the audit button and editing for the new,
            // unaudited role.
            ClickPopMenu(edit, "New");
            FindSingle<UCDataItem>(edit, "ucCode").Text = tag + "F";
            FindSingle<UCDataItem>(edit, "ucName").Text = tag + "新角色";
            Click(edit, "btnSave");

            Button audit = FindSingle<Button>(edit, "btnAudit");
            Assert.Equal("审定", audit.Text);
            Assert.True(FindSingle<Button>(edit, "btnEdit").Enabled);
            audit.PerformClick();
            Assert.Equal("1", RoleRow("Code", tag + "F")["State"]);
            Assert.Equal("解审", audit.Text);
        }

        [Fact]
        public void UserWithoutTheModuleIsRefused()
        {
            // A fresh user with no module rows is refused at the menu, and no list window opens.
            Login(AddUser("U"));
            ClickRolesMenu("RolesAll");

            Assert.Empty(wb.DockPanel.Documents.OfType<FormFindRoles>());
            Assert.Equal(new[] { NoRight }, boxes.Texts);
        }

        [Fact]
        public void GrantAndDenyFollowTheMemberAtLogin()
        {
            string a = AddRole("A", "0");
            string m = AddUser("M");
            AddRoleMember(a, m);
            FormEditRoles edit = OpenRole(a);
            ClickPopMenu(edit, "Grant");
            FormRoleGrant grant = Doc<FormRoleGrant>();
            // The grant form is keyed by the role as its FK.
            Assert.Equal(a, grant.FK);

            // tv holds allowed operations and tvDis denied ones; operation nodes are keyed by
            // their operate value, which is what gets stored.
            TreeView tv = FindSingle<TreeView>(grant, "tv");
            TreeView tvDis = FindSingle<TreeView>(grant, "tvDis");
            // 允许：节假日管理的全部操作、公章备案管理的“查看”；禁止：节假日管理的“添加”
            SetRight(tv, tv.Nodes.Find("RES_4005", true)[0], "pmSetChilds");
            SetRight(tv, tv.Nodes.Find("RES_4006", true)[0].Nodes["1"], "pmSet");
            SetRight(tvDis, tvDis.Nodes.Find("RES_4005", true)[0].Nodes["2"], "pmSet");
            Click(grant, "btnSave");

            // The full module grant is stored as 127, the single view as 1, and the denied add as
            // 2.
            Assert.Equal(new Dictionary<string, int> { { "RES_4005", 127 }, { "RES_4006", 1 } }, Grants("LZ_Role_Res", a));
            Assert.Equal(new Dictionary<string, int> { { "RES_4005", 2 } }, Grants("LZ_Role_Res_Dis", a));
            Assert.Equal(new[] { "保存数据成功！" }, boxes.Texts);

            // Logging in as the member builds rights from the role; the denied "2" overrides the
            // full grant, while view and edit stay allowed.
            Login(m);
            IRight right = RightManager.RightInfo;
            Assert.Equal("", right.HasRight("系统管理_节假日管理", "节假日管理", "1", "查看"));
            Assert.Equal("", right.HasRight("系统管理_节假日管理", "节假日管理", "8", "编辑"));
            Assert.Equal(NoRight, right.HasRight("系统管理_节假日管理", "节假日管理", "2", "添加"));
            Assert.Equal("", right.HasRight("系统管理_公章备案管理", "公章备案管理", "1", "查看"));
            Assert.Equal(NoRight, right.HasRight("系统管理_公章备案管理", "公章备案管理", "4", "删除"));
            // Role management itself was never granted, so the member is refused.
            Assert.Equal(NoRight, right.HasRight("系统管理_角色管理", "角色管理"));
        }

        /// <summary>在树中选中结点，用树的右键菜单设置权限</summary>
        private static void SetRight(TreeView tree, TreeNode node, string menuItem)
        {
            // The node is focused and selected as a user's right-click would do, then the named
            // menu item is invoked.
            tree.Focus();
            tree.SelectedNode = node;
            tree.ContextMenuStrip.Items[menuItem].PerformClick();
        }

        [Fact]
        public void ListDeleteAnsweredYesRemovesTheRole()
        {
            string a = AddRole("A", "0");
            ClickRolesMenu("RolesAll");
            FormFindRoles list = Doc<FormFindRoles>();
            Select(list, a);
            boxes.Answer = DialogResult.Yes;
            // A delete from the list asks for confirmation first and then reports success.
            ClickPopMenu(list, "Delete");

            Assert.Null(RoleRow("Id", a));
            Assert.DoesNotContain(a, Column(list, "Id"));
            Assert.Equal(new[] { "删除以后无法恢复，您确定要删除吗？", "删除成功！" }, boxes.Texts);
        }

        [Fact]
        public void DeletedRoleNoLongerGrantsItsMembers()
        {
            string a = AddRole("A", "0");
            string m = AddUser("M");
            AddRoleMember(a, m);
            // The grant is inserted directly so that only the delete goes through the UI.
            CommonSrv.ExecuteNonQuery("insert into LZ_Role_Res (Role_Id, Res_Id, Res_Operate) values (@r, 'RES_4005', 1)", new Pair("@r", a));
            Login(m);
            Assert.Equal("", RightManager.RightInfo.HasRight("系统管理_节假日管理", "节假日管理", "1", "查看"));

            Login("admin");
            ClickRolesMenu("RolesAll");
            FormFindRoles list = Doc<FormFindRoles>();
            Select(list, a);
            boxes.Answer = DialogResult.Yes;
            ClickPopMenu(list, "Delete");
            Assert.Null(RoleRow("Id", a));

            // Rights are recomputed at login, so the member loses the grant once the role is gone,
            // and its membership rows are removed with it.
            Login(m);
            Assert.Equal(NoRight, RightManager.RightInfo.HasRight("系统管理_节假日管理", "节假日管理", "1", "查看"));
            Assert.Equal(0, CommonSrv.ExecuteScalarInt("select count(*) from LZ_User_Role where Role_Id = '" + a + "'"));
        }

        [Fact]
        public void RoleUsersArePreselectedChangedAndSaved()
        {
            string a = AddRole("A", "0");
            string m1 = AddUser("M1"), m2 = AddUser("M2"), m3 = AddUser("M3");
            AddRoleMember(a, m1);
            AddRoleMember(a, m2);
            FormEditRoles edit = OpenRole(a);
            UCDataLink users = FindSingle<UCDataLink>(edit, "ucRoleUsers");
            // Members are shown as their CNames joined by commas.
            Assert.Equal(m1 + "姓名," + m2 + "姓名", users.Text);

            // preselected is filled inside the dialog callback and asserted only after the link
            // click returns.
            List<string> preselected = null;
            // The callback is registered before the click because the click blocks while the
            // dialog is open.
            WhenShown<FormMSelUsers>(f =>
            {
                FindSingle<UCDataItem>(f, "ucCode").Text = tag;
                Click(f, "btnFind");
                DataTable dt = (DataTable)f.GridView.DataSource;
                // The colCheck column marks the users already in the role.
                preselected = dt.Rows.Cast<DataRow>().Where(r => (bool)r["colCheck"]).Select(r => r["Id"].ToString()).OrderBy(s => s).ToList();
                dt.Rows.Cast<DataRow>().Single(r => m2.Equals(r["Id"]))["colCheck"] = false;
                dt.Rows.Cast<DataRow>().Single(r => m3.Equals(r["Id"]))["colCheck"] = true;
                Click(f, "btnOk");
            });
            LinkLabel link = FindSingle<LinkLabel>(users, "lnkData");
            Assert.True(link.Enabled);
            // OnLinkClicked is protected, so it is invoked by reflection to raise LinkClicked as a
            // user click would; the first link is passed when there is one.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : null) });

            Assert.Equal(new[] { m1, m2 }, preselected);
            Assert.Equal(m1 + "姓名," + m3 + "姓名", users.Text);
            Click(edit, "btnSave");
            DataTable saved = CommonSrv.ExecuteQuery("select User_Id from LZ_User_Role where Role_Id = @r", new Pair("@r", a));
            Assert.Equal(new[] { m1, m3 }, saved.Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(s => s));
            // GetUserNames reads the same comma-joined CNames back from the database.
            Assert.Equal(m1 + "姓名," + m3 + "姓名", SRVRoles.GetUserNames(a));
        }
    }
}
