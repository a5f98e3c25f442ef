/*
 * Tests for the holiday-settings form, the company seal-filing upload (FormGzbaSC) and review
 * (FormGzbaSH) forms, and DLTZBLL, the class behind both filing forms. A UI-thread timer in
 * MessageBoxCloser closes every message box as it appears and records its text, so modal prompts
 * never block a test, and tests assert on the exact sequence of texts. WhenShown uses the same
 * polling to act on a modal form opened by a menu click. It stores what it reads in locals, and
 * the test checks them after the modal call returns. Rows carry a per-instance prefix, and Dispose
 * deletes them along with the temporary GIF files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AldaRia.Dal;
using AldaRia.Rights.Forms.History;
using Base;
using BL.DMN;
using JALNENIA.Forms;
using JALNENIA.SRV;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>测试中弹出的模态提示框：每 50 毫秒关闭一次，记下提示文字。</summary>
    internal sealed class MessageBoxCloser : IDisposable
    {
        /// <summary>
        /// Texts are added in the order the boxes were closed.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while the thread pumps messages, including inside a
        /// modal dialog's loop, so it can close boxes shown by ShowDialog on the test thread.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public MessageBoxCloser()
        {
            timer.Tick += delegate
            {
                foreach (Form f in OpenForms())
                {
                    // Only forms whose type name is MessageBoxForm are closed; the forms under
                    // test stay open.
                    if (f.GetType().Name != "MessageBoxForm")
                        continue;
                    Texts.Add(MessageBoxText(f));
                    f.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // Stopped before disposal so no tick runs on a disposed timer.
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>节假日管理、公章备案上传与审核；测试数据以唯一编号建立，结束时删除。</summary>
    public class HolidaySealTests : IDisposable
    {
        /// <summary>
        /// Prefix "H" plus 10 hex digits, used as a Remark or company-code prefix in every seeded
        /// row.
        /// </summary>
        private readonly string tag = "H" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly List<string> files = new List<string>();
        private readonly Workbench wb;
        private readonly MessageBoxCloser closer;

        /// <summary>
        /// No login is done here; each test logs in as the user it needs, or not at all.
        /// </summary>
        public HolidaySealTests()
        {
            LoadAddIn();
            wb = new Workbench();
            wb.Show();
            closer = new MessageBoxCloser();
        }

        public void Dispose()
        {
            // The closer is disposed first so no tick fires while the workbench is torn down. Rows
            // are then deleted by prefix in each table the tests touch.
            closer.Dispose();
            wb.Dispose();
            CommonSrv.ExecuteNonQuery("delete from HolidaySetting where Remark like @tag", new Pair("@tag", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from DLTZ where Qybh like @tag", new Pair("@tag", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Users where Code like @tag", new Pair("@tag", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from Qy_List where Qybh like @tag", new Pair("@tag", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Log where Loginid like @tag", new Pair("@tag", tag + "%"));
            foreach (string f in files)
                File.Delete(f);
        }

        /// <summary>模态窗口出现后在测试线程的消息循环中对其执行 action，然后关闭它</summary>
        private static void WhenShown<T>(Action<T> action) where T : Form
        {
            // Returns at once. The tick fires later, once the caller's menu click has entered the
            // modal loop, and the timer stops on its first hit so the action runs only once.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Only a visible instance counts, so a form that is still being created is ignored
                // until a later tick.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                try
                {
                    action(form);
                }
                finally
                {
                    // Closing in finally ends the modal call even if the action throws.
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>点击主菜单“系统管理”下的菜单项</summary>
        private void ClickSystemMenu(string id)
        {
            MainMenuItem(wb, "System", id).PerformClick();
        }

        private static DataGridViewRow RowOf(DataGridView grid, string column, string value)
        {
            // A cell whose value is not a string never matches. Returns null when no row matches,
            // which the tests use to prove a deletion.
            return grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => value.Equals(r.Cells[column].Value as string));
        }

        /// <summary>企业（qy_list）及其用户（lz_users.companycode）</summary>
        private string AddCompanyUser(string suffix, string qymc)
        {
            // The same code serves as the company number and as the user's Id and Code, and
            // CompanyCode links the two. The user's name is the company name plus 经办人, which later
            // appears as the uploader in the review grid.
            string code = tag + suffix;
            CommonSrv.ExecuteNonQuery("insert into Qy_List (Qybh, Jgdm, Qymc) values (@qybh, @jgdm, @qymc)",
                new Pair("@qybh", code), new Pair("@jgdm", "J" + suffix), new Pair("@qymc", qymc));
            CommonSrv.ExecuteNonQuery("insert into LZ_Users (Id, Code, Name, CompanyCode, State) values (@id, @id, @name, @qybh, '1')",
                new Pair("@id", code), new Pair("@name", qymc + "经办人"), new Pair("@qybh", code));
            return code;
        }

        private string Gif(Color color, int size)
        {
            // Named from the tag and the number of files made so far, for example tag_0.gif then
            // tag_1.gif, so paths never collide within a test.
            string path = Path.Combine(Path.GetTempPath(), tag + "_" + files.Count + ".gif");
            using (Bitmap bmp = new Bitmap(size, size))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.Clear(color);
                bmp.Save(path, ImageFormat.Gif);
            }
            files.Add(path);
            return path;
        }

        private static DataTable Holidays(string remark)
        {
            return CommonSrv.ExecuteQuery("select * from HolidaySetting where Remark = @r", new Pair("@r", remark));
        }

        private static string State(string qybh)
        {
            // Reads the first row's State; with no DLTZ row for that company, Rows[0] throws.
            return CommonSrv.ExecuteQuery("select State from DLTZ where Qybh = @q", new Pair("@q", qybh)).Rows[0][0].ToString();
        }

        [Fact]
        public void HolidayIsAddedListedAndDeleted()
        {
            int year = DateTime.Now.Year;
            Login("admin");
            ClickSystemMenu("JJRGL");
            HistorySetting form = wb.DockPanel.Documents.OfType<HistorySetting>().Single();
            DataGridView grid = FindSingle<DataGridView>(form, "gvRecord");

            // Two dates are added through the form; each Add click shows one message, which the
            // closer records.
            FindSingle<DateTimePicker>(form, "PubDate").Value = new DateTime(year, 10, 1);
            FindSingle<TextBox>(form, "txtRemark").Text = tag + "国庆";
            FindSingle<Button>(form, "btnAdd").PerformClick();
            FindSingle<DateTimePicker>(form, "PubDate").Value = new DateTime(year, 10, 2);
            FindSingle<TextBox>(form, "txtRemark").Text = tag + "国庆二";
            FindSingle<Button>(form, "btnAdd").PerformClick();

            DataTable first = Holidays(tag + "国庆");
            Assert.Single(first.Rows);
            // Year, month and day are stored as strings without zero padding, so October 1 is "10"
            // and "1".
            Assert.Equal(year.ToString(), first.Rows[0]["HolidayYear"]);
            Assert.Equal("10", first.Rows[0]["HolidayMonth"]);
            Assert.Equal("1", first.Rows[0]["HolidayDay"]);
            Assert.Equal(new DateTime(year, 10, 1), ((DateTime)first.Rows[0]["HolidayDate"]).Date);
            DataGridViewRow row = RowOf(grid, "备注", tag + "国庆");
            Assert.NotNull(row);
            Assert.NotNull(RowOf(grid, "备注", tag + "国庆二"));

            // Making a cell current selects that row for the delete button.
            grid.CurrentCell = row.Cells[0];
            FindSingle<Button>(form, "btnDel").PerformClick();

            Assert.Empty(Holidays(tag + "国庆").Rows);
            Assert.Single(Holidays(tag + "国庆二").Rows);
            Assert.Null(RowOf(grid, "备注", tag + "国庆"));
            Assert.Equal(new[] { "添加成功！", "添加成功！", "删除成功！" }, closer.Texts);
            form.Close();
        }

        [Fact]
        public void TwentyYearsOfWeekendsUnderAnyCultureAndDeleteAll()
        {
            // The current culture is kept so finally can restore it for later tests.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // en-US 的短日期为 M/d/yyyy，不以 '-' 分隔
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                int year = DateTime.Now.Year;
                HistorySetting form = new HistorySetting();
                form.ShowDoc();
                // The whole table is emptied first so that every row counted below comes from
                // btnAdd20.
                CommonSrv.ExecuteNonQuery("delete from HolidaySetting");
                FindSingle<Button>(form, "btnAdd20").PerformClick();

                DataTable all = CommonSrv.ExecuteQuery("select * from HolidaySetting");
                List<DateTime> dates = new List<DateTime>();
                foreach (DataRow r in all.Rows)
                {
                    DateTime d = (DateTime)r["HolidayDate"];
                    Assert.Equal(d.Year.ToString(), r["HolidayYear"]);
                    Assert.Equal(d.Month.ToString(), r["HolidayMonth"]);
                    Assert.Equal(d.Day.ToString(), r["HolidayDay"]);
                    dates.Add(d);
                }
                // 今年 1 月 1 日之后的第一个周六起，到 19 年后的 12 月 31 日为止的每个周六及其后的周日
                List<DateTime> expected = new List<DateTime>();
                // The search starts on January 2, so a Saturday falling on January 1 is skipped.
                // For example, if January 1 is a Saturday, the first one taken is January 8.
                DateTime sat = new DateTime(year, 1, 2);
                while (sat.DayOfWeek != DayOfWeek.Saturday)
                    sat = sat.AddDays(1);
                // The loop covers 20 calendar years. A last Saturday on December 31 still adds the
                // following Sunday, which falls in the next year.
                for (; sat <= new DateTime(year + 19, 12, 31); sat = sat.AddDays(7))
                {
                    expected.Add(sat);
                    expected.Add(sat.AddDays(1));
                }
                // Stored dates are sorted before comparing, so a missing or duplicated weekend day
                // fails the test.
                Assert.Equal(expected, dates.OrderBy(d => d).ToList());

                // 列表只列今年的记录
                DataGridView grid = FindSingle<DataGridView>(form, "gvRecord");
                // The grid's placeholder new row is excluded from the count.
                int shown = grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                Assert.Equal(dates.Count(d => d.Year == year), shown);
                Assert.True(grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .All(r => year.ToString().Equals(r.Cells["年"].Value)));

                // button2 deletes every holiday row; the grid is expected to empty as well.
                FindSingle<Button>(form, "button2").PerformClick();
                Assert.Equal(0, CommonSrv.ExecuteScalarInt("select count(*) from HolidaySetting"));
                Assert.Equal(0, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                Assert.Equal(new[] { "添加成功！", "删除成功！" }, closer.Texts);
                form.Close();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void SealIsUploadedForTheUsersCompany()
        {
            string user = AddCompanyUser("A", "甲建设公司");
            string gif = Gif(Color.Red, 40);
            Login(user);
            string qybh = null;
            int beforeUpload = -1;
            List<string> beforeTexts = null;
            Size shown = Size.Empty;
            // These captures are set inside the modal form's action and read only after
            // ClickSystemMenu returns.
            WhenShown<FormGzbaSC>(form =>
            {
                qybh = form.Qybh;
                // 未选文件就上传：什么也不做
                FindSingle<Button>(form, "btnDo").PerformClick();
                beforeUpload = new DLTZBLL().CheckDLTZPic(user);
                beforeTexts = closer.Texts.ToList();

                FindSingle<TextBox>(form, "txtpath").Text = gif;
                FindSingle<Button>(form, "btnDo").PerformClick();
                // The preview shows the uploaded 40×40 image right after a successful upload.
                shown = FindSingle<PictureBox>(form, "picboxShow").Image.Size;
            });
            ClickSystemMenu("Gzba");

            Assert.Equal(user, qybh);
            Assert.Equal(0, beforeUpload);
            Assert.Empty(beforeTexts);
            Assert.Equal(new[] { "上传成功！" }, closer.Texts);
            DataTable dt = CommonSrv.ExecuteQuery("select Uid, Gif, State from DLTZ where Qybh = @q", new Pair("@q", user));
            Assert.Equal(user, dt.Rows[0]["Uid"]);
            // The GIF is stored byte for byte, the uploading user goes into Uid, and the filing
            // waits for review with State "0".
            Assert.Equal(File.ReadAllBytes(gif), (byte[])dt.Rows[0]["Gif"]);
            Assert.Equal("0", dt.Rows[0]["State"]);
            Assert.Equal(new Size(40, 40), shown);

            // 再次打开时显示已备案的图片
            FormGzbaSC again = new FormGzbaSC(user);
            Assert.Equal(new Size(40, 40), FindSingle<PictureBox>(again, "picboxShow").Image.Size);
            again.Dispose();
        }

        [Fact]
        public void UserWithoutCompanyUploadsNothing()
        {
            string user = tag + "N";
            CommonSrv.ExecuteNonQuery("insert into LZ_Users (Id, Code, Name, State) values (@id, @id, '无企业', '1')", new Pair("@id", user));
            FormGzbaSC form = new FormGzbaSC(user);
            form.Show();
            FindSingle<TextBox>(form, "txtpath").Text = Gif(Color.Blue, 20);
            FindSingle<Button>(form, "btnDo").PerformClick();

            // A user without a company gets an empty company number; the upload then writes
            // nothing and shows no message.
            Assert.Equal("", form.Qybh);
            Assert.Empty(closer.Texts);
            Assert.Equal(0, CommonSrv.ExecuteScalarInt("select count(*) from DLTZ where Uid = '" + user + "'"));
            form.Close();
        }

        [Fact]
        public void ReuploadReplacesTheImageAndAwaitsReviewAgain()
        {
            DLTZBLL bll = new DLTZBLL();
            string qybh = tag + "R";
            // Before any filing, the check returns 0 and reading the image returns null.
            Assert.Equal(0, bll.CheckDLTZPic(qybh));
            Assert.Null(bll.RedDLTZPic(qybh));

            Assert.True(bll.AddDLTZInfo(qybh, "u1", new byte[] { 1, 2, 3 }));
            Assert.True(bll.AuditDLTZ(qybh, "1"));
            // A second upload after approval replaces the single row: it keeps one row, holds the
            // new bytes and goes back to State "0".
            Assert.True(bll.AddDLTZInfo(qybh, "u2", new byte[] { 4, 5 }));

            Assert.Equal(1, bll.CheckDLTZPic(qybh));
            Assert.Equal(new byte[] { 4, 5 }, bll.RedDLTZPic(qybh));
            Assert.Equal("0", State(qybh));
            Assert.Equal(1, CommonSrv.ExecuteScalarInt("select count(*) from DLTZ where Qybh = '" + qybh + "'"));
        }

        [Fact]
        public void SealFilingsAreListedWithImagesAndReviewed()
        {
            string a = AddCompanyUser("A", "甲建设公司");
            string b = AddCompanyUser("B", "乙建设公司");
            DLTZBLL bll = new DLTZBLL();
            bll.AddDLTZInfo(a, a, File.ReadAllBytes(Gif(Color.Red, 30)));
            bll.AddDLTZInfo(b, b, File.ReadAllBytes(Gif(Color.Blue, 50)));
            Login("admin");
            object[] listed = null;
            Size imageB = Size.Empty, imageA = Size.Empty;
            string[] after = null;
            WhenShown<FormGzbaSH>(form =>
            {
                DataGridView grid = FindSingle<DataGridView>(form, "gvRecord");
                DataGridViewRow rowA = RowOf(grid, "企业编号", a);
                DataGridViewRow rowB = RowOf(grid, "企业编号", b);
                // The grid shows the company name, the uploader's user name, and 待审核 for State
                // "0".
                listed = new[] { rowA.Cells["企业名称"].Value, rowA.Cells["上传人"].Value, rowB.Cells["审核状态"].Value };

                grid.CurrentCell = rowB.Cells[0];
                // Making a row current shows that filing's image, here 50×50 for company b.
                imageB = FindSingle<PictureBox>(form, "picboxShow").Image.Size;
                // Rejecting sets State "2" (shown as 审核不通过); approving sets State "1" (shown as
                // 审核通过).
                FindSingle<Button>(form, "btnNoPass").PerformClick();
                grid.CurrentCell = RowOf(grid, "企业编号", a).Cells[0];
                imageA = FindSingle<PictureBox>(form, "picboxShow").Image.Size;
                FindSingle<Button>(form, "btnPass").PerformClick();
                after = new[] { (string)RowOf(grid, "企业编号", a).Cells["审核状态"].Value,
                    (string)RowOf(grid, "企业编号", b).Cells["审核状态"].Value };
            });
            ClickSystemMenu("GzbaSH");

            Assert.Equal(new object[] { "甲建设公司", "甲建设公司经办人", "待审核" }, listed);
            Assert.Equal(new Size(50, 50), imageB);
            Assert.Equal(new Size(30, 30), imageA);
            Assert.Equal("1", State(a));
            Assert.Equal("2", State(b));
            Assert.Equal(new[] { "审核通过", "审核不通过" }, after);
            Assert.Equal(new[] { "审核成功！", "审核成功！" }, closer.Texts);
        }

        [Fact]
        public void ReviewNeedsTheReviewModuleRight()
        {
            string a = AddCompanyUser("A", "甲建设公司");
            new DLTZBLL().AddDLTZInfo(a, a, File.ReadAllBytes(Gif(Color.Red, 30)));
            // 该用户没有角色，也就没有公章备案审核模块的权限
            Login(a);

            FormGzbaSH form = new FormGzbaSH();
            form.ShowDoc();
            DataGridView grid = FindSingle<DataGridView>(form, "gvRecord");
            grid.CurrentCell = RowOf(grid, "企业编号", a).Cells[0];
            // Approving is refused with the rights message, and the filing stays at State "0".
            FindSingle<Button>(form, "btnPass").PerformClick();

            Assert.Equal("0", State(a));
            Assert.Equal(new[] { "您没有该模块的权限" }, closer.Texts);
            form.Close();
        }
    }
}
