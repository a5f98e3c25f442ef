/*
 * Exercises short messages stored in bllmessages: sending through the send dialog and recipient
 * picker, listing the inbox by read state, reading, replying, deleting, searching and the refusal
 * cases. Each test instance seeds two users who share one role and one department under a fresh
 * tag, and the role receives every resource whose code starts with 我的文件夹. Tests either put rows in
 * directly through Send before logging in, or log in with LoginAs, which rebuilds the workbench
 * and runs the commands there. WithModals answers message boxes and hands other modal dialogs to a
 * callback. Dispose removes the messages, links, users, department and role.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    /// <summary>
    /// 短消息（BLLMessages）：两个测试用户（甲、乙）同属一个只有“我的文件夹”模块的角色和一个部门，
    /// 以其中一人登录，经主窗口运行短消息命令；用户、角色、部门和消息在结束时删除。
    /// </summary>
    public class MsgTests : IDisposable
    {
        /// <summary>
        /// "msgt" plus 8 hex digits; it serves directly as the role id and the department id, and
        /// as the stem of both user ids and display names.
        /// </summary>
        private readonly string tag = "msgt" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string userA, userB, nameA, nameB, dept;
        private Workbench wb;

        public MsgTests()
        {
            userA = tag + "a";
            userB = tag + "b";
            nameA = "甲" + tag;
            nameB = "乙" + tag;
            dept = "部门" + tag;
            Exec("insert into lz_roles (id, code, name, state) values (@r, @r, @r, '1')", new Pair("@r", tag));
            // Copies every resource whose code begins with 我的文件夹 into the role, each with its own
            // operate value, so the role holds that module's resources and no others.
            Exec("insert into lz_role_res (role_id, res_id, res_operate) select @r, id, operate from lz_resources where code like '我的文件夹%'",
                new Pair("@r", tag));
            Exec("insert into lz_groups (id, code, name, state) values (@g, @c, @n, '1')",
                new Pair("@g", tag), new Pair("@c", "d" + tag), new Pair("@n", dept));
            foreach (string[] user in new string[][] { new string[] { userA, nameA }, new string[] { userB, nameB } })
            {
                Exec("insert into lz_users (id, code, name, cname, company, disabled, state) values (@u, @u, @n, @n, '测试单位', '否', '1')",
                    new Pair("@u", user[0]), new Pair("@n", user[1]));
                Exec("insert into lz_user_role (role_id, user_id) values (@r, @u)", new Pair("@r", tag), new Pair("@u", user[0]));
                Exec("insert into lz_user_group (user_id, group_id) values (@u, @g)", new Pair("@u", user[0]), new Pair("@g", tag));
            }
            // Add-ins are loaded after seeding; no workbench is shown until a test calls LoginAs.
            LoadAddIn();
        }

        public void Dispose()
        {
            CloseWorkbench();
            // Messages are deleted by sender or receiver, so replies sent during the tests are
            // removed too; the department and the role go last, after every row that refers to
            // them.
            Pair a = new Pair("@a", userA), b = new Pair("@b", userB);
            Exec("delete from bllmessages where sender in (@a, @b) or receiver in (@a, @b)", a, b);
            Exec("delete from lz_user_vres where user_id in (@a, @b)", a, b);
            Exec("delete from lz_user_group where user_id in (@a, @b)", a, b);
            Exec("delete from lz_user_role where user_id in (@a, @b)", a, b);
            Exec("delete from lz_users where id in (@a, @b)", a, b);
            Exec("delete from lz_log where loginid in (@a, @b)", a, b);
            Exec("delete from lz_groups where id = @t", new Pair("@t", tag));
            Exec("delete from lz_role_res where role_id = @t", new Pair("@t", tag));
            Exec("delete from lz_roles where id = @t", new Pair("@t", tag));
        }

        #region 工具

        /// <summary>以 userId 登录并打开主窗口</summary>
        private void LoginAs(string userId)
        {
            // Closing first means a second LoginAs in the same test does not leave the earlier
            // workbench open.
            CloseWorkbench();
            Login(userId);
            wb = ShowWorkbench();
        }

        private void CloseWorkbench()
        {
            // Returns early when nothing is open, so Dispose also works for tests that never
            // logged in.
            if (wb == null) return;
            TestSupport.CloseWorkbench(wb);
            wb = null;
        }

        /// <summary>经 SRVBLLMessages.SendMsg 发一条消息，返回其 Id</summary>
        private string Send(string from, string to, string content)
        {
            // SendMsg must report exactly one row; the id is then looked up by sender, receiver
            // and content, so each test keeps its contents unique per pair.
            Assert.Equal(1, SRVBLLMessages.SendMsg(from, to, content));
            return CommonSrv.ExecuteQuery("select id from bllmessages where sender = @s and receiver = @r and content = @c",
                new Pair("@s", from), new Pair("@r", to), new Pair("@c", content)).Rows[0][0].ToString();
        }

        private DataTable Messages(string receiver)
        {
            // Ordered by content so rows come back in a fixed order, which the status check in
            // ViewCommandShowsTheSelectedMessageAndMarksItRead indexes by position.
            return CommonSrv.ExecuteQuery("select * from bllmessages where receiver = @r order by content", new Pair("@r", receiver));
        }

        /// <summary>收件列表中各行的内容</summary>
        private static List<string> Listed(FormFindBase list)
        {
            List<string> contents = new List<string>();
            // Reads the grid's bound DataTable rather than its visible rows, and sorts the
            // contents so asserts don't depend on the grid's own order.
            DataTable t = (DataTable)list.GridView.DataSource;
            foreach (DataRow row in t.Rows) contents.Add(row["content"].ToString());
            contents.Sort();
            return contents;
        }

        /// <summary>
        /// 运行 action，其间弹出的模态窗口：消息框记下文字后按“是/确定”关闭，其他窗口交给 onModal
        /// （onModal 里再弹出的窗口同样处理）。返回消息框的文字。
        /// </summary>
        private static List<string> WithModals(Action action, Action<Form> onModal)
        {
            List<string> texts = new List<string>();
            List<Form> handled = new List<Form>();
            // Holds the first exception thrown by onModal, because onModal runs through
            // BeginInvoke, where a throw would not reach this caller.
            Exception failure = null;
            RunWithTimer(action, 150, delegate
            {
                foreach (Form form in OpenForms())
                {
                    if (!IsNewModal(form, handled)) continue;
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        texts.Add(AnswerMessageBox(form));
                    }
                    else if (onModal != null)
                    {
                        // 在计时器事件之外处理，其中再弹出的模态窗口才能由计时器处理
                        Form modal = form;
                        modal.BeginInvoke((MethodInvoker)delegate
                        {
                            try { onModal(modal); }
                            catch (Exception ex) { failure = failure ?? ex; modal.Close(); }
                        });
                    }
                }
            });
            if (failure != null) throw failure;
            return texts;
        }

        /// <summary>在接收人选择窗口按部门查询，勾选 names 中的人后确定</summary>
        private void PickRecipients(FormSelect select, params string[] names)
        {
            ComboBox cboDept = Find<ComboBox>(select, "cboDept");
            // Picks the department by its display text; if several items match, the last one wins.
            for (int i = 0; i < cboDept.Items.Count; i++)
                if (cboDept.GetItemText(cboDept.Items[i]) == dept) cboDept.SelectedIndex = i;
            // The query fills dgResult with the department's users, and the rows whose cname is in
            // names get their check box set.
            Find<Button>(select, "btnSelect").PerformClick();
            DataGridView grid = Find<DataGridView>(select, "dgResult");
            foreach (DataGridViewRow row in grid.Rows)
                if (Array.IndexOf(names, row.Cells["cname"].Value.ToString()) >= 0) row.Cells["colCheck"].Value = true;
            Find<Button>(select, "btnOk").PerformClick();
        }

        /// <summary>单击接收人的“选择”链接</summary>
        private static void ClickLink(UCDataLink link)
        {
            // The link's click handler is private, so it is invoked through reflection with the
            // link as sender and null event args.
            typeof(UCDataLink).GetMethod("lnkData_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { link, null });
        }

        #endregion

        [Fact]
        public void SendDialogSendsToTheUsersPickedInFormSelect()
        {
            LoginAs(userA);
            List<string> recipients = new List<string>();
            // Two modals in sequence: the send dialog, then the recipient picker opened by the
            // link click inside it, which this same callback answers.
            List<string> texts = WithModals(delegate { new BLLMessagesNewCommand().Run(); }, delegate (Form form)
            {
                if (form is FormSelect)
                {
                    PickRecipients((FormSelect)form, nameB);
                    return;
                }
                Assert.IsType<FormSendMessages>(form);
                Assert.Equal(nameA, Find<TextBox>(form, "txtSender").Text);
                UCDataLink link = Find<UCDataLink>(form, "txtRUser");
                ClickLink(link);
                recipients.Add(link.Text);
                Find<TextBox>(form, "txtInfo").Text = "明天九点开会";
                Find<Button>(form, "btnSend").PerformClick();
            });

            // The picker writes the chosen display name followed by a comma.
            Assert.Equal(new List<string> { nameB + "," }, recipients);
            Assert.Equal(new List<string> { "消息发送成功！" }, texts);
            DataTable t = Messages(userB);
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal(userA, t.Rows[0]["sender"]);
            Assert.Equal("明天九点开会", t.Rows[0]["content"]);
            // A newly sent message is stored with status 0, which the view test shows turning into
            // 1 once the message is read.
            Assert.Equal(0, Convert.ToInt32(t.Rows[0]["status"]));
        }

        [Fact]
        public void InboxCommandsListTheCurrentUsersMessagesByReadState()
        {
            // Three messages: an unread one and a read one for B, and one for A that B's inbox
            // must never show.
            Send(userA, userB, "第一条");
            SRVBLLMessages.UpdateStatus(Send(userA, userB, "第二条"));
            Send(userB, userA, "发给甲的");
            LoginAs(userB);

            new BLLMessagesAllCommand().Run();
            FormFindBLLMessages list = Document<FormFindBLLMessages>(wb);
            // The all command shows only B's unread message; the read message and A's message are
            // absent.
            Assert.Equal(new List<string> { "第一条" }, Listed(list));
            // Column 9 is the send time and column 5 is hidden; the test fixes these positions.
            Assert.Equal("发送时间", list.GridView.Columns[9].HeaderText);
            Assert.False(list.GridView.Columns[5].Visible);

            // The unread and read commands reuse the same list window, so the same list object is
            // checked after each one.
            new BLLMessagesWshCommand().Run();
            Assert.Equal(new List<string> { "第一条" }, Listed(list));

            new BLLMessagesYshCommand().Run();
            Assert.Empty(Listed(list));
            // After the read command the list stays empty until rd2 is checked and the data
            // reloaded, which then shows the read message.
            Find<RadioButton>(list, "rd2").Checked = true;
            list.UpdateData();
            Assert.Equal(new List<string> { "第二条" }, Listed(list));
        }

        [Fact]
        public void ViewCommandShowsTheSelectedMessageAndMarksItRead()
        {
            Send(userA, userB, "第一条");
            Send(userA, userB, "第二条");
            LoginAs(userB);
            new BLLMessagesAllCommand().Run();
            FormFindBLLMessages list = Document<FormFindBLLMessages>(wb);
            // The view command takes the selected message from the list set as its Owner, so the
            // row must be selected first.
            SelectRow(list, "content", "第二条");

            BLLMessagesViewCommand view = new BLLMessagesViewCommand();
            view.Owner = list;
            view.Run();

            FormEditBLLMessages edit = Document<FormEditBLLMessages>(wb);
            Assert.Equal("第二条", Find<UCDataMemo>(edit, "ucContent").Text);
            Assert.Equal(nameA, Find<UCDataItem>(edit, "ucSender").Text);
            Assert.Equal(nameB, Find<UCDataItem>(edit, "ucReceiver").Text);
            // Save and edit are disabled, so the message can only be read here.
            Assert.False(Find<Button>(edit, "btnSave").Enabled);
            Assert.False(Find<Button>(edit, "btnEdit").Enabled);
            DataTable t = Messages(userB);
            // Compares the first and second rows in content order: opening marks only the viewed
            // message as read (status 1).
            Assert.Equal(new object[] { 0, 1 }, new object[] { Convert.ToInt32(t.Rows[0]["status"]), Convert.ToInt32(t.Rows[1]["status"]) });

            list.UpdateData();
            // After reloading, the message just read drops out, leaving only the unread one in the
            // default list.
            Assert.Equal(new List<string> { "第一条" }, Listed(list));
        }

        [Fact]
        public void ReplyAddressesTheSenderAndSendsBack()
        {
            Send(userA, userB, "请回复");
            LoginAs(userB);
            new BLLMessagesAllCommand().Run();
            FormFindBLLMessages list = Document<FormFindBLLMessages>(wb);
            SelectRow(list, "content", "请回复");
            BLLMessagesViewCommand view = new BLLMessagesViewCommand();
            view.Owner = list;
            view.Run();
            FormEditBLLMessages edit = Document<FormEditBLLMessages>(wb);

            List<string> recipients = new List<string>();
            // btnReplay opens a send dialog already addressed to the original sender; the callback
            // only types the text and sends.
            WithModals(delegate { Find<Button>(edit, "btnReplay").PerformClick(); }, delegate (Form form)
            {
                recipients.Add(Find<UCDataLink>(form, "txtRUser").Text);
                Find<TextBox>(form, "txtInfo").Text = "收到";
                Find<Button>(form, "btnSend").PerformClick();
            });

            Assert.Equal(new List<string> { nameA + "," }, recipients);
            DataTable t = Messages(userA);
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal(userB, t.Rows[0]["sender"]);
            Assert.Equal("收到", t.Rows[0]["content"]);
        }

        [Fact]
        public void DeleteInTheReadingWindowRemovesTheMessageAndClosesIt()
        {
            Send(userA, userB, "要删除的");
            Send(userA, userB, "留下的");
            LoginAs(userB);
            new BLLMessagesAllCommand().Run();
            FormFindBLLMessages list = Document<FormFindBLLMessages>(wb);
            SelectRow(list, "content", "要删除的");
            BLLMessagesViewCommand view = new BLLMessagesViewCommand();
            view.Owner = list;
            view.Run();
            FormEditBLLMessages edit = Document<FormEditBLLMessages>(wb);

            // With no handler, only message boxes are expected: the delete confirmation and then
            // the success notice, each answered in turn.
            List<string> texts = WithModals(delegate { Find<Button>(edit, "btnDel").PerformClick(); }, null);

            Assert.Equal(new List<string> { "删除以后无法恢复，您确定要删除吗？", "删除数据成功！" }, texts);
            // After the delete the reading window is either disposed or hidden.
            Assert.True(edit.IsDisposed || !edit.Visible);
            DataTable t = Messages(userB);
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal("留下的", t.Rows[0]["content"]);
        }

        [Fact]
        public void MessageItemOnTheRoleWindowOpensTheMessageWindowBoundToTheRole()
        {
            LoginAs(userB);
            // 像 RolesViewCommand 那样打开测试角色的编辑窗口
            FormEditRoles roles = new FormEditRoles();
            roles.ContentMenuPath = "/Workbench/MainPopMenu/Roles/Info";
            roles.InitData();
            roles.CurrentModule = new BaseRightInfo("系统管理_角色管理", "查看角色", "1", "查看");
            roles.ShowDoc();
            roles.LoadDataPK(tag, "view");
            roles.UpdateData();
            Assert.Equal(tag, roles.PK);

            ToolStripItem item = null;
            // Finds the 短消息 item by its text; if it is missing, item stays null and PerformClick
            // throws, failing the test.
            foreach (ToolStripItem i in roles.ContextMenuStrip.Items)
                if (i.Text == "短消息") item = i;
            item.PerformClick();

            FormEditBLLMessages edit = Document<FormEditBLLMessages>(wb);
            Assert.NotNull(edit);
            // The new message window is tied to the role through FK = tag and has its own
            // non-empty key, different from the role's.
            Assert.Equal(tag, edit.FK);
            Assert.NotEqual("", edit.PK);
            Assert.NotEqual(tag, edit.PK);
            Assert.Equal("", Find<UCDataMemo>(edit, "ucContent").Text);
        }

        [Fact]
        public void SendIsRefusedWithoutARecipient()
        {
            LoginAs(userA);
            List<string> texts = WithModals(delegate { new BLLMessagesNewCommand().Run(); }, delegate (Form form)
            {
                // No recipient is given: the send is refused, and the dialog is closed by hand
                // because it stays open.
                Find<TextBox>(form, "txtInfo").Text = "没有接收人";
                Find<Button>(form, "btnSend").PerformClick();
                form.Close();
            });

            Assert.Equal(new List<string> { "请填写或选择接收人！" }, texts);
            Assert.Equal(0, Messages(userB).Rows.Count);
        }

        [Fact]
        public void SendTakesATypedNameWithoutATrailingComma()
        {
            LoginAs(userA);
            List<string> texts = WithModals(delegate { new BLLMessagesNewCommand().Run(); }, delegate (Form form)
            {
                // The name is typed without the trailing comma the picker adds, and it still
                // resolves to user B.
                Find<UCDataLink>(form, "txtRUser").Text = nameB;
                Find<TextBox>(form, "txtInfo").Text = "手填接收人";
                Find<Button>(form, "btnSend").PerformClick();
                // Closes the dialog only if it is still visible after the send.
                if (form.Visible) form.Close();
            });

            Assert.Equal(new List<string> { "消息发送成功！" }, texts);
            Assert.Equal(1, Messages(userB).Rows.Count);
        }

        [Fact]
        public void SendIsRefusedWithEmptyText()
        {
            LoginAs(userA);
            // Opened directly with a recipient already in the picker's name-plus-comma form, so
            // only the empty text can cause the refusal.
            List<string> texts = WithModals(delegate { new FormSendMessages(nameB + ",").ShowDialog(); }, delegate (Form form)
            {
                Find<Button>(form, "btnSend").PerformClick();
                form.Close();
            });

            Assert.Equal(new List<string> { "请填写信息内容！" }, texts);
            Assert.Equal(0, Messages(userB).Rows.Count);
        }

        [Fact]
        public void ReadingWithoutTheRightIsRefusedAndLeavesTheMessageUnread()
        {
            Send(userA, userB, "未授权");
            LoginAs(userB);
            new BLLMessagesAllCommand().Run();
            FormFindBLLMessages list = Document<FormFindBLLMessages>(wb);
            SelectRow(list, "content", "未授权");
            // 收回角色的“收件(待处理)”模块，重新登录时重算用户权限
            Exec("delete from lz_role_res where role_id = @r and res_id in (select id from lz_resources where code = '我的文件夹_收件(待处理)')",
                new Pair("@r", tag));
            Exec("update lz_users set needcalres = '1' where id = @u", new Pair("@u", userB));
            Login(userB);

            BLLMessagesViewCommand view = new BLLMessagesViewCommand();
            view.Owner = list;
            // The view command is refused with the no-right message before anything is marked
            // read, so the status stays 0.
            List<string> texts = WithModals(delegate { view.Run(); }, null);

            Assert.Equal(new List<string> { "您没有该模块的权限" }, texts);
            Assert.Equal(0, Convert.ToInt32(Messages(userB).Rows[0]["status"]));
        }

        [Fact]
        public void InboxSearchFiltersByContentWithinTheCurrentUsersMessages()
        {
            Send(userA, userB, "关于开会");
            Send(userA, userB, "关于放假");
            Send(userB, userA, "关于开会的回复");
            LoginAs(userB);
            new BLLMessagesAllCommand().Run();
            FormFindBLLMessages list = Document<FormFindBLLMessages>(wb);

            // The search text matches two messages by content, but only B's own is listed, since
            // the reply is addressed to A.
            Find<UCDataItem>(list, "ucContent").Text = "开会";
            list.UpdateData();

            Assert.Equal(new List<string> { "关于开会" }, Listed(list));
        }
    }
}
