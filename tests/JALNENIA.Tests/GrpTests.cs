/*
 * UI-level tests for the group, module, permission-operation and data-dictionary screens. Each
 * test seeds rows through the service layer (SRVGroups, SRVResources, SRVDictionary) or plain SQL.
 * It then runs the same menu commands the workbench uses and drives the resulting forms by control
 * name. Buttons are pressed inside RunWithModals so that prompts are dismissed and their texts
 * returned, and the tests assert on those texts and on the rows read back from the database. xUnit
 * builds a new instance for each test, so every test gets its own admin login, workbench and code
 * prefix, and Dispose deletes the rows it made.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using AldaRia.Dal;
using AldaRia.Forms;
using Base;
using JALNENIA.DMN;
using JALNENIA.Forms;
using JALNENIA.SRV;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>
    /// 分组、模块、权限操作和数据字典窗口的测试基类：以 admin 登录，命令在主窗口中打开窗口；
    /// 测试数据的编码以唯一前缀开头，结束时删除。
    /// </summary>
    public abstract class GrpScreenTests : IDisposable
    {
        /// <summary>
        /// Prefix of every seeded Id and Code: "grp" plus the first 10 hex digits of a GUID, 13
        /// characters in all. CleanUp deletes with LIKE tag + '%', so only this test's rows go.
        /// Search forms filtered on this prefix show only this test's rows.
        /// </summary>
        protected readonly string tag = "grp" + Guid.NewGuid().ToString("N").Substring(0, 10);
        protected readonly Workbench wb;

        /// <summary>
        /// The add-in is loaded before the admin login, and the workbench is shown only after
        /// login; commands run later open their windows in this workbench.
        /// </summary>
        protected GrpScreenTests()
        {
            LoadAddIn();
            Login("admin", "admin", "admin");
            wb = ShowWorkbench();
        }

        /// <summary>
        /// xUnit calls Dispose even when an assertion failed, so the workbench is closed and the
        /// seeded rows are deleted after every test.
        /// </summary>
        public void Dispose()
        {
            CloseWorkbench(wb);
            CleanUp();
        }

        /// <summary>
        /// Each subclass deletes the tables it seeds, matching on the tag prefix.
        /// </summary>
        protected abstract void CleanUp();

        /// <summary>像用户一样单击选择链接（链接须可用）</summary>
        protected static void ClickLink(UCDataLink link)
        {
            Assert.True(Find<LinkLabel>(link, "lnkData").Enabled);
            link.GetType().GetMethod("lnkData_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { link, null });
        }

        /// <summary>
        /// Presses Save with no callback for modal forms; the returned texts are searched for
        /// either the success message or a validation message.
        /// </summary>
        protected static List<string> Save(FormEditExBase edit)
        {
            return RunWithModals(() => Click(edit, "btnSave"), null);
        }

        protected static DataRow LoadRow(string sql, string value)
        {
            return FirstRow(sql, new Pair("@v", value));
        }
    }

    /// <summary>分组（LZ_Groups）与组中用户（LZ_User_Group）</summary>
    public class GrpGroupsTests : GrpScreenTests
    {
        /// <summary>
        /// Membership rows are deleted before the groups and users they point at. Member user ids
        /// carry the tag prefix, so User_Id LIKE catches them.
        /// </summary>
        protected override void CleanUp()
        {
            CommonSrv.ExecuteNonQuery("delete from LZ_User_Group where User_Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Groups where Code like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Users where Id like @p", new Pair("@p", tag + "%"));
        }

        /// <summary>
        /// Inserts a user directly with Id = Code = tag + suffix, Name = CName = cname and State
        /// '1', and returns that id.
        /// </summary>
        private string AddUser(string suffix, string cname)
        {
            CommonSrv.ExecuteNonQuery("insert into LZ_Users (Id, Code, Name, CName, State) values (@id, @id, @name, @name, '1')",
                new Pair("@id", tag + suffix), new Pair("@name", cname));
            return tag + suffix;
        }

        /// <summary>
        /// Builds the group and its members in memory with Id = Code = tag + suffix. GetLoginInfo
        /// stamps everything in group.ToArray() as 'admin', and then one SRVGroups.Save call must
        /// report more than zero rows.
        /// </summary>
        private string AddGroup(string suffix, string name, params string[] userIds)
        {
            DMNGroups group = new DMNGroups();
            group.Id = tag + suffix;
            group.Code = tag + suffix;
            group.Name = name;
            group.HasLoaded = true;
            foreach (string userId in userIds)
            {
                DMNUserGroup member = new DMNUserGroup();
                member.GroupId = group.Id;
                member.UserId = userId;
                member.HasLoaded = true;
                group.Users.Add(member);
            }
            CommonSrv.GetLoginInfo(group.ToArray(), "admin");
            Assert.True(SRVGroups.Save(group) > 0);
            return group.Id;
        }

        /// <summary>
        /// Sorted so that comparisons with expected lists do not depend on the order LoadUserGroup
        /// returns.
        /// </summary>
        private List<string> Members(string groupId)
        {
            List<string> ids = new List<string>();
            foreach (DMNUserGroup member in SRVGroups.LoadUserGroup(groupId)) ids.Add(member.UserId);
            ids.Sort();
            return ids;
        }

        /// <summary>
        /// Runs the "all groups" command, takes the FormFindGroups document it opened and filters
        /// its code field on the tag; UpdateData reloads the grid with that filter.
        /// </summary>
        private FormFindGroups OpenList()
        {
            new GroupsAllCommand().Run();
            FormFindGroups list = Document<FormFindGroups>(wb);
            Find<UCDataItem>(list, "ucCode").Text = tag;
            list.UpdateData();
            return list;
        }

        /// <summary>
        /// The command reads the selected row from its Owner, so the row is selected and Owner set
        /// before Run; the opened FormEditGroups document is returned.
        /// </summary>
        private FormEditGroups View(FormFindGroups list, string groupId)
        {
            SelectRow(list, "id", groupId);
            GroupsViewCommand view = new GroupsViewCommand();
            view.Owner = list;
            view.Run();
            return Document<FormEditGroups>(wb);
        }

        [Fact]
        public void AllCommandListsAndSearchesTheGroups()
        {
            AddGroup("_a", "组甲");
            AddGroup("_b", "组乙");

            FormFindGroups list = OpenList();
            Assert.Equal("LZ_Groups", list.FindName);
            // Both seeded groups appear in code order under the code filter alone.
            Assert.Equal(new List<string> { tag + "_a", tag + "_b" }, Listed(list, "code", tag));

            // The code filter stays set, so adding the name filter narrows the result to the
            // single group named 组乙.
            Find<UCDataItem>(list, "ucName").Text = "组乙";
            list.UpdateData();
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "code", tag));
        }

        [Fact]
        public void ViewCommandShowsTheMembersAndSavesThoseChosenInThePicker()
        {
            // Both users' display names include the tag, so the name text checked below is unique
            // to this test.
            string u1 = AddUser("_u1", "组员一" + tag);
            string u2 = AddUser("_u2", "组员二" + tag);
            string a = AddGroup("_a", "组甲", u1);
            // Group b also holds u1, so the test can show that saving a's members leaves b's
            // membership alone.
            string b = AddGroup("_b", "组乙", u1);

            FormEditGroups edit = View(OpenList(), a);
            UCDataLink users = Find<UCDataLink>(edit, "ucGroupUsers");
            Assert.Equal("组员一" + tag, users.Text);

            // 选择窗口中已勾选组员一；改为只选组员二
            RunWithModals(() => ClickLink(users), form =>
            {
                // The picker is filtered on the same prefix, so its grid holds only this test's
                // users.
                Find<UCDataItem>(form, "ucCode").Text = tag;
                Click(form, "btnFind");
                DataTable rows = (DataTable)Find<DataGridView>(form, "dgResult").DataSource;
                foreach (DataRow row in rows.Rows)
                {
                    // The existing member must arrive pre-checked; every row is then set so that
                    // only u2 stays checked.
                    if (row["Id"].ToString() == u1) Assert.True((bool)row["colCheck"]);
                    row["colCheck"] = row["Id"].ToString() == u2;
                }
                Click(form, "btnOk");
            });
            // The link text is updated from the picker before anything is saved.
            Assert.Equal("组员二" + tag, users.Text);
            List<string> messages = Save(edit);

            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            Assert.Equal(new List<string> { u2 }, Members(a));
            Assert.Equal(new List<string> { u1 }, Members(b));
        }

        [Fact]
        public void NewCommandAddsAGroupAndRefusesOneWithoutCode()
        {
            new GroupsNewCommand().Run();
            FormEditGroups edit = Document<FormEditGroups>(wb);
            Find<UCDataItem>(edit, "ucName").Text = "新分组";

            // The first save has a name but no code, so the "code invalid" message is expected and
            // nothing is written.
            List<string> messages = Save(edit);
            Assert.Contains(messages, m => m.Contains("编码输入无效"));

            Find<UCDataItem>(edit, "ucCode").Text = tag + "_n";
            messages = Save(edit);
            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            // Once a code is given, the saved row starts unaudited (State "0") and records the
            // logged-in admin as creator.
            DataRow row = LoadRow("select * from LZ_Groups where Code = @v", tag + "_n");
            Assert.Equal("新分组", row["Name"]);
            Assert.Equal("0", row["State"]);
            Assert.Equal("admin", row["Create_Id"]);
        }

        [Fact]
        public void AuditIsShownWhenReopenedAndDeleteRemovesTheGroup()
        {
            string a = AddGroup("_a", "组甲");
            AddGroup("_b", "组乙");
            FormFindGroups list = OpenList();
            FormEditGroups edit = View(list, a);
            // Cancel is pressed on the viewed group before Audit; the audit that follows is
            // expected to succeed and set State to "1".
            Click(edit, "btnCancel");

            List<string> messages = RunWithModals(() => Click(edit, "btnAudit"), null);
            Assert.Contains(messages, m => m.Contains("数据审核成功"));
            Assert.Equal("1", LoadRow("select * from LZ_Groups where Id = @v", a)["State"]);

            // 关闭后重新打开已审定的分组：按钮为“解审”，不能编辑和删除
            edit.Close();
            edit = View(list, a);
            // For an audited group the audit button turns into 解审 (un-audit), and Edit and Delete
            // are disabled.
            Assert.Equal("解审", Find<Button>(edit, "btnAudit").Text);
            Assert.False(Find<Button>(edit, "btnEdit").Enabled);
            Assert.False(Find<Button>(edit, "btnDel").Enabled);

            // Un-auditing first makes the delete possible; afterwards the row is gone and the
            // still-open list shows only _b.
            messages = RunWithModals(() => Click(edit, "btnAudit"), null);
            Assert.Contains(messages, m => m.Contains("数据取消审核"));
            messages = RunWithModals(() => Click(edit, "btnDel"), null);
            Assert.Contains(messages, m => m.Contains("删除数据成功"));
            Assert.Null(LoadRow("select * from LZ_Groups where Id = @v", a));
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "code", tag));
        }
    }

    /// <summary>模块（LZ_Resources）与权限操作（数据字典 TELVEDOR_0000 下的条目）</summary>
    public class GrpResourcesTests : GrpScreenTests
    {
        protected override void CleanUp()
        {
            CommonSrv.ExecuteNonQuery("delete from LZ_Resources where Code like @p", new Pair("@p", tag + "%"));
        }

        /// <summary>
        /// operate is a bit mask of permitted operations; state "0" is unaudited and "1" audited.
        /// Save must report exactly one row.
        /// </summary>
        private string AddResource(string suffix, string name, int operate, string state)
        {
            DMNResources res = new DMNResources();
            res.Id = tag + suffix;
            res.Code = tag + suffix;
            res.Name = name;
            res.Operate = operate;
            res.State = state;
            CommonSrv.GetLoginInfo(res, "admin");
            Assert.Equal(1, SRVResources.Save(res));
            return res.Id;
        }

        private FormFindResources OpenList()
        {
            new ResourcesAllCommand().Run();
            FormFindResources list = Document<FormFindResources>(wb);
            Find<UCDataItem>(list, "ucCode").Text = tag;
            list.UpdateData();
            return list;
        }

        /// <summary>
        /// Maps each checkbox on pnlOperate by its caption; a repeated caption keeps the last box.
        /// </summary>
        private static Dictionary<string, CheckBox> OperateBoxes(FormEditResources edit)
        {
            Dictionary<string, CheckBox> boxes = new Dictionary<string, CheckBox>();
            foreach (Control c in Find<Panel>(edit, "pnlOperate").Controls)
                if (c is CheckBox) boxes[c.Text] = (CheckBox)c;
            return boxes;
        }

        [Fact]
        public void ListCommandsShowAllUnauditedAndAuditedModules()
        {
            AddResource("_a", "模块甲", 1, "0");
            AddResource("_b", "模块乙", 1, "1");

            FormFindResources list = OpenList();
            Assert.Equal(new List<string> { tag + "_a", tag + "_b" }, Listed(list, "code", tag));
            // The unaudited and audited list commands are run without an Owner and still change
            // the open list: first only _a (State "0"), then only _b (State "1").
            new ResourcesWshCommand().Run();
            Assert.Equal(new List<string> { tag + "_a" }, Listed(list, "code", tag));
            new ResourcesYshCommand().Run();
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "code", tag));
        }

        [Fact]
        public void ViewCommandShowsAndSavesTheOperationBits()
        {
            // Mask 1 | 4 = 5. The asserts below tie 查看 to bit 1, 删除 to bit 4 and 编辑 to bit 8.
            string a = AddResource("_a", "模块甲", 1 | 4, "0");
            AddResource("_b", "模块乙", 1, "0");
            FormFindResources list = OpenList();
            SelectRow(list, "code", a);
            ResourcesViewCommand view = new ResourcesViewCommand();
            view.Owner = list;
            view.Run();

            FormEditResources edit = Document<FormEditResources>(wb);
            Dictionary<string, CheckBox> boxes = OperateBoxes(edit);
            // 操作复选框来自字典 LZ权限操作
            foreach (DataRow op in ConfigHelper.LoadDictionary("LZ权限操作").Rows)
                Assert.True(boxes.ContainsKey(op["Name"].ToString()));
            Assert.True(boxes["查看"].Checked);
            Assert.True(boxes["删除"].Checked);
            Assert.False(boxes["编辑"].Checked);

            // Checking 编辑 adds bit 8, so the stored mask becomes 5 | 8 = 13, while module _b keeps
            // its value of 1.
            boxes["编辑"].Checked = true;
            Assert.Contains(Save(edit), m => m.Contains("保存数据成功"));
            Assert.Equal(1 | 4 | 8, Convert.ToInt32(LoadRow("select * from LZ_Resources where Id = @v", a)["Operate"]));
            Assert.Equal(1, Convert.ToInt32(LoadRow("select * from LZ_Resources where Id = @v", tag + "_b")["Operate"]));
        }

        [Fact]
        public void NewCommandsTakeTheParentFromTheListOrTheEditWindow()
        {
            string p = AddResource("_p", "上级模块", 1, "0");
            FormFindResources list = OpenList();
            SelectRow(list, "code", p);

            // Created from the list with the selected row as Owner, the new module's parent is
            // that row, so its name fills ucParentName.
            ResourcesNewCommandList fromList = new ResourcesNewCommandList();
            fromList.Owner = list;
            fromList.Run();
            FormEditResources edit = Document<FormEditResources>(wb);
            Assert.Equal("上级模块", Find<UCDataLink>(edit, "ucParentName").Text);
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_c";
            // 名称必填：没有填时不保存
            Assert.Contains(Save(edit), m => m.Contains("名称输入无效"));
            Find<UCDataItem>(edit, "ucName").Text = "子模块";
            Assert.Contains(Save(edit), m => m.Contains("保存数据成功"));
            DataRow child = LoadRow("select * from LZ_Resources where Code = @v", tag + "_c");
            // The saved child points at the selected module's Id.
            Assert.Equal(p, child["Parent_Id"]);

            // With the edit form as Owner, the record it shows (the child just saved) becomes the
            // parent. The same form is reused, which is why edit is asserted again rather than
            // fetched anew.
            ResourcesNewCommandEdit fromEdit = new ResourcesNewCommandEdit();
            fromEdit.Owner = edit;
            fromEdit.Run();
            Assert.Equal("子模块", Find<UCDataLink>(edit, "ucParentName").Text);
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_g";
            Find<UCDataItem>(edit, "ucName").Text = "孙模块";
            Assert.Contains(Save(edit), m => m.Contains("保存数据成功"));
            Assert.Equal(child["Id"], LoadRow("select * from LZ_Resources where Code = @v", tag + "_g")["Parent_Id"]);

            // 主菜单的新增不带上级
            new ResourcesNewCommand().Run();
            // The main-menu command also reuses the open edit form and clears the parent name.
            Assert.Equal("", Find<UCDataLink>(edit, "ucParentName").Text);
        }

        [Fact]
        public void ListDeleteCommandDeletesTheSelectedModule()
        {
            string a = AddResource("_a", "模块甲", 1, "0");
            AddResource("_b", "模块乙", 1, "0");
            FormFindResources list = OpenList();
            SelectRow(list, "code", a);

            // The list delete command removes the row selected in its Owner; RunWithModals
            // dismisses its prompts and returns their texts.
            ResourcesListDelCommand delete = new ResourcesListDelCommand();
            delete.Owner = list;
            List<string> messages = RunWithModals(delete.Run, null);

            Assert.Contains(messages, m => m.Contains("删除成功"));
            Assert.Null(LoadRow("select * from LZ_Resources where Id = @v", a));
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "code", tag));
        }

        [Fact]
        public void RightOperateCommandsListAndShowOnlyTheOperationCodes()
        {
            // The permission-operation command opens a dictionary search form showing only the
            // entries under parent code TELVEDOR_0000; at least 7 are expected.
            new RightOperateMgrCommand().Run();
            FormFindDictionary list = Document<FormFindDictionary>(wb);
            Assert.Equal("权限操作管理", list.Title);
            DataTable rows = (DataTable)list.GridView.DataSource;
            Assert.True(rows.Rows.Count >= 7);
            foreach (DataRow row in rows.Rows)
                Assert.Equal("TELVEDOR_0000", row["Parent_Code"]);

            // 双击打开的是权限操作信息：不能改上级
            SelectRow(list, "code", "TELVEDOR_0002");
            // ViewCommand belongs to the list form; its Owner must still be set before Run so it
            // can read the selected row.
            list.ViewCommand.Owner = list;
            list.ViewCommand.Run();
            FormEditDictionary edit = Document<FormEditDictionary>(wb);
            Assert.Equal("权限操作信息", edit.Title);
            Assert.Equal("添加", Find<UCDataItem>(edit, "ucName").Text);
            // Entry TELVEDOR_0002 (named 添加) opens with its parent link disabled.
            Assert.False(Find<LinkLabel>(Find<UCDataLink>(edit, "ucParentName"), "lnkData").Enabled);

            // 数据字典的列表和查看命令恢复为一般的数据字典
            new DictionaryAllCommand().Run();
            // Running the general dictionary command on the same form puts back a
            // DictionaryViewCommand and lists more rows than the permission view did.
            Assert.IsType<DictionaryViewCommand>(list.ViewCommand);
            Assert.True(((DataTable)list.GridView.DataSource).Rows.Count > rows.Rows.Count);
        }
    }

    /// <summary>数据字典（LZ_Dictionary）与各界面的字典取值</summary>
    public class GrpDictionaryTests : GrpScreenTests
    {
        /// <summary>
        /// Cleans both the LZ_Dictionary table (by Code) and the dictionary table that
        /// LoadDictionary2 reads (by Id), since both are seeded with the prefix.
        /// </summary>
        protected override void CleanUp()
        {
            CommonSrv.ExecuteNonQuery("delete from LZ_Dictionary where Code like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from dictionary where Id like @p", new Pair("@p", tag + "%"));
        }

        /// <summary>
        /// A null parentSuffix makes a top-level category. Children get ParentCode = tag +
        /// parentSuffix and a ParentName of tag + "类别", the name the tests give their category
        /// entry.
        /// </summary>
        private void AddEntry(string suffix, string name, string value, double sort, string parentSuffix, string state)
        {
            DMNDictionary dmn = new DMNDictionary();
            dmn.Id = tag + suffix;
            dmn.Code = tag + suffix;
            dmn.Name = name;
            dmn.Value = value;
            dmn.Sort = sort;
            dmn.State = state;
            if (parentSuffix != null)
            {
                dmn.ParentCode = tag + parentSuffix;
                dmn.ParentName = tag + "类别";
            }
            CommonSrv.GetLoginInfo(dmn, "admin");
            Assert.Equal(1, SRVDictionary.Save(dmn));
        }

        private DataRow Load(string suffix)
        {
            return LoadRow("select * from LZ_Dictionary where Code = @v", tag + suffix);
        }

        /// <summary>
        /// The filter is on the parent code, so a category with no parent is not listed. With
        /// category _0 and children _a and _b, only _a and _b appear.
        /// </summary>
        private FormFindDictionary OpenList()
        {
            new DictionaryAllCommand().Run();
            FormFindDictionary list = Document<FormFindDictionary>(wb);
            Find<UCDataItem>(list, "ucParentCode").Text = tag;
            list.UpdateData();
            return list;
        }

        private FormEditDictionary View(FormFindDictionary list, string suffix)
        {
            SelectRow(list, "code", tag + suffix);
            DictionaryViewCommand view = new DictionaryViewCommand();
            view.Owner = list;
            view.Run();
            return Document<FormEditDictionary>(wb);
        }

        [Fact]
        public void ListCommandsShowAllUnauditedAndAuditedEntries()
        {
            // The category itself is audited; only the children's states differ between the lists.
            AddEntry("_0", tag + "类别", "", 0, null, "1");
            AddEntry("_a", "甲", "A", 1, "_0", "0");
            AddEntry("_b", "乙", "B", 2, "_0", "1");

            FormFindDictionary list = OpenList();
            Assert.Equal(new List<string> { tag + "_a", tag + "_b" }, Listed(list, "code", tag));
            new DictionaryWshCommand().Run();
            Assert.Equal(new List<string> { tag + "_a" }, Listed(list, "code", tag));
            new DictionaryYshCommand().Run();
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "code", tag));
        }

        [Fact]
        public void ViewCommandSavesAnEditAndAuditsTheEntry()
        {
            AddEntry("_0", tag + "类别", "", 0, null, "1");
            AddEntry("_a", "甲", "A", 1, "_0", "0");
            AddEntry("_b", "乙", "B", 2, "_0", "0");

            // Only entry _b is edited; _a keeps its value "A".
            FormEditDictionary edit = View(OpenList(), "_b");
            Assert.Equal("乙", Find<UCDataItem>(edit, "ucName").Text);
            Find<UCDataItem>(edit, "ucValue").Text = "B2";
            Assert.Contains(Save(edit), m => m.Contains("保存数据成功"));
            Assert.Equal("B2", Load("_b")["Value"]);
            Assert.Equal("A", Load("_a")["Value"]);

            List<string> messages = RunWithModals(() => Click(edit, "btnAudit"), null);
            Assert.Contains(messages, m => m.Contains("数据审核成功"));
            Assert.Equal("1", Load("_b")["State"]);
            // The audit button switches to 解审 at once on the same form.
            Assert.Equal("解审", Find<Button>(edit, "btnAudit").Text);
        }

        [Fact]
        public void EditingOnlyTheCodeRenamesTheEntry()
        {
            AddEntry("_0", tag + "类别", "", 0, null, "1");
            AddEntry("_b", "乙", "B", 2, "_0", "0");

            FormEditDictionary edit = View(OpenList(), "_b");
            // Only the code is changed; saving leaves no row under the old code, and the row under
            // the new code keeps the name 乙.
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_c";
            Assert.Contains(Save(edit), m => m.Contains("保存数据成功"));
            Assert.Null(Load("_b"));
            Assert.Equal("乙", Load("_c")["Name"]);
        }

        [Fact]
        public void NewCommandsTakeTheParentFromTheOwnerAndCheckTheSort()
        {
            AddEntry("_0", tag + "类别", "", 0, null, "1");
            FormFindDictionary list = OpenList();
            // The parent-code filter is cleared and the search is done by name instead, so the
            // parentless category itself can be selected.
            Find<UCDataItem>(list, "ucParentCode").Text = "";
            Find<UCDataItem>(list, "ucName").Text = tag + "类别";
            list.UpdateData();
            SelectRow(list, "code", tag + "_0");

            DictionaryNewCommandList fromList = new DictionaryNewCommandList();
            fromList.Owner = list;
            fromList.Run();
            FormEditDictionary edit = Document<FormEditDictionary>(wb);
            Assert.Equal(tag + "_0", Find<UCDataItem>(edit, "ucParentCode").Text);
            Assert.Equal(tag + "类别", Find<UCDataLink>(edit, "ucParentName").Text);
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_a";
            Find<UCDataItem>(edit, "ucName").Text = "甲";
            // "一" is not a number, so the save is refused with the "sort invalid" message and no
            // row is written.
            Find<UCDataItem>(edit, "ucSort").Text = "一";
            // 排序须为数字：不是时不保存
            Assert.Contains(Save(edit), m => m.Contains("排序输入无效"));
            Assert.Null(Load("_a"));
            Find<UCDataItem>(edit, "ucSort").Text = "1";
            Assert.Contains(Save(edit), m => m.Contains("保存数据成功"));
            Assert.Equal(tag + "_0", Load("_a")["Parent_Code"]);
            // A new entry's Id equals its code.
            Assert.Equal(tag + "_a", Load("_a")["Id"]);

            // With the edit form as Owner, the entry it shows (_a) becomes the parent, so the next
            // entry's Parent_Name is 甲 and _a is unchanged.
            DictionaryNewCommandEdit fromEdit = new DictionaryNewCommandEdit();
            fromEdit.Owner = edit;
            fromEdit.Run();
            Assert.Equal(tag + "_a", Find<UCDataItem>(edit, "ucParentCode").Text);
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_b";
            Find<UCDataItem>(edit, "ucName").Text = "乙";
            Find<UCDataItem>(edit, "ucSort").Text = "2";
            Assert.Contains(Save(edit), m => m.Contains("保存数据成功"));
            Assert.Equal("甲", Load("_b")["Parent_Name"]);
            Assert.Equal("甲", Load("_a")["Name"]);

            // 主菜单的新增不带上级
            new DictionaryNewCommand().Run();
            Assert.Equal("", Find<UCDataItem>(edit, "ucParentCode").Text);
        }

        [Fact]
        public void ListDeleteCommandDeletesTheSelectedEntry()
        {
            AddEntry("_0", tag + "类别", "", 0, null, "1");
            AddEntry("_a", "甲", "A", 1, "_0", "0");
            AddEntry("_b", "乙", "B", 2, "_0", "0");
            FormFindDictionary list = OpenList();
            SelectRow(list, "code", tag + "_a");

            DictionaryListDelCommand delete = new DictionaryListDelCommand();
            delete.Owner = list;
            List<string> messages = RunWithModals(delete.Run, null);

            Assert.Contains(messages, m => m.Contains("删除成功"));
            Assert.Null(Load("_a"));
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "code", tag));
        }

        [Fact]
        public void LookUpsReturnTheSavedEntriesOfATypeInSortOrder()
        {
            AddEntry("_0", tag + "类别", "", 0, null, "1");
            AddEntry("_a", "甲", "A", 2, "_0", "1");
            AddEntry("_b", "乙", "B", 1, "_0", "1");
            // Two rows go into the dictionary table that LoadDictionary2 reads, with the type in
            // oftype and the sort order reversed relative to insertion.
            CommonSrv.ExecuteNonQuery("insert into dictionary (Id, oftype, name, val, sort) values (@id1, @t, '旧甲', '1', 2), (@id2, @t, '旧乙', '2', 1)",
                new Pair("@id1", tag + "_1"), new Pair("@id2", tag + "_2"), new Pair("@t", tag + "旧类别"));

            // 第二次取自缓存，结果相同
            for (int i = 0; i < 2; i++)
            {
                // Entries are looked up by the category's name and returned in sort order. _b has
                // sort 1 and _a sort 2, so 乙/B comes before 甲/A.
                DataTable t = ConfigHelper.LoadDictionary(tag + "类别");
                Assert.Equal(2, t.Rows.Count);
                Assert.Equal(new[] { "乙", "B" }, new[] { t.Rows[0]["Name"].ToString(), t.Rows[0]["val"].ToString() });
                Assert.Equal(new[] { "甲", "A" }, new[] { t.Rows[1]["Name"].ToString(), t.Rows[1]["val"].ToString() });

                // The table is ordered by sort as well: 旧乙 (sort 1) comes first, and the second
                // row is 旧甲 with val "1".
                DataTable old = ConfigHelper.LoadDictionary2(tag + "旧类别");
                Assert.Equal(2, old.Rows.Count);
                Assert.Equal("旧乙", old.Rows[0]["name"]);
                Assert.Equal("1", old.Rows[1]["val"]);
            }
            // An unknown category yields an empty table, not null.
            Assert.Equal(0, ConfigHelper.LoadDictionary(tag + "无此类别").Rows.Count);
        }
    }
}
