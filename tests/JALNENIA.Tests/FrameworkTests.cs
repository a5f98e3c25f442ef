/*
 * Tests the list-window framework through the role list. The constructor loads the add-in, shows a
 * workbench, installs a message-box answerer and logs in as admin. It then inserts three roles
 * whose Id, Code and Name are the tag plus 1, 2 or 3, and opens the all-roles list from the main
 * menu. Tests search that list, open edit windows, tick a picker row or page through results. Each
 * test instance builds its own tag, so its rows are its own, and Dispose removes them by code
 * prefix.
 */
using System;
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
    /// <summary>列表窗口框架（FormFindBase、UCFindBase）的规则，以角色列表为例；测试角色以唯一编码建立，结束时删除。</summary>
    public class FrameworkTests : IDisposable
    {
        /// <summary>
        /// "F" plus the first 10 hex digits of a GUID, so the like pattern tag + "%" in Dispose
        /// matches only this instance's three roles.
        /// </summary>
        private readonly string tag = "F" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly Workbench wb;
        private readonly MessageBoxAnswerer boxes;
        private readonly FormFindRoles list;

        public FrameworkTests()
        {
            LoadAddIn();
            wb = new Workbench();
            wb.Show();
            boxes = new MessageBoxAnswerer();
            Login("admin");
            // State '0' is written for every row, and Id equals Code, so rows can be found by
            // either column.
            for (int i = 1; i <= 3; i++)
                CommonSrv.ExecuteNonQuery("insert into LZ_Roles (Id, Code, Name, State) values (@id, @id, @id, '0')", new Pair("@id", tag + i));
            MainMenuItem(wb, "Rights", "Roles", "RolesAll").PerformClick();
            // Single also asserts that the menu click opened exactly one role list document.
            list = wb.DockPanel.Documents.OfType<FormFindRoles>().Single();
        }

        public void Dispose()
        {
            boxes.Dispose();
            wb.Dispose();
            CommonSrv.ExecuteNonQuery("delete from LZ_Roles where Code like @tag", new Pair("@tag", tag + "%"));
        }

        /// <summary>
        /// Fills the code box with the tag, clicks Find, and returns the row count of the DataTable
        /// bound to the grid, which is 3 when all the roles are kept.
        /// </summary>
        private int Search()
        {
            FindSingle<UCDataItem>(list, "ucCode").Text = tag;
            FindSingle<Button>(list, "btnFind").PerformClick();
            return ((DataTable)list.GridView.DataSource).Rows.Count;
        }

        [Fact]
        public void EditWindowOpenedWithAnIdEditsAndSavesThatRecord()
        {
            // 带主键的构造同样登记编辑页
            foreach (FormEditBase form in new FormEditBase[] { new FormEditGroups(tag), new FormEditUsers(tag), new FormEditDictionary(tag),
                new FormEditResources(tag), new FormEditRights(tag), new FormEditBLLMessages(tag) })
            {
                // Each edit form built with an id must have registered a first edit page whose PK
                // is that id.
                Assert.Equal(tag, form.FirstEdit.PK);
                form.Dispose();
            }
            FormEditRoles edit = new FormEditRoles(tag + "2");
            edit.InitData();
            edit.CurrentModule = new BaseRightInfo("系统管理_角色管理", "查看角色", "1", "查看");
            edit.ShowDoc();
            edit.LoadDataPK(tag + "2", "view");
            FindSingle<UCDataItem>(edit, "ucName").Text = tag + "改名";
            Click(edit, "btnSave");

            Assert.Equal(tag + "改名", CommonSrv.ExecuteScalarStr("LZ_Roles", "Name", "Id", tag + "2"));
        }

        [Fact]
        public void DoubleClickRunsTheViewCommandWithTheListAsOwner()
        {
            Search();
            DataGridViewRow row = list.GridView.Rows.Cast<DataGridViewRow>()
                .Single(r => (tag + "2").Equals(((DataRowView)r.DataBoundItem)["Id"]));
            DataGridViewCell cell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            list.GridView.CurrentCell = cell;
            // OnCellDoubleClick is protected, so reflection raises it for the chosen visible cell
            // as a real double click would.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list.GridView, new object[] { new DataGridViewCellEventArgs(cell.ColumnIndex, cell.RowIndex) });

            FormEditRoles edit = wb.DockPanel.Documents.OfType<FormEditRoles>().Single();
            // The view command must receive the list as Owner and open the row's record.
            Assert.Same(list, edit.Owner);
            Assert.Equal(tag + "2", edit.PK);
            Assert.Equal(tag + "2", FindSingle<UCDataItem>(edit, "ucName").Text);
        }

        [Fact]
        public void PickerReturnsTheTickOnTheCurrentRow()
        {
            FormMSelRoles picker = new FormMSelRoles();
            picker.Show();
            FindSingle<UCDataItem>(picker, "ucCode").Text = tag + "1";
            Click(picker, "btnFind");
            DataGridView grid = picker.GridView;
            // Puts the tick cell in edit mode, sets it true and marks it dirty, so the value is
            // committed when OK is clicked.
            grid.CurrentCell = grid.CurrentRow.Cells["colCheck"];
            grid.BeginEdit(false);
            ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = true;
            grid.NotifyCurrentCellDirty(true);
            Click(picker, "btnOk");
            // Selected ids come back framed by pipes, here "|" + tag + "1|".
            Assert.Equal("|" + tag + "1|", picker.SelectedText("Id"));
            picker.Dispose();
        }

        [Fact]
        public void FullPageAsksBeforeTheNextPage()
        {
            int pageSize = CommonSrv.AppPageSize;
            // The page size is static, so it is restored in finally. With size 2 and three
            // matches, answering Yes fetches all 3 rows and answering No keeps the first 2.
            CommonSrv.AppPageSize = 2;
            try
            {
                boxes.Answer = DialogResult.Yes;
                Assert.Equal(3, Search());
                boxes.Answer = DialogResult.No;
                Assert.Equal(2, Search());
            }
            finally
            {
                CommonSrv.AppPageSize = pageSize;
            }
            string question = "已查询数据2条，建议增加查询条件提高查询效率！\r\n继续检索吗？";
            // Both searches ask the same question once, and each reports the 2 rows of the full
            // first page.
            Assert.Equal(new[] { question, question }, boxes.Texts);
        }
    }
}
