/*
 * Exercises the workflow service and its windows against the database. The constructor seeds two
 * users, a role, and a template message with three nodes, all prefixed by tag, then loads the
 * add-in and shows the workbench. Tests create items from the template with NewItem and move them
 * through SRVWorkflow calls built by Step or through edit-window buttons. They then check the list
 * windows, the history rows and the messages row. Login switches the current user between A and B
 * before windows are opened. Dispose closes the workbench and deletes seeded and generated rows by
 * prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AldaRia.Dal;
using AldaRia.Forms;
using Base;
using BL.FlowChart;
using BL_ZBTB_BJ.Forms.Controls;
using ICSharpCode.Core;
using JALNENIA.Forms;
using JALNENIA.SRV;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>
    /// 工作流：发起人 A（系统管理员角色）与审核人 B（测试角色，处理审核、审定结点）按测试模板
    /// “起草 → 审核 → 审定”（各结点为角色编辑窗口）处理流程，经主窗口的命令和窗口操作。
    /// 测试数据以唯一前缀开头，结束时删除。
    /// </summary>
    public class WorkflowTests : IDisposable
    {
        /// <summary>
        /// The form class name stored as every node's formname; the tests expect each node to open
        /// as FormEditRoles.
        /// </summary>
        private const string FORM = "JALNENIA.Forms.FormEditRoles";
        /// <summary>
        /// The prefix is "wf" plus ten GUID hex digits. The users (tag + "a", tag + "b"), the role
        /// (tag + "R"), the template (tag + "T") and every item start with it.
        /// </summary>
        private readonly string tag = "wf" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly string userA;
        private readonly string userB;
        private readonly string template;
        private readonly Workbench wb;

        public WorkflowTests()
        {
            userA = tag + "a";
            userB = tag + "b";
            template = tag + "T";
            string role = tag + "R";
            AddUser(userA, "发起人" + tag);
            AddUser(userB, "审核人" + tag);
            Exec("insert into lz_roles (id, code, name, state) values (@id, @id, @id, '1')", new Pair("@id", role));
            // The role gets operate bit 1 on every resource coded under 我的文件夹, plus 权限管理_角色管理,
            // which is the template's wftype.
            Exec("insert into lz_role_res (role_id, res_id, res_operate) select @role, id, 1 from lz_resources " +
                "where code like '我的文件夹%' or code = '权限管理_角色管理'", new Pair("@role", role));
            // A is linked to ROLE_ADMIN and B to the test role.
            Exec("insert into lz_user_role (role_id, user_id) values ('ROLE_ADMIN', @u)", new Pair("@u", userA));
            Exec("insert into lz_user_role (role_id, user_id) values (@role, @u)", new Pair("@role", role), new Pair("@u", userB));
            // refresh_user_vres runs after both users' role rows are inserted, so it sees them.
            CommonSrv.ExecuteQuery("select refresh_user_vres(@u)", new Pair("@u", userA));
            CommonSrv.ExecuteQuery("select refresh_user_vres(@u)", new Pair("@u", userB));

            // The template row has istemplate 1 and starts at CreateUser; SRVWorkflow.Create
            // builds items from it.
            Exec("insert into messages (id, name, initnode, istemplate, wftype, currentnode, status) " +
                "values (@id, @name, 'CreateUser', 1, '权限管理_角色管理', 'CreateUser', 0)",
                new Pair("@id", template), new Pair("@name", tag + "审批"));
            // Sort orders the nodes 起草 → 审核 → 审定. Only the first has no role; the other two belong
            // to the test role, so B handles them.
            AddNode("CreateUser", "起草", 1, null);
            AddNode("Audit", "审核", 2, role);
            AddNode("Approve", "审定", 3, role);

            LoadAddIn();
            wb = ShowWorkbench();
        }

        public void Dispose()
        {
            CloseWorkbench(wb);
            Pair p = new Pair("@p", tag + "%");
            // History and nodes are deleted before messages. The other tables are keyed by ids
            // starting with tag, including the role row that the information test creates with an
            // item's id.
            Exec("delete from workflowhistory where messageid like @p", p);
            Exec("delete from nodes where messageid like @p", p);
            Exec("delete from messages where id like @p", p);
            foreach (string table in new string[] { "zbgg", "zbgg_bd", "bj", "fbfa", "bdzf", "lz_roles" })
                Exec("delete from " + table + " where id like @p", p);
            // Links are matched on either column, which covers both B's role link and A's
            // ROLE_ADMIN link.
            Exec("delete from lz_user_role where user_id like @p or role_id like @p", p);
            Exec("delete from lz_role_res where role_id like @p", p);
            Exec("delete from lz_user_vres where user_id like @p", p);
            Exec("delete from lz_log where loginid like @p", p);
            Exec("delete from lz_users where id like @p", p);
        }

        #region 工具

        private void AddUser(string id, string cname)
        {
            Exec("insert into lz_users (id, code, name, cname, password, disabled, needcalres, state) " +
                "values (@id, @id, @name, @name, '', '否', '1', '1')", new Pair("@id", id), new Pair("@name", cname));
        }

        private void AddNode(string code, string name, int sort, string role)
        {
            Exec("insert into nodes (messageid, code, name, sort, formname, roleid) values (@m, @c, @n, @s, @f, @r)",
                new Pair("@m", template), new Pair("@c", code), new Pair("@n", name), new Pair("@s", sort),
                new Pair("@f", FORM), new Pair("@r", (object)role ?? DBNull.Value));
        }

        /// <summary>以 A 按测试模板新建一个流程</summary>
        private string NewItem(string suffix)
        {
            WorkFlowData data = new WorkFlowData();
            data.TemplateId = template;
            // MessageId is tag + suffix, e.g. tag + "_1", so Dispose finds it; Create must return
            // 1.
            data.MessageId = tag + suffix;
            data.UserId = userA;
            Assert.Equal(1, SRVWorkflow.Create(data));
            return data.MessageId;
        }

        private static WorkFlowData Step(string messageId, string nodeCode, string userId)
        {
            WorkFlowData data = new WorkFlowData();
            data.MessageId = messageId;
            data.NodeCode = nodeCode;
            data.UserId = userId;
            // The note is the node code plus '意见', e.g. "CreateUser意见", which the note test reads
            // back.
            data.Note = nodeCode + "意见";
            return data;
        }

        private static DataRow Message(string id)
        {
            // Rows[0] throws when the message does not exist.
            return CommonSrv.ExecuteQuery("select * from messages where id = @id", new Pair("@id", id)).Rows[0];
        }

        private static List<string> HistoryNodes(string id)
        {
            List<string> names = new List<string>();
            // Returns only handled steps, oldest first, including suffixed names such as '审核（退回）'.
            DataTable t = CommonSrv.ExecuteQuery(
                "select nodename from workflowhistory where messageid = @id and handledtime is not null order by handledtime",
                new Pair("@id", id));
            foreach (DataRow row in t.Rows) names.Add(row["nodename"].ToString());
            return names;
        }

        /// <summary>运行列表命令，返回列表窗口</summary>
        private FormFindWorkflow OpenList(ICommand command)
        {
            // The owner is set to the workbench before Run, and the list is then looked up as a
            // workbench document.
            command.Owner = wb;
            command.Run();
            return Document<FormFindWorkflow>(wb);
        }

        /// <summary>列表中某流程的行，没有时为 null</summary>
        private static DataRow ListedRow(FormFindBase list, string id)
        {
            // Scans the bound DataTable rather than the grid rows, comparing the id column as
            // text.
            foreach (DataRow row in ((DataTable)list.GridView.DataSource).Rows)
                if (row["id"].ToString() == id) return row;
            return null;
        }

        /// <summary>从列表打开选中的流程，返回打开的编辑窗口</summary>
        private FormEditRoles Open(FormFindBase list, string id)
        {
            SelectRow(list, "id", id);
            // ViewCommand opens the selected row with the list as Owner; the node's edit window is
            // then found as a FormEditRoles document.
            list.ViewCommand.Owner = list;
            list.ViewCommand.Run();
            return Document<FormEditRoles>(wb);
        }

        /// <summary>运行 action；其间弹出的模态窗口交给 onModal，消息框记下文字后关闭</summary>
        private static List<string> RunWithModals(Action action, Action<Form> onModal)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            // The timer interval argument here is 200. Any form whose type name contains
            // "MessageBox" is closed with OK. Other new modals go straight to onModal inside the
            // tick, or are left alone when onModal is null.
            RunWithTimer(action, 200, delegate
            {
                foreach (Form form in OpenForms())
                {
                    if (!IsNewModal(form, seen)) continue;
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        // 消息框的正文不在子控件中，取其字符串字段
                        StringBuilder sb = new StringBuilder();
                        // Every private string field is appended followed by a space, so the
                        // recorded text holds all such values and not just the message; callers
                        // match with Contains.
                        foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                            if (field.FieldType == typeof(string)) sb.Append(field.GetValue(form)).Append(' ');
                        texts.Add(sb.ToString());
                        form.DialogResult = DialogResult.OK;
                    }
                    else if (onModal != null)
                    {
                        onModal(form);
                    }
                }
            });
            return texts;
        }

        private static void Click(Control parent, string buttonName)
        {
            Button button = Find<Button>(parent, buttonName);
            // Fails with the button's name when it is hidden or disabled, instead of clicking it
            // anyway.
            Assert.True(button.Visible && button.Enabled, buttonName);
            button.PerformClick();
        }

        #endregion

        #region 列表、查询、历史、项目信息

        [Fact]
        public void DraftListShowsANewItemUntilItIsSent()
        {
            Login(userA);
            string id = NewItem("_1");
            // A new item stays in A's draft list until its first commit.
            Assert.NotNull(ListedRow(OpenList(new WFDraftCommand()), id));

            // Commit of the first node by its creator returns 1 and takes the item out of the
            // drafts.
            Assert.Equal(1, SRVWorkflow.Commit(Step(id, "CreateUser", userA)));
            FormFindWorkflow list = OpenList(new WFDraftCommand());
            Assert.Equal("草稿", list.Title);
            Assert.Null(ListedRow(list, id));
        }

        [Fact]
        public void ToBeHandledListShowsTheItemToTheNodesRoleAndMarksATempSave()
        {
            Login(userA);
            string id = NewItem("_1");
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));
            // After A commits, A's to-be-handled list does not show the item; B, whose role owns
            // 审核, sees it as unread.
            Assert.Null(ListedRow(OpenList(new WFReceiveToBeHandleCommand()), id));

            Login(userB);
            DataRow row = ListedRow(OpenList(new WFReceiveToBeHandleCommand()), id);
            Assert.Equal("审核", row["nodename"]);
            Assert.Equal("未阅读", row["finishStatus"]);

            // A Save by B marks the row '处理中' instead.
            Assert.Equal(1, SRVWorkflow.Save(Step(id, "Audit", userB)));
            Assert.Equal("处理中", ListedRow(OpenList(new WFReceiveToBeHandleCommand()), id)["finishStatus"]);
        }

        [Fact]
        public void SentListShowsTheSendersItemsUntilTheyFinish()
        {
            Login(userA);
            string id = NewItem("_1");
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));
            Assert.Equal("处理中", ListedRow(OpenList(new WFSendNotFinishCommand()), id)["messagestatus1"]);

            SRVWorkflow.Commit(Step(id, "Audit", userB));
            // Commit at the last node returns 2, where earlier commits return 1; after that the
            // item leaves the sent-not-finished list.
            Assert.Equal(2, SRVWorkflow.Commit(Step(id, "Approve", userB)));
            Assert.Null(ListedRow(OpenList(new WFSendNotFinishCommand()), id));
        }

        [Fact]
        public void HandledListShowsItemsTheUserCommitted()
        {
            Login(userA);
            string id = NewItem("_1");
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));
            Login(userB);
            // B has handled nothing yet. After B commits 审核, the item is listed with the node it
            // moved on to.
            Assert.Null(ListedRow(OpenList(new WFHandledCommand()), id));

            SRVWorkflow.Commit(Step(id, "Audit", userB));
            DataRow row = ListedRow(OpenList(new WFHandledCommand()), id);
            Assert.Equal("审定", row["nodename"]);
            Assert.Equal("处理中", row["messagestatus1"]);
        }

        [Fact]
        public void FullSearchFindsTheItemByKeyAndListsNodeNames()
        {
            Login(userA);
            string id = NewItem("_1");
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));

            WorkflowFindCommand command = new WorkflowFindCommand();
            command.Owner = wb;
            command.Run();
            FormFindWorkflowExpert search = Document<FormFindWorkflowExpert>(wb);
            // The current-node filter offers the template's node names as a List<string>.
            Assert.Contains("审核", (List<string>)Find<ComboBox>(search, "ucCurrentNode").DataSource);
            Find<UCDataItem>(search, "ucKey").Text = id;
            // UpdateData runs the search with the key set to the item id.
            search.UpdateData();

            DataRow row = ListedRow(search, id);
            Assert.Equal("审核", row["currentnode"]);
            Assert.Equal("处理中", row["messagestatus1"]);
        }

        [Fact]
        public void WorkHistoryListsTheCommittedSteps()
        {
            Login(userA);
            string id = NewItem("_1");
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));

            WorkflowHistoryAllCommand command = new WorkflowHistoryAllCommand();
            command.Owner = wb;
            command.Run();
            FormFindWorkflowHistory history = Document<FormFindWorkflowHistory>(wb);
            DataView view = ((DataTable)history.GridView.DataSource).DefaultView;
            // The all-history window lists every item, so its view is filtered down to this one.
            view.RowFilter = "MessageId = '" + id + "'";
            Assert.Equal(1, view.Count);
            Assert.Equal("起草", view[0]["NodeName"]);
            Assert.Equal(userA, view[0]["HandledBy"]);
        }

        [Fact]
        public void EditWindowMenuShowsTheItemsHistoryWithNextAndCurrentNodes()
        {
            Login(userA);
            string id = NewItem("_1");
            // The Save before Commit adds no extra row: the history window below shows only 起草.
            SRVWorkflow.Save(Step(id, "CreateUser", userA));
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));
            Login(userB);
            FormEditRoles edit = Open(OpenList(new WFReceiveToBeHandleCommand()), id);
            Assert.Equal(SRVWorkflow.FORM_MENU_PATH, edit.ContentMenuPath);

            edit.ContextMenuStrip.Items["HistoryMsg"].PerformClick();
            // Pumps queued messages a few times so the history document opened by the menu command
            // can be found.
            for (int i = 0; i < 5; i++) Application.DoEvents();

            FormFindWorkflowHistory history = Document<FormFindWorkflowHistory>(wb);
            DataView view = ((DataTable)history.GridView.DataSource).DefaultView;
            Assert.Equal(1, view.Count);
            Assert.Equal(id, view[0]["MessageId"]);
            Assert.Equal("起草", view[0]["NodeName"]);
            DataTable next = (DataTable)Find<DataGridView>(history, "dgNext").DataSource;
            DataTable current = (DataTable)Find<DataGridView>(history, "dgCurrent").DataSource;
            // dgNext shows the node after the current one; dgCurrent shows the current node with
            // its handler's CName.
            Assert.Equal("审定", next.Rows[0]["Name"]);
            Assert.Equal("审核", current.Rows[0]["Name"]);
            Assert.Equal("审核人" + tag, current.Rows[0]["HandlerBy"]);

            // 查看历史后仍可在编辑窗口中提交
            edit.Activate();
            Assert.Contains(RunWithModals(delegate { Click(edit, "btnCommit"); }, null), t => t.Contains("提交成功"));
            Assert.Equal("Approve", Message(id)["currentnode"]);
        }

        [Fact]
        public void InformationWindowShowsTheProjectAndItsProcessingRecord()
        {
            Login(userA);
            string id = NewItem("_1");
            // A role row with the item's id makes the zbgg tab's FormEditRoles load '信息角色'.
            Exec("insert into lz_roles (id, code, name, state) values (@id, @id, '信息角色', '0')", new Pair("@id", id));
            // zbgg links to the item by messageid, and its bjbh links the bj and fbfa rows. bdzf
            // adds the void reason shown in lblGGZFMessage.
            Exec("insert into zbgg (id, messageid, fbfs, bjbh) values (@id, @m, '公开招标', @bj)",
                new Pair("@id", tag + "gg"), new Pair("@m", id), new Pair("@bj", tag + "bjbh"));
            Exec("insert into bj (id, bjbh) values (@id, @bj)", new Pair("@id", tag + "bj"), new Pair("@bj", tag + "bjbh"));
            Exec("insert into fbfa (id, bjbh) values (@id, @bj)", new Pair("@id", tag + "fa"), new Pair("@bj", tag + "bjbh"));
            Exec("insert into bdzf (id, messageid, zfyy, operater, createdate) values (@id, @m, '测试作废', '管理员', localtimestamp)",
                new Pair("@id", tag + "zf"), new Pair("@m", id));
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));

            new WorkflowInfo(id).Run();
            Application.DoEvents();
            FormWorkFlowInfo info = Document<FormWorkFlowInfo>(wb);
            Assert.Equal(tag + "bjbh", Find<UCEditBJ>(info, "ucEditBJ1").ucBjbh.Text);
            Assert.Equal(tag + "bjbh", Find<BL.Forms.Controls.UCEditFBFA>(info, "ucEditFBFA1").ucBjbh.Text);
            Assert.Contains("测试作废", Find<Label>(info, "lblGGZFMessage").Text);
            FormEditRoles notice = (FormEditRoles)Find<TabPage>(info, "zbgg").Controls[0];
            Assert.Equal("信息角色", Find<UCDataItem>(notice, "ucName").Text);
            Assert.True(Find<UCDataItem>(notice, "ucName").ReadOnly);

            FormFlowChart chart = null;
            // The history button opens FormFlowChart as a modal; the handler keeps a reference to
            // it and closes it.
            RunWithModals(delegate { Find<Button>(info, "btnHistroy").PerformClick(); },
                delegate (Form modal) { chart = modal as FormFlowChart; modal.Close(); });
            Assert.NotNull(chart);
            // The chart title is '流程：' plus the template name. The picture height checked next
            // works out to 16*2 + 66*2 + 30 = 32 + 132 + 30 = 194.
            Assert.Equal("流程：" + tag + "审批", Find<Label>(chart, "lblTitle").Text);
            // 一步“起草”加当前结点“审核”两格
            Assert.Equal(16 * 2 + 66 * 2 + 30, Find<PictureBox>(chart, "picChart").Height);
        }

        [Fact]
        public void InformationWindowOfACompetitiveLotShowsThatMethodsStageTabs()
        {
            Login(userA);
            string first = NewItem("_1");
            string lot = NewItem("_2");
            // The lot is the second item. Its zbgg_bd row uses the lot's id and points at the
            // first item's announcement, whose fbfs is 竞争性发包.
            Exec("insert into zbgg (id, messageid, fbfs, bjbh) values (@id, @m, '竞争性发包', @bj)",
                new Pair("@id", tag + "gg"), new Pair("@m", first), new Pair("@bj", tag + "bjbh"));
            Exec("insert into zbgg_bd (id, ggbh) values (@id, @gg)", new Pair("@id", lot), new Pair("@gg", tag + "gg"));

            new WorkflowInfo(lot).Run();
            Application.DoEvents();
            TabControl tabs = Find<TabControl>(Document<FormWorkFlowInfo>(wb), "tbInfo");
            // For this method, tab jzxfbzbwjxz is present and zgsc is absent.
            Assert.True(tabs.TabPages.ContainsKey("jzxfbzbwjxz"));
            Assert.False(tabs.TabPages.ContainsKey("zgsc"));
        }

        #endregion

        #region 编辑窗口中的处理

        [Fact]
        public void OpeningADraftShowsTheNodesEditWindowWhoseCommitSavesTheRecordAndMovesOn()
        {
            Login(userA);
            string id = NewItem("_1");
            FormEditRoles edit = Open(OpenList(new WFDraftCommand()), id);
            // A draft opens in GetMode with btnGetBack hidden.
            Assert.Equal(AppWorkMode.GetMode, edit.WorkMode);
            Assert.False(Find<Button>(edit, "btnGetBack").Visible);
            Find<UCDataItem>(edit, "ucCode").Text = tag + "c";
            Find<UCDataItem>(edit, "ucName").Text = tag + "角色";

            // Commit saves the role fields, renames the message after ucName, and moves the item
            // to Audit with one handled history row.
            List<string> texts = RunWithModals(delegate { Click(edit, "btnCommit"); }, null);

            Assert.Contains(texts, t => t.Contains("提交成功"));
            DataRow message = Message(id);
            Assert.Equal("Audit", message["currentnode"]);
            Assert.Equal(tag + "角色", message["name"]);
            // The role row is stored under the message id.
            Assert.Equal(tag + "c", CommonSrv.ExecuteScalarStr("lz_roles", "code", "id", id));
            Assert.Equal(new List<string> { "起草" }, HistoryNodes(id));
        }

        [Fact]
        public void TheAuditorTempSavesSendsBackAndRetrievesFromTheEditWindow()
        {
            Login(userA);
            string id = NewItem("_1");
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));

            Login(userB);
            FormEditRoles edit = Open(OpenList(new WFReceiveToBeHandleCommand()), id);
            // B temp-saves the item, then sends it back to CreateUser.
            Assert.Contains(RunWithModals(delegate { Click(edit, "btnTempSave"); }, null), t => t.Contains("临时保存成功"));
            Assert.Contains(RunWithModals(delegate { Click(edit, "btnRollback"); }, null), t => t.Contains("退回成功"));
            Assert.Equal("CreateUser", Message(id)["currentnode"]);

            // From B's handled list the item opens with btnCommit hidden, and GetBack returns it
            // to Audit.
            FormEditRoles recent = Open(OpenList(new WFHandledCommand()), id);
            Assert.False(Find<Button>(recent, "btnCommit").Visible);
            Assert.Contains(RunWithModals(delegate { Click(recent, "btnGetBack"); }, null), t => t.Contains("取回成功"));
            Assert.Equal("Audit", Message(id)["currentnode"]);
            // Each history name carries the action as a suffix on the node name.
            Assert.Equal(new List<string> { "起草", "审核（退回）", "审核（取回）" }, HistoryNodes(id));
        }

        [Fact]
        public void TestCommandsTempSaveAndCommitTheFixedItemOfTheSeededTemplate()
        {
            // These commands work on the fixed item "aaa", so its rows are removed before the test
            // and again in finally.
            Pair aaa = new Pair("@id", "aaa");
            Exec("delete from workflowhistory where messageid = @id", aaa);
            Exec("delete from nodes where messageid = @id", aaa);
            Exec("delete from messages where id = @id", aaa);
            try
            {
                new TempSaveCommand().Run();
                // TempSaveCommand leaves status 0 and no handled history.
                Assert.Equal(0, Convert.ToInt32(Message("aaa")["status"]));
                Assert.Empty(HistoryNodes("aaa"));

                new CommitCommand().Run();
                new RollbackCommand().Run();
                // After CommitCommand and RollbackCommand the item stands at Audit, with only 起草
                // in its history.
                Assert.Equal("Audit", Message("aaa")["currentnode"]);
                Assert.Equal(new List<string> { "起草" }, HistoryNodes("aaa"));
            }
            finally
            {
                Exec("delete from workflowhistory where messageid = @id", aaa);
                Exec("delete from nodes where messageid = @id", aaa);
                Exec("delete from messages where id = @id", aaa);
            }
        }

        #endregion

        #region 规则

        [Fact]
        public void OnlyTheNodesHandlersMayCommitAndTheLastNodeEndsTheFlow()
        {
            // There is no Login here; each service call carries its user id through Step.
            string id = NewItem("_1");
            // B is not a handler of CreateUser, so B's Commit returns 402 while A's returns 1.
            // Likewise, A at Audit gets 402 and AllowCommit is false.
            Assert.Equal(402, SRVWorkflow.Commit(Step(id, "CreateUser", userB)));
            Assert.Equal(1, SRVWorkflow.Commit(Step(id, "CreateUser", userA)));
            Assert.Equal(402, SRVWorkflow.Commit(Step(id, "Audit", userA)));
            Assert.False(SRVWorkflow.AllowCommit(id, "Audit", userA));
            Assert.Equal(1, SRVWorkflow.Commit(Step(id, "Audit", userB)));
            // After Audit the current node has the end-node type. Committing it returns 2 and sets
            // status 2, and a further commit returns 403.
            Assert.Equal(WorkFlowNode.END_NODE_TYPE, SRVWorkflow.Load(id, "", userB).Current.Type);
            Assert.Equal(2, SRVWorkflow.Commit(Step(id, "Approve", userB)));

            Assert.Equal(2, Convert.ToInt32(Message(id)["status"]));
            Assert.Equal(403, SRVWorkflow.Commit(Step(id, "Approve", userB)));
            // For CURRENT_HANDLED_NODE, CreateForm yields WorkFlowNodeData. With the last argument
            // true it builds the node's form, which the using block disposes.
            Assert.IsType<WorkFlowNodeData>(SRVWorkflow.CreateForm(id, SRVWorkflow.CURRENT_HANDLED_NODE, userB, false));
            using (Form form = (Form)SRVWorkflow.CreateForm(id, "CreateUser", userB, true))
                Assert.IsType<FormEditRoles>(form);
        }

        [Fact]
        public void SendBackGoesOnlyToAnEarlierNodeAndOnlyTheLastHandlerRetrieves()
        {
            string id = NewItem("_1");
            // Rollback from the first node returns 405.
            Assert.Equal(405, SRVWorkflow.Rollback(Step(id, "CreateUser", userA)));
            SRVWorkflow.Commit(Step(id, "CreateUser", userA));

            // Right after A commits, only A may get the item back from Audit. B's Retake returns
            // 406, although B may still roll back.
            Assert.True(SRVWorkflow.AllowGetBack(id, "Audit", userA));
            Assert.False(SRVWorkflow.AllowGetBack(id, "Audit", userB));
            Assert.Equal(406, SRVWorkflow.Retake(Step(id, "Audit", userB)));
            Assert.True(SRVWorkflow.AllowRollback(id, "Audit", userB));

            // A's Retake returns 1 and puts the item back at CreateUser, where get-back is no
            // longer allowed.
            Assert.Equal(1, SRVWorkflow.Retake(Step(id, "Audit", userA)));
            Assert.Equal("CreateUser", Message(id)["currentnode"]);
            Assert.False(SRVWorkflow.AllowGetBack(id, "CreateUser", userA));
            // 取回后上一处理结点在后面，不能再退回
            Assert.False(SRVWorkflow.AllowRollback(id, "CreateUser", userA));
            Assert.Equal(405, SRVWorkflow.Rollback(Step(id, "CreateUser", userA)));
        }

        [Fact]
        public void NewItemsComeOnlyFromTemplatesAndTempSavesKeepTheNote()
        {
            string id = NewItem("_1");
            WorkFlowData copy = new WorkFlowData();
            copy.TemplateId = id;
            copy.UserId = userA;
            // Using a non-template message as TemplateId makes Create return 401.
            Assert.Equal(401, SRVWorkflow.Create(copy));

            SRVWorkflow.Save(Step(id, "CreateUser", userA));
            WorkFlowNodeData node = SRVWorkflow.Load(id, "", userA);
            // After A's temp save, A's view shows current status 2 with the note kept, while B's
            // view of the same node shows 0. The current-nodes table reports 草稿 with the note in
            // Comment.
            Assert.Equal(2, node.Current.Status);
            Assert.Equal("CreateUser意见", node.Comment);
            Assert.Equal(0, SRVWorkflow.Load(id, "", userB).Current.Status);
            DataTable current = SRVWorkflow.GetCurrentNodes(Step(id, "", userA));
            Assert.Equal("草稿", current.Rows[0]["State"]);
            Assert.Contains("CreateUser意见", current.Rows[0]["Comment"].ToString());
        }

        #endregion
    }
}
