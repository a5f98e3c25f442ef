/*
 * UI tests of field notes, query column settings, grid headers and Excel export, driven through
 * the same command classes and forms a user reaches from the main window. The constructor loads
 * the add-in, logs in as admin and opens the Workbench through the statically imported TestSupport
 * helpers. Each test seeds LZ_Field_Note rows whose Code starts with a per-instance tag, runs
 * commands whose Owner is the open list form, and checks both the form controls and the stored
 * rows. Message boxes and dialogs go through RunWithModals, whose returned texts the tests search
 * for the expected wording. Dispose closes the Workbench before deleting the tagged rows and the
 * saved LZ_Field_Note column definition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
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
    /// 字段注释（LZ_Field_Note）、查询字段设置（Find_Fields）、列宽与导出Excel：以 admin 登录，经主窗口运行命令，
    /// 测试数据的编码以唯一前缀开头，结束时删除。
    /// </summary>
    public class FieldNotesTests : IDisposable
    {
        /// <summary>
        /// "fn" plus 10 hex digits of a new GUID; every Code this class writes is the tag plus a
        /// suffix such as "_a", so the filter in OpenList and the deletes in Dispose reach only
        /// this instance's data.
        /// </summary>
        private readonly string tag = "fn" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly Workbench wb;

        public FieldNotesTests()
        {
            LoadAddIn();
            Login("admin", "admin", "admin");
            wb = ShowWorkbench();
        }

        public void Dispose()
        {
            CloseWorkbench(wb);
            CommonSrv.ExecuteNonQuery("delete from LZ_Field_Note where Code like @p", new Pair("@p", tag + "%"));
            // SetFieldsSaveCommand stores the list's column choice under the fixed key
            // 'LZ_Field_Note', which SRVFindFields.Load reads back; removing it stops later lists
            // from opening with only the code and name columns.
            CommonSrv.ExecuteNonQuery("delete from Find_Fields where Id like @p or Id = 'LZ_Field_Note'", new Pair("@p", tag + "%"));
            // Called after the deletes, so what SRVFindFields loads matches the cleaned tables.
            SRVFindFields.InitData(true);
        }

        #region 工具

        /// <summary>
        /// Stamps the note with admin's login data and asserts AddEntity wrote exactly one row. The
        /// fixed group name matters because the edit form refuses to save a note without one; state
        /// "0" appears in the unaudited list and "1" in the audited one.
        /// </summary>
        private string AddNote(string suffix, string name, string state)
        {
            DMNFieldNote note = new DMNFieldNote();
            note.Id = CommonSrv.GetID();
            note.Code = tag + suffix;
            note.Name = name;
            note.GroupName = "测试";
            note.State = state;
            CommonSrv.GetLoginInfo(note, "admin");
            Assert.Equal(1, CommonSrv.AddEntity(note));
            return note.Id;
        }

        private DataRow LoadNote(string code)
        {
            // FirstRow gives null when no row has the code, which the tests use to prove a save
            // was refused or a delete took effect.
            return FirstRow("select * from LZ_Field_Note where Code = @c", new Pair("@c", code));
        }

        /// <summary>打开全部字段注释列表，只查本测试的行</summary>
        private FormFindFieldNote OpenList()
        {
            new FieldNoteAllCommand().Run();
            FormFindFieldNote list = Document<FormFindFieldNote>(wb);
            // Filtering on the tag and then calling UpdateData keeps rows from other tests or real
            // data out of the lists the tests assert on.
            Find<UCDataItem>(list, "ucCode").Text = tag;
            list.UpdateData();
            return list;
        }

        /// <summary>编辑窗口打开时可能已自动进入新增或编辑状态：按钮可用时才按</summary>
        private static void ClickIfEnabled(Control parent, string buttonName)
        {
            Button button = Find<Button>(parent, buttonName);
            if (button.Enabled) button.PerformClick();
        }

        #endregion

        [Fact]
        public void ListCommandsShowAllUnauditedAndAuditedNotes()
        {
            AddNote("_a", "未审定的注释", "0");
            AddNote("_b", "已审定的注释", "1");

            FormFindFieldNote list = OpenList();
            // Listed returns the Code values shown in the grid that match the tag, in display
            // order; the full list holds both states.
            Assert.Equal(new List<string> { tag + "_a", tag + "_b" }, Listed(list, "Code", tag));

            // Run without an Owner, the state commands re-query the list that is already open:
            // state "0" leaves only "_a", state "1" only "_b".
            new FieldNoteWshCommand().Run();
            Assert.Equal(new List<string> { tag + "_a" }, Listed(list, "Code", tag));

            new FieldNoteYshCommand().Run();
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "Code", tag));
        }

        [Fact]
        public void ViewCommandOpensTheSelectedNoteAndSavesAnEdit()
        {
            AddNote("_a", "甲", "0");
            AddNote("_b", "乙", "0");
            FormFindFieldNote list = OpenList();
            // The grid column name is lower-case "code", while the table column and Listed use
            // "Code".
            SelectRow(list, "code", tag + "_b");

            FieldNoteViewCommand view = new FieldNoteViewCommand();
            view.Owner = list;
            // Only the selected row is opened and edited, as the unchanged "甲" on "_a" confirms
            // afterwards.
            view.Run();

            FormEditFieldNote edit = Document<FormEditFieldNote>(wb);
            Assert.Equal("乙", Find<UCDataItem>(edit, "ucName").Text);
            ClickIfEnabled(edit, "btnEdit");
            Find<UCDataItem>(edit, "ucName").Text = "乙（改）";
            List<string> messages = RunWithModals(() => Click(edit, "btnSave"), null);

            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            Assert.Equal("乙（改）", LoadNote(tag + "_b")["Name"]);
            Assert.Equal("甲", LoadNote(tag + "_a")["Name"]);
        }

        [Fact]
        public void NewCommandAddsANoteAndRefusesOneWithoutGroup()
        {
            new FieldNoteNewCommand().Run();
            FormEditFieldNote edit = Document<FormEditFieldNote>(wb);
            ClickIfEnabled(edit, "btnNew");
            Find<UCDataItem>(edit, "ucCode").Text = tag + "_n";
            Find<UCDataItem>(edit, "ucName").Text = "新注释";

            // 分组名称必填：没有填时不保存
            List<string> messages = RunWithModals(() => Click(edit, "btnSave"), null);
            Assert.Contains(messages, m => m.Contains("分组名称"));
            Assert.Null(LoadNote(tag + "_n"));

            Find<UCDataItem>(edit, "ucGroupName").Text = "字段";
            messages = RunWithModals(() => Click(edit, "btnSave"), null);
            Assert.Contains(messages, m => m.Contains("保存数据成功"));
            DataRow row = LoadNote(tag + "_n");
            Assert.Equal("新注释", row["Name"]);
            Assert.Equal("字段", row["GroupName"]);
        }

        [Fact]
        public void ListDeleteCommandDeletesTheSelectedNote()
        {
            AddNote("_a", "甲", "0");
            AddNote("_b", "乙", "0");
            FormFindFieldNote list = OpenList();
            SelectRow(list, "code", tag + "_a");

            FieldNoteListDelCommand delete = new FieldNoteListDelCommand();
            delete.Owner = list;
            // Afterwards the list itself has been refreshed, so only "_b" remains listed without
            // calling UpdateData again.
            List<string> messages = RunWithModals(delete.Run, null);

            Assert.Contains(messages, m => m.Contains("删除成功"));
            Assert.Null(LoadNote(tag + "_a"));
            Assert.NotNull(LoadNote(tag + "_b"));
            Assert.Equal(new List<string> { tag + "_b" }, Listed(list, "Code", tag));
        }

        [Fact]
        public void SetFieldsCommandShowsOnlyTheTickedColumns()
        {
            AddNote("_a", "甲", "0");
            AddNote("_b", "乙", "0");
            FormFindFieldNote list = OpenList();
            // The settings dialog lists columns by their header text in Name, so the header is
            // captured here to find the row to untick.
            string commentHeader = list.GridView.Columns["comment"].HeaderText;
            Assert.True(list.GridView.Columns["comment"].Visible);

            SetFieldsCommand command = new SetFieldsCommand();
            command.Owner = list;
            RunWithModals(command.Run, form =>
            {
                DataGridView grid = Find<DataGridView>(form, "dgResult");
                DataTable fields = (DataTable)grid.DataSource;
                foreach (DataRow row in fields.Rows)
                    if (row["Name"].ToString() == commentHeader) row["colCheck"] = false;
                Click(form, "btnOk");
            });

            Assert.False(list.GridView.Columns["comment"].Visible);
            Assert.True(list.GridView.Columns["code"].Visible);
            Assert.True(list.GridView.Columns["name"].Visible);
        }

        [Fact]
        public void SetFieldsSaveCommandSavesTheListsFieldsAndTheReopenedListUsesThem()
        {
            AddNote("_a", "甲", "0");
            FormFindFieldNote list = OpenList();

            SetFieldsSaveCommand command = new SetFieldsSaveCommand();
            command.Owner = list;
            List<string> messages = RunWithModals(command.Run, form =>
            {
                DataTable fields = (DataTable)Find<DataGridView>(form, "dgResult").DataSource;
                foreach (DataRow row in fields.Rows)
                    row["colCheck"] = row["Code"].ToString() == "code" || row["Code"].ToString() == "name";
                Find<CheckBox>(form, "cbSave").Checked = true;
                Click(form, "btnOk");
            });

            Assert.Contains(messages, m => m.Contains("保存成功"));
            // Chosen columns are kept as lower-case codes, each wrapped in pipes: "|code|name|"
            // for two.
            Assert.Equal("|code|name|", list.UCFind.FindFields);
            DMNFindFields saved = SRVFindFields.Load("LZ_Field_Note");
            Assert.Equal("|code|name|", saved.Fields);
            Assert.Equal("LZ_Field_Note", saved.TableName);

            list.Close();
            list = OpenList();
            DataTable t = (DataTable)list.GridView.DataSource;
            // The reopened list picks up the stored definition, so its DataTable has just the two
            // chosen columns and still shows the "_a" row.
            Assert.Equal(2, t.Columns.Count);
            Assert.Equal(tag + "_a", t.Rows[0]["Code"]);

            FindFieldsViewCommand view = new FindFieldsViewCommand();
            view.Owner = list;
            view.Run();
            Assert.Equal("|code|name|", Find<UCDataItem>(Document<FormEditFindFields>(wb), "ucFields").Text);
        }

        [Fact]
        public void FindFieldsViewCommandPreviewsTheStoredDefinition()
        {
            DMNFindFields stored = new DMNFindFields();
            stored.CommandId = tag + "_cmd";
            stored.TableName = "LZ_Field_Note";
            stored.Fields = "|code|name|";
            stored.Name = "字段注释";
            Assert.Equal(1, SRVFindFields.Save(stored));
            FormFindFieldNote list = OpenList();
            // Pointing the list's finder at the stored CommandId makes the view command show the
            // definition saved under it.
            list.UCFind.CommandId = tag + "_cmd";

            FindFieldsViewCommand command = new FindFieldsViewCommand();
            command.Owner = list;
            command.Run();

            // 预览：显示保存的定义，编辑按钮不可用
            FormEditFindFields view = Document<FormEditFindFields>(wb);
            Assert.Equal(tag + "_cmd", Find<UCDataItem>(view, "ucCommandId").Text);
            Assert.Equal("LZ_Field_Note", Find<UCDataItem>(view, "ucTableName").Text);
            Assert.Equal("|code|name|", Find<UCDataItem>(view, "ucFields").Text);
            // In preview the edit button is disabled, so the definition cannot be changed from
            // this form.
            Assert.False(Find<Button>(view, "btnEdit").Enabled);
        }

        [Fact]
        public void GridHeadersComeFromFieldNotesAndWidthsFromAutoFieldSize()
        {
            DMNFieldNote note = new DMNFieldNote();
            note.Id = CommonSrv.GetID();
            note.Code = tag + "_h";
            note.Name = "注释列" + tag;
            note.GroupName = "字段";
            CommonSrv.GetLoginInfo(note, "admin");
            Assert.Equal(1, CommonSrv.AddEntity(note));
            // 字典按类别缓存在进程中：清掉缓存，读到刚加的注释
            typeof(ConfigHelper).GetField("dictionary", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            ((List<string>)typeof(ConfigHelper).GetField("loadTypes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();

            DataGridView grid = new DataGridView();
            DataTable t = new DataTable();
            t.Columns.Add(tag + "_h");
            t.Columns.Add("Id");
            t.Columns.Add("Name");
            // Adding the grid to a shown form gives it a binding context, so the DataTable's three
            // columns become grid columns before the header and hide calls.
            using (Form form = new Form())
            {
                form.Controls.Add(grid);
                grid.DataSource = t;
                form.Show();
                UCGUIHelper.ChangeShowHeader(grid, "LZ_Field_Note");
                UCGUIHelper.AutoHideColumns(grid, "LZ_Field_Note");

                // Column 0's header is the new note's Name, found by matching the column name to
                // the note's Code; Id becomes "编号" and is hidden, Name becomes "名称" with width
                // 160.
                Assert.Equal("注释列" + tag, grid.Columns[0].HeaderText);
                Assert.Equal("编号", grid.Columns[1].HeaderText);
                Assert.False(grid.Columns[1].Visible);
                Assert.Equal("名称", grid.Columns[2].HeaderText);
                Assert.Equal(160, grid.Columns[2].Width);
            }
        }

        [Fact]
        public void ExcelExportWritesTheListedRowsToTheFile()
        {
            AddNote("_a", "甲", "0");
            AddNote("_b", "乙", "1");
            FormFindFieldNote list = OpenList();
            // Named by the tag in the temp folder and deleted in finally, so a failed assertion
            // leaves no file behind.
            string file = Path.Combine(Path.GetTempPath(), tag + ".xls");
            try
            {
                // The admin's list window has the export right; the refusal case is the next test.
                Assert.True(list.UCFind.isExportExcel());
                DataTable found = (DataTable)list.GridView.DataSource;
                RunWithModals(() => Assert.True(UCGUIHelper.ExportToExcel(file, found)), null);

                // Despite the .xls name the file is read as UTF-8 text with tab-separated fields:
                // one header line plus one line per listed row, so 3 lines for two notes. Columns
                // are found by header text, so their order in the file does not matter.
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                Assert.Equal(3, lines.Length);
                string[] header = lines[0].Split('\t');
                int code = Array.IndexOf(header, "编码");
                int name = Array.IndexOf(header, "名称");
                Assert.True(code >= 0 && name >= 0);
                Assert.Equal(new[] { tag + "_a", "甲" }, new[] { lines[1].Split('\t')[code], lines[1].Split('\t')[name] });
                Assert.Equal(new[] { tag + "_b", "乙" }, new[] { lines[2].Split('\t')[code], lines[2].Split('\t')[name] });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ExcelExportIsRefusedForAWindowWithoutTheRight()
        {
            FormFindFieldNote list = OpenList();
            // Retitling the window is enough to lose the right, so the check goes by the window's
            // title, and the refusal message names that title.
            list.Text = "无导出权限的窗口" + tag;

            bool allowed = true;
            // allowed starts true, so the assertion only passes if isExportExcel really returned
            // false.
            List<string> messages = RunWithModals(() => allowed = list.UCFind.isExportExcel(), null);

            Assert.False(allowed);
            Assert.Contains(messages, m => m.Contains("无导出权限的窗口" + tag) && m.Contains("管理"));
        }
    }
}
