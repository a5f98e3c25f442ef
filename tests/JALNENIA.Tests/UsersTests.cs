/*
 * Drives the user-management screens end to end against the database. Each test seeds rows through
 * CommonSrv with the per-instance tag prefix, opens windows through the workbench's main menu,
 * list commands and edit-window buttons, and then checks both the controls and the stored rows.
 * UsersUi supplies the modal handling: RunWithModals runs one UI action while a timer callback
 * scans open forms, records and closes message boxes, and passes any other new modal to a handler.
 * The constructor logs in as admin and shows the workbench. Dispose closes it, then deletes every
 * row carrying the tag plus any generated codes recorded in createdCodes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using AldaRia.Dal;
using AldaRia.Forms;
using Base;
using BL.DMN;
using JALNENIA.Forms;
using JALNENIA.SRV;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>
    /// 测试驱动界面的工具：运行一个动作，其间弹出的模态窗口交给调用者处理（没有处理者时取消），消息框记下文字后按“是/确定”关闭。
    /// </summary>
    internal static class UsersUi
    {
        /// <summary>
        /// The seen set is shared across all timer ticks of one call and passed to IsNewModal,
        /// which decides whether a form is handled on this tick. The returned texts are in the
        /// order they were found, so callers check them with Contains rather than by position.
        /// </summary>
        public static List<string> RunWithModals(Action action, Action<Form> onModal)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            RunWithTimer(action, 100, delegate
            {
                foreach (Form form in OpenForms())
                {
                    if (!IsNewModal(form, seen)) continue;
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(MessageBoxText(form));
                        // The button set is read from the private msgbox_buttons field by
                        // reflection; if the form type has no such field, OK is assumed.
                        FieldInfo buttons = form.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
                        MessageBoxButtons kind = buttons == null ? MessageBoxButtons.OK : (MessageBoxButtons)buttons.GetValue(form);
                        // Setting DialogResult on a modal form closes it. YesNo and YesNoCancel
                        // boxes answer Yes and every other kind answers OK, so confirmation
                        // prompts always go ahead.
                        form.DialogResult = kind == MessageBoxButtons.YesNo || kind == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                    }
                    else if (onModal != null)
                    {
                        // 在窗口自己的消息循环中处理，其中再弹出的消息框由后续的计时器事件关闭
                        Form modal = form;
                        modal.BeginInvoke((MethodInvoker)delegate { onModal(modal); });
                    }
                    else
                    {
                        // A modal with no handler is cancelled so the running action can return
                        // instead of waiting on it.
                        form.DialogResult = DialogResult.Cancel;
                    }
                }
            });
            return texts;
        }

        /// <summary>点选择链接（UCDataLink 中的 LinkLabel）</summary>
        public static void ClickLink(Control parent, string linkItemName)
        {
            // LinkLabel has no public way to raise LinkClicked, so the protected OnLinkClicked is
            // invoked by reflection with the label's first link. This runs the same handlers a
            // user click would.
            LinkLabel link = Find<LinkLabel>(Find<UCDataLink>(parent, linkItemName), "lnkData");
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>下拉框选中显示文字为 text 的项</summary>
        public static void Choose(Control parent, string comboName, string text)
        {
            UCDataComboBox combo = Find<UCDataComboBox>(parent, comboName);
            // Matching is done against the bound DataTable rather than the combo's items, and the
            // row index is used as SelectedIndex, which relies on rows and items being in the same
            // order.
            DataTable rows = (DataTable)combo.DataSource;
            for (int i = 0; i < rows.Rows.Count; i++)
                if (rows.Rows[i][combo.DisplayMember].ToString() == text)
                {
                    combo.CBData.SelectedIndex = i;
                    return;
                }
            // No row has that display text; the exception message is the text that was sought.
            throw new InvalidOperationException(text);
        }

        /// <summary>多选窗口：按编码查询后全选并确定</summary>
        public static void SelectAllByCode(Form form, string code)
        {
            // Order matters: the code must be set before btnFind, and the results selected before
            // btnOk confirms the picker.
            Find<UCDataItem>(form, "ucCode").Text = code;
            Click(form, "btnFind");
            Click(form, "btnAllSel");
            Click(form, "btnOk");
        }
    }

    /// <summary>
    /// 用户管理（LZ_Users）：以 admin 登录，经主菜单、列表与编辑窗口的按钮及右键菜单命令操作；
    /// 测试的用户、角色、用户组以唯一前缀开头，结束时删除。
    /// </summary>
    public class UsersTests : IDisposable
    {
        /// <summary>
        /// The prefix is "us" plus the first ten of the GUID's 32 hex digits. Every seeded id
        /// starts with it, so Dispose can clean up with LIKE tag + '%'.
        /// </summary>
        private readonly string tag = "us" + Guid.NewGuid().ToString("N").Substring(0, 10);
        /// <summary>
        /// Codes that do not start with tag, such as one the form generates, must be added here or
        /// Dispose will not delete them. Dispose also appends the tagged codes it finds.
        /// </summary>
        private readonly List<string> createdCodes = new List<string>();
        private readonly Workbench wb;

        public UsersTests()
        {
            // The add-in is loaded and admin logged in before the workbench is shown, so the
            // workbench is built from that add-in.
            LoadAddIn();
            Login("admin");
            wb = ShowWorkbench();
        }

        public void Dispose()
        {
            // The workbench and its windows are closed before the rows behind them are deleted.
            CloseWorkbench(wb);
            DataTable users = CommonSrv.ExecuteQuery("select Code from LZ_Users where Code like @p", new Pair("@p", tag + "%"));
            foreach (DataRow row in users.Rows) createdCodes.Add(row[0].ToString());
            foreach (string code in createdCodes)
                CommonSrv.ExecuteNonQuery("EXEC [dbo].dt_del_lzusers @code", new Pair("@code", code));
            CommonSrv.ExecuteNonQuery("delete from LZ_Role_Res where Role_Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Roles where Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Groups where Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Log where Loginid like @p", new Pair("@p", tag + "%"));
        }

        #region 工具

        /// <summary>建一个招标办负责人类型的用户（Id = Code），可带角色</summary>
        private string AddUser(string suffix, string cname, params string[] roleIds)
        {
            // Id and Code are both tag + suffix, e.g. tag + "_a". The stored password is
            // EncryptPwd("pw"), Disabled is '否', State is '0' and Type is left empty.
            string code = tag + suffix;
            CommonSrv.ExecuteNonQuery(
                "insert into LZ_Users (Id, Code, Name, Comment, Password, CName, userCardId, Type, MPhone, CompanyCode, Company, Disabled, State, Create_Id, Create_Date) " +
                "values (@id, @id, @name, '', @pwd, @name, '', '', '', '', '', '否', '0', 'admin', @now)",
                new Pair("@id", code), new Pair("@name", cname), new Pair("@pwd", SRVUsers.EncryptPwd("pw")), new Pair("@now", DateTime.Now));
            // Links each given role id to the new user.
            foreach (string roleId in roleIds)
                AddRoleMember(roleId, code);
            return code;
        }

        /// <summary>建一个角色，对各资源有给定的操作位</summary>
        private string AddRole(string suffix, params object[] resAndOperate)
        {
            string id = tag + suffix;
            CommonSrv.ExecuteNonQuery("insert into LZ_Roles (Id, Code, Name, Comment, State) values (@id, @id, @name, '', '1')",
                new Pair("@id", id), new Pair("@name", "角色" + id));
            // resAndOperate is read in pairs of (resource id, operate bits); an odd count puts
            // index i + 1 out of range. Example: AddRole("_r", "RES_4001", 1 | 2, "RES_4002", 1)
            // inserts (RES_4001, 3) and (RES_4002, 1).
            for (int i = 0; i < resAndOperate.Length; i += 2)
                CommonSrv.ExecuteNonQuery("insert into LZ_Role_Res (Role_Id, Res_Id, Res_Operate) values (@r, @res, @op)",
                    new Pair("@r", id), new Pair("@res", resAndOperate[i]), new Pair("@op", resAndOperate[i + 1]));
            return id;
        }

        /// <summary>
        /// Creates group tag + suffix, whose Name is '分组' plus its id; it has no members.
        /// </summary>
        private string AddGroup(string suffix)
        {
            string id = tag + suffix;
            CommonSrv.ExecuteNonQuery("insert into LZ_Groups (Id, Code, Name, Comment, State) values (@id, @id, @name, '', '1')",
                new Pair("@id", id), new Pair("@name", "分组" + id));
            return id;
        }

        /// <summary>
        /// Tests assert null from this for a code that has no row.
        /// </summary>
        private static DataRow LoadUser(string code)
        {
            return FirstRow("select * from LZ_Users where Code = @c", new Pair("@c", code));
        }

        private static int Count(string sql, string value)
        {
            return CommonSrv.ExecuteQuery(sql, new Pair("@v", value)).Rows.Count;
        }

        /// <summary>从主菜单“权限管理/用户管理”打开用户列表，只查本测试的用户</summary>
        private FormFindUsers OpenList()
        {
            // Clicks Rights → Users on the main menu; the list is then taken as the workbench's
            // FormFindUsers document.
            MainMenuItem(wb, "Rights", "Users").PerformClick();
            FormFindUsers list = Document<FormFindUsers>(wb);
            Assert.NotNull(list);
            // Filtering the code box by tag and calling UpdateData keeps other users out of the
            // grid, so list assertions see only this test's rows.
            Find<UCDataItem>(list, "ucCode").Text = tag;
            list.UpdateData();
            return list;
        }

        /// <summary>列表中选中用户后运行查看命令（双击行的命令），返回用户编辑窗口</summary>
        private FormEditUsers OpenUser(string code)
        {
            FormFindUsers list = OpenList();
            SelectRow(list, "code", code);
            // ViewCommand is given the list as Owner before Run; the opened window is then looked
            // up on the workbench.
            list.ViewCommand.Owner = list;
            list.ViewCommand.Run();
            FormEditUsers edit = Document<FormEditUsers>(wb);
            // Confirms the window opened for the selected user and not for another one.
            Assert.Equal(code, Find<UCDataItem>(edit, "ucCode").Text);
            return edit;
        }

        /// <summary>运行挂在编辑窗口右键菜单上的命令</summary>
        private static void RunEditMenu(FormEditUsers edit, string id)
        {
            // Items are looked up by name, so a missing command fails the NotNull assert instead
            // of throwing a null reference.
            ToolStripItem item = edit.ContextMenuStrip.Items[id];
            Assert.NotNull(item);
            item.PerformClick();
        }

        private static TreeNode OperateNode(TreeView tv, string resId, int operate)
        {
            // Searches the whole tree for the resource node by key and takes the first match. Its
            // child keyed by the operate number, e.g. "2", is returned, or null when there is
            // none.
            TreeNode[] res = tv.Nodes.Find(resId, true);
            Assert.NotEmpty(res);
            return res[0].Nodes[operate.ToString()];
        }

        #endregion

        [Fact]
        public void MainMenuListsUsersAndSearchesByCode()
        {
            AddUser("_a", "甲");
            AddUser("_b", "乙");

            FormFindUsers list = OpenList();
            // Both tagged users are listed, in the order _a, _b.
            Assert.Equal(new List<string> { tag + "_a", tag + "_b" }, Listed(list, "Code", tag));

            Find<UCDataItem>(list, "ucCode").Text = tag + "_b";
            Click(list, "btnFind");
            // btnFind with the narrower code leaves only _b.
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "Code", tag));
            List<string> shown = new List<string>();
            foreach (DataGridViewColumn column in list.GridView.Columns)
                if (column.Visible) shown.Add(column.HeaderText);
            // Headers are sorted so the check ignores column order; exactly these four columns are
            // visible.
            shown.Sort();
            Assert.Equal(new List<string> { "企业名称", "企业编号", "姓名", "账户" }, shown);
        }

        [Fact]
        public void NewUserAfterASavedOneStartsEmpty()
        {
            string role = AddRole("_r", "RES_4001", 1);
            FormFindUsers list = OpenList();
            Click(list, "btnNew");
            FormEditUsers edit = Document<FormEditUsers>(wb);
            UsersUi.Choose(edit, "ucYhlx", "招标办负责人");
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_a";
            Find<UCDataItem>(edit, "ucCName").Text = "甲";
            Find<UCDataItem>(edit, "ucSfzhm").Text = "110101199001011234";
            // The link opens the role picker as a modal. The handler queries by the role id and
            // confirms all matches, so one role is linked.
            UsersUi.RunWithModals(() => UsersUi.ClickLink(edit, "ucUserRoles"), form => UsersUi.SelectAllByCode(form, role));
            UsersUi.RunWithModals(() => Click(edit, "btnSave"), null);
            Assert.Equal(1, Count("select * from LZ_User_Role where User_Id = @v", tag + "_a"));

            list.Activate();
            Click(list, "btnNew");
            // A second New reuses the same edit window, which must have cleared the saved user's
            // ID number and roles.
            Assert.Same(edit, Document<FormEditUsers>(wb));
            Assert.Equal("", Find<UCDataItem>(edit, "ucSfzhm").Text);
            Assert.Equal("", Find<UCDataItem>(edit, "ucUserRoles").Text);
            UsersUi.Choose(edit, "ucYhlx", "招标办负责人");
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_b";
            Find<UCDataItem>(edit, "ucCName").Text = "乙";
            List<string> messages = UsersUi.RunWithModals(() => Click(edit, "btnSave"), null);
            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            // The second user gets no role rows, no company and its own creation time, so nothing
            // carried over from the first save.
            Assert.Equal(0, Count("select * from LZ_User_Role where User_Id = @v", tag + "_b"));
            Assert.Equal("", LoadUser(tag + "_b")["Company"]);
            Assert.NotEqual(LoadUser(tag + "_a")["Create_Date"], LoadUser(tag + "_b")["Create_Date"]);
        }

        [Fact]
        public void NewButtonSavesAnAgencyUserWithTheGeneratedCodeAndItsCopy()
        {
            FormFindUsers list = OpenList();
            Click(list, "btnNew");
            FormEditUsers edit = Document<FormEditUsers>(wb);

            UsersUi.Choose(edit, "ucYhlx", "代理机构");
            // Choosing the agency type fills the code box with GetYhbh's next code for that type.
            string code = Find<UCDataItem>(edit, "ucCode").Text;
            Assert.Equal(BL.DMN.JZXFBGLBLL.GetYhbh("代理机构"), code);
            // The generated code does not start with tag, so it is recorded for Dispose.
            createdCodes.Add(code);

            UsersUi.Choose(edit, "ucSzdw", "示例企业");
            Find<UCDataItem>(edit, "ucCName").Text = "代理甲";
            Find<UCDataItem>(edit, "ucSfzhm").Text = "110101199001011234";
            Find<UCDataItem>(edit, "ucDwdh").Text = "13800000001";
            List<string> messages = UsersUi.RunWithModals(() => Click(edit, "btnSave"), null);

            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            DataRow row = LoadUser(code);
            Assert.Equal(code, row["Id"]);
            Assert.Equal("代理机构", row["Type"]);
            Assert.Equal("代理甲", row["CName"]);
            // The company chosen by display name is stored by its code, QY0001.
            Assert.Equal("QY0001", row["CompanyCode"]);
            Assert.Equal("0", row["State"]);
            // Saving an agency user also writes one JZXFBMMGL row, keyed by Yhbh, that holds the
            // name and ID number.
            DataTable copy = CommonSrv.ExecuteQuery("select * from JZXFBMMGL where Yhbh = @c", new Pair("@c", code));
            Assert.Equal(1, copy.Rows.Count);
            Assert.Equal("代理甲", copy.Rows[0]["Yhxm"]);
            Assert.Equal("110101199001011234", copy.Rows[0]["Sfzhm"]);
        }

        [Fact]
        public void NewUserWithoutIdNumberOrCodeIsNotSaved()
        {
            string code = AddUser("_a", "甲");
            FormFindUsers list = OpenList();
            SelectRow(list, "code", code);
            // New is run from the list's context menu, with a user row selected, instead of from
            // btnNew.
            list.ContextMenuStrip.Items["New"].PerformClick();
            FormEditUsers edit = Document<FormEditUsers>(wb);

            // 代理机构：身份证号码必须是 15 或 18 位
            UsersUi.Choose(edit, "ucYhlx", "代理机构");
            UsersUi.Choose(edit, "ucSzdw", "示例企业");
            List<string> messages = UsersUi.RunWithModals(() => Click(edit, "btnSave"), null);
            Assert.Contains(messages, m => m.Contains("身份证号码输入无效"));
            // No user exists under the generated code after the rejected save.
            Assert.Null(LoadUser(Find<UCDataItem>(edit, "ucCode").Text));

            // 招标办负责人：帐号由操作员输入，不能为空
            UsersUi.Choose(edit, "ucYhlx", "招标办负责人");
            // Switching to this type clears the code box to empty.
            Assert.Equal("", Find<UCDataItem>(edit, "ucCode").Text);
            messages = UsersUi.RunWithModals(() => Click(edit, "btnSave"), null);
            Assert.Contains(messages, m => m.Contains("用户账户输入无效"));
        }

        [Fact]
        public void UserCodeRuleCountsOnFromTheHighestCodeOfTheType()
        {
            string code = "代理机构9990";
            createdCodes.Add(code);
            // Only Id, Code, Type and State are inserted. The code is recorded for Dispose because
            // it lacks the tag.
            CommonSrv.ExecuteNonQuery("insert into LZ_Users (Id, Code, Type, State) values (@c, @c, '代理机构', '0')", new Pair("@c", code));

            // The next code is the highest stored code of the type plus one: 9990 → 9991. This
            // assumes no agency code above 9990 is already stored.
            Assert.Equal("代理机构9991", JZXFBGLBLL.GetYhbh("代理机构"));
            Assert.Equal("", JZXFBGLBLL.GetYhbh("招标办负责人"));
            // "System.Data.DataRowView" is what DataRowView.ToString() returns. GetYhbh gives an
            // empty code for it, as it does for a type with no generated codes.
            Assert.Equal("", JZXFBGLBLL.GetYhbh("System.Data.DataRowView"));
        }

        [Fact]
        public void ViewedUserIsEditedWithPickedRolesAndGroups()
        {
            string role = AddRole("_r", "RES_4001", 1);
            string group = AddGroup("_g");
            string code = AddUser("_a", "甲");
            // A JZXFBMMGL copy row is seeded first so the save has a row to update; the last
            // assert reads its Yhxm.
            BaseBLL.Save(new DMNJZXFBMMGL { Id = CommonSrv.GetID(), Yhbh = code, Yhxm = "甲", Blrq = DateTime.Now, Createdate = DateTime.Now });

            FormEditUsers edit = OpenUser(code);
            Assert.Equal("甲", Find<UCDataItem>(edit, "ucCName").Text);
            UsersUi.RunWithModals(() => UsersUi.ClickLink(edit, "ucUserRoles"), form => UsersUi.SelectAllByCode(form, role));
            UsersUi.RunWithModals(() => UsersUi.ClickLink(edit, "ucUserGroups"), form => UsersUi.SelectAllByCode(form, group));
            // The roles box shows the picked role's Name, which is '角色' plus its id as AddRole
            // stores it.
            Assert.Equal("角色" + role, Find<UCDataItem>(edit, "ucUserRoles").Text);
            Find<UCDataItem>(edit, "ucCName").Text = "甲（改）";
            List<string> messages = UsersUi.RunWithModals(() => Click(edit, "btnSave"), null);

            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            Assert.Equal("甲（改）", LoadUser(code)["CName"]);
            Assert.Equal(1, Count("select * from LZ_User_Role where User_Id = @v", code));
            // Exactly one role link and one group link are stored, each pointing at the picked id.
            Assert.Equal(role, CommonSrv.ExecuteScalarStr(string.Format("select Role_Id from LZ_User_Role where User_Id = '{0}'", code)));
            Assert.Equal(group, CommonSrv.ExecuteScalarStr(string.Format("select Group_Id from LZ_User_Group where User_Id = '{0}'", code)));
            Assert.Equal("甲（改）", CommonSrv.ExecuteScalarStr(string.Format("select Yhxm from JZXFBMMGL where Yhbh = '{0}'", code)));
        }

        [Fact]
        public void InitPasswordButtonSetsTheInitialPassword()
        {
            string code = AddUser("_a", "甲");
            FormEditUsers edit = OpenUser(code);

            // Clicking button1 resets the password; the confirmation appears among the recorded
            // messages.
            List<string> messages = UsersUi.RunWithModals(() => Click(edit, "button1"), null);

            Assert.Contains(messages, m => m.Contains("密码初始化成功"));
            // CheckUser returns 1 for the code and "123123" right after the reset, and still after
            // a later save, so saving the form does not bring back the old password.
            Assert.Equal(1, SRVUsers.CheckUser(code, "123123"));
            UsersUi.RunWithModals(() => Click(edit, "btnSave"), null);
            Assert.Equal(1, SRVUsers.CheckUser(code, "123123"));
        }

        [Fact]
        public void InitPasswordNeedsTheManageOperation()
        {
            // The role holds bits 1|2|4|8|16 = 31 on RES_4001; with only these, button1 must be
            // disabled.
            string role = AddRole("_r", "RES_4001", 1 | 2 | 4 | 8 | 16);
            string clerk = AddUser("_c", "办事员", role);
            string code = AddUser("_a", "甲");
            // From here the clerk is the logged-in user, so the edit window's buttons follow the
            // clerk's rights.
            Login(clerk);

            FormEditUsers edit = OpenUser(code);

            Assert.False(Find<Button>(edit, "button1").Enabled);
        }

        [Fact]
        public void AuditButtonFlipsTheStateAndAReopenedUserShowsIt()
        {
            string code = AddUser("_a", "甲");
            FormEditUsers edit = OpenUser(code);
            Click(edit, "btnCancel");

            // btnAudit toggles the state. One click sets State 0 → 1 with '审核成功！' and changes the
            // caption to '解审'; a second click returns State to 0 with '取消审核！'.
            List<string> messages = UsersUi.RunWithModals(() => Click(edit, "btnAudit"), null);
            Assert.Contains("审核成功！", messages);
            Assert.Equal("1", LoadUser(code)["State"]);
            Assert.Equal("解审", Find<Button>(edit, "btnAudit").Text);
            messages = UsersUi.RunWithModals(() => Click(edit, "btnAudit"), null);
            Assert.Contains("取消审核！", messages);
            Assert.Equal("0", LoadUser(code)["State"]);

            // State is set directly in the table. A freshly opened window must read it, showing
            // '解审' and disabling btnEdit.
            Exec("update LZ_Users set State = '1' where Code = @c", new Pair("@c", code));
            edit = OpenUser(code);
            Assert.Equal("解审", Find<Button>(edit, "btnAudit").Text);
            Assert.False(Find<Button>(edit, "btnEdit").Enabled);
        }

        [Fact]
        public void ListMenuAndEditWindowDeleteUsersWithTheirLinks()
        {
            string role = AddRole("_r", "RES_4001", 1);
            string a = AddUser("_a", "甲", role);
            string b = AddUser("_b", "乙", role);

            FormFindUsers list = OpenList();
            SelectRow(list, "code", a);
            // Delete from the list's context menu removes the user and its role links, and the
            // list refreshes to leave only b.
            List<string> messages = UsersUi.RunWithModals(() => list.ContextMenuStrip.Items["Delete"].PerformClick(), null);
            Assert.Contains(messages, m => m.Contains("删除成功"));
            Assert.Null(LoadUser(a));
            Assert.Equal(0, Count("select * from LZ_User_Role where User_Id = @v", a));
            Assert.Equal(new List<string> { b }, Listed(list, "Code", tag));

            FormEditUsers edit = OpenUser(b);
            Click(edit, "btnCancel");
            // Deleting from the edit window also refreshes the list that is still open, which ends
            // empty.
            UsersUi.RunWithModals(() => Click(edit, "btnDel"), null);
            Assert.Null(LoadUser(b));
            Assert.Equal(0, Count("select * from LZ_User_Role where User_Id = @v", b));
            Assert.Empty(Listed(list, "Code", tag));
        }

        [Fact]
        public void EffectiveRightsWindowShowsRoleRightsLessDeniedOnes()
        {
            // The role grants RES_4001 bits 1|2 = 3 and RES_4002 bit 1; the LZ_User_Res_Dis row
            // then denies bit 2 of RES_4001.
            string role = AddRole("_r", "RES_4001", 1 | 2, "RES_4002", 1);
            string code = AddUser("_a", "甲", role);
            CommonSrv.ExecuteNonQuery("insert into LZ_User_Res_Dis (User_Id, Res_Id, Res_Operate) values (@u, 'RES_4001', 2)", new Pair("@u", code));

            FormEditUsers edit = OpenUser(code);
            RunEditMenu(edit, "VGrant");
            FormUserVGrant vgrant = Document<FormUserVGrant>(wb);
            TreeView tv = Find<TreeView>(vgrant, "tv");

            // The effective-rights tree shows RES_4001 operation 1 but not 2, and LZ_User_VRes
            // stores 3 without 2 = 1.
            Assert.Equal(GrantUIHelperSel, OperateNode(tv, "RES_4001", 1).StateImageIndex);
            Assert.NotEqual(GrantUIHelperSel, OperateNode(tv, "RES_4001", 2).StateImageIndex);
            Assert.Equal(GrantUIHelperSel, OperateNode(tv, "RES_4002", 1).StateImageIndex);
            Assert.Equal("1", CommonSrv.ExecuteScalarStr(string.Format("select Res_Operate from LZ_User_VRes where User_Id = '{0}' and Res_Id = 'RES_4001'", code)));
        }

        /// <summary>
        /// The state image index the tests read and set as the selected mark on operation nodes of
        /// the grant trees.
        /// </summary>
        private const int GrantUIHelperSel = 12;

        [Fact]
        public void GrantWindowSavesAllowedAndDeniedOperations()
        {
            string code = AddUser("_a", "甲");
            FormEditUsers edit = OpenUser(code);
            RunEditMenu(edit, "Grant");
            FormUserGrant grant = Document<FormUserGrant>(wb);
            // Operations are selected by setting StateImageIndex directly: allow bits 1 and 2 in
            // tv, and deny bit 2 in tvDis.
            OperateNode(Find<TreeView>(grant, "tv"), "RES_1002", 1).StateImageIndex = GrantUIHelperSel;
            OperateNode(Find<TreeView>(grant, "tv"), "RES_1002", 2).StateImageIndex = GrantUIHelperSel;
            OperateNode(Find<TreeView>(grant, "tvDis"), "RES_1002", 2).StateImageIndex = GrantUIHelperSel;

            List<string> messages = UsersUi.RunWithModals(() => Click(grant, "btnSave"), null);

            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            // Saved values are the allowed bits 1|2 = 3 and the denied bit 2.
            Assert.Equal("3", CommonSrv.ExecuteScalarStr(string.Format("select Res_Operate from LZ_User_Res where User_Id = '{0}' and Res_Id = 'RES_1002'", code)));
            Assert.Equal("2", CommonSrv.ExecuteScalarStr(string.Format("select Res_Operate from LZ_User_Res_Dis where User_Id = '{0}' and Res_Id = 'RES_1002'", code)));
            // Logged in as that user, HasRight returns an empty string for operation 1 and a
            // non-empty one for the denied operation 2.
            Login(code);
            Assert.Equal("", RightManager.RightInfo.HasRight("我的文件夹_收件(短消息)", "", "1", "查看"));
            Assert.NotEqual("", RightManager.RightInfo.HasRight("我的文件夹_收件(短消息)", "", "2", "添加"));
        }

        [Fact]
        public void FingerprintButtonOpensEnrolmentOnlyForASavedUser()
        {
            string code = AddUser("_a", "甲");
            FormEditUsers edit = OpenUser(code);
            string enrolled = null;

            // button2 opens a BLBiokey.FormCj modal; the handler records its UserName and cancels
            // it.
            UsersUi.RunWithModals(() => Click(edit, "button2"), form =>
            {
                enrolled = ((BLBiokey.FormCj)form).UserName;
                form.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal(code, enrolled);

            // With a code that has no stored user in the code box, button2 answers with a message.
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_none";
            List<string> messages = UsersUi.RunWithModals(() => Click(edit, "button2"), null);
            Assert.Contains("请选择保存该用户！", messages);
        }
    }
}
