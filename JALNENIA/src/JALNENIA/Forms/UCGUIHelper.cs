/*
 * Static WinForms helpers that fill data-bound combo boxes from dictionary or database tables, lay
 * out generated check boxes in wrapping rows, relabel and size grid columns from configured field
 * notes, read the current cell of a grid, show standard message boxes, start external programs and
 * export a DataTable to an Excel workbook through COM interop. The only shared state is the static
 * hash of column widths, which AutoHideColumns fills once on its first call and reuses for every
 * later grid. GetFieldNote is shared by ChangeShowHeader and the Excel export, so grid headers and
 * spreadsheet headers come from the same lookup. SendMessage handles windows of this process
 * itself and sends any other handle through user32.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using ICSharpCode.Core;
using JALNENIA.SRV;
using AldaRia.Forms;
using System.Text.RegularExpressions;
using AldaRia;
using System.Runtime.InteropServices;

namespace JALNENIA.Forms
{
    public class UCGUIHelper
    {
        /// <summary>
        /// Raw user32 import. SendMessage below uses it only for handles that do not belong to a
        /// control in this process.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessageNative(
            IntPtr hwnd,     // handle to window 
            int msg,         // message 
            int wParam,      // first message parameter 
            int iParam       // second message parameter 
            );

        /// <summary>
        /// 发送窗口消息：本进程的窗口直接交给它的窗口过程（Mono 的 user32 兼容层收下消息却不投递），
        /// 其他窗口经 user32 发送
        /// </summary>
        public static int SendMessage(IntPtr hwnd, int msg, int wParam, int iParam)
        {
            // Control.FromHandle returns null for a handle with no matching control in this
            // process, so only those handles take the native path.
            Control target = Control.FromHandle(hwnd);
            if (target == null) return SendMessageNative(hwnd, msg, wParam, iParam);
            // The Message is kept in an object array because WndProc takes it by reference.
            // Reflection copies the updated struct back into the array, which is how Result is
            // read afterwards.
            object[] args = { Message.Create(hwnd, msg, (IntPtr)wParam, (IntPtr)iParam) };
            // WndProc is protected, which is why NonPublic is needed. Invoking the MethodInfo
            // dispatches virtually, so the override of the target's actual type runs.
            typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(target, args);
            // The IntPtr result is narrowed to int to match the native signature.
            return ((Message)args[0]).Result.ToInt32();
        }

        /// <summary>
        /// Queues the message and returns at once. Unlike SendMessage, it has no in-process
        /// shortcut.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr PostMessage(
            IntPtr hwnd,		// 目标窗口句柄 
            int wMsg,           // message 
            IntPtr wParam,      // first message parameter 
            IntPtr lParam       // second message parameter 
            );
        private const int WM_USER = 0x400;
        /// <summary>
        /// WM_USER (0x400) starts the application-defined message range, so this value is 0x400 +
        /// 256 = 0x500.
        /// </summary>
        public const int WM_FIND_FORM_MSG = WM_USER + 256;

        /// <summary>
        /// 绑定ComboBox数据
        /// </summary>
        /// <param name="oftype"></param>
        /// <param name="uc"></param>
        public static void BindComboBox(string oftype, UCDataComboBox uc)
        {
            // Forwards with addDefault set to true.
            BindComboBox(oftype, uc, true);
        }
        /// <summary>
        /// 绑定ComboBox数据
        /// </summary>
        /// <param name="oftype"></param>
        /// <param name="uc"></param>
        public static void BindComboBox(string oftype, UCDataComboBox uc, bool addDefault)
        {
            DataTable dt = ConfigHelper.LoadDictionary(oftype);
            if (dt != null)
            {
                // A blank row with an empty-Guid Id goes in at index 0, so the first choice is
                // empty. Because of it, Rows.Count is at least 1 whenever dt is not null.
                DataRow dr = dt.NewRow();
                dr["Id"] = Guid.Empty.ToString();
                dr["oftype"] = oftype;
                dr["name"] = "";
                dt.Rows.InsertAt(dr, 0);
            }
            // If the dictionary load returns null, the control gets a null source and its Text
            // stays unchanged.
            uc.DataSource = dt;
            uc.DisplayMember = "name";
            if (dt != null && dt.Rows.Count > 0)
            {
                // This picks the inserted blank row, so Text starts as "".
                uc.Text = dt.Rows[0]["name"].ToString();
            }
        }
        /// <summary>
        /// 绑定ComboBox数据
        /// </summary>
        /// <param name="oftype"></param>
        /// <param name="uc"></param>
        public static void BindComboBoxValue(string oftype, UCDataComboBox uc, bool addDefault)
        {
            // LoadDictionary2 supplies a val column, which is bound below as the ValueMember.
            DataTable dt = ConfigHelper.LoadDictionary2(oftype);
            if (dt != null)
            {
                DataRow dr = dt.NewRow();
                dr["Id"] = Guid.Empty.ToString();
                dr["oftype"] = oftype;
                dr["name"] = "";
                dr["val"] = "";
                dt.Rows.InsertAt(dr, 0);
            }
            uc.DataSource = dt;
            uc.DisplayMember = "name";
            uc.ValueMember = "val";
            if (dt != null && dt.Rows.Count > 0)
            {
                uc.Text = dt.Rows[0]["name"].ToString();
                // For the blank first row both Text and Value start as "".
                uc.Value = dt.Rows[0]["val"].ToString();
            }
        }
        /// <summary>
        /// 绑定ComboBox数据，从表中取
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="uc">控件</param>
        /// <param name="textField">文本字段</param>
        /// <param name="valueField">值字段</param>
        public static void BindComboBox(string tableName, UCDataComboBox uc, string textField, string valueField)
        {
            // tableName goes straight into the SQL text, so it must be a bare table name. No blank
            // row is added, so the first real row becomes the initial selection.
            DataTable dt = CommonSrv.ExecuteQuery(string.Format("select * from {0} ", tableName));
            uc.DataSource = dt;
            uc.DisplayMember = textField;
            uc.ValueMember = valueField;
            if (dt != null && dt.Rows.Count > 0)
            {
                uc.Text = dt.Rows[0][textField].ToString();
                uc.Value = dt.Rows[0][valueField].ToString();
            }

        }
        /// <summary>
        /// 绑定ComboBox数据，从表中取
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="uc">控件</param>
        /// <param name="textField">文本字段</param>
        /// <param name="valueField">值字段</param>
        public static void BindComboBoxAddFirstNULL(string tableName, UCDataComboBox uc, string textField, string valueField)
        {
            DataTable dt = CommonSrv.ExecuteQuery(string.Format("select * from {0} ", tableName));
            if (dt != null)
            {
                DataRow dr = dt.NewRow();
                dt.Rows.InsertAt(dr, 0);
            }
            uc.DataSource = dt;
            uc.DisplayMember = textField;
            uc.ValueMember = valueField;
            if (dt != null && dt.Rows.Count > 0)
            {
                uc.Text = dt.Rows[0][textField].ToString();
                uc.Value = dt.Rows[0][valueField].ToString();
            }

        }

        /// <summary>
        /// 取得选中的CheckBox内容
        /// </summary>
        /// <param name="cons">父控件</param>
        public static String GetSelCheckBoxsText(Control cons)
        {
            string s = "";
            // Only direct children are scanned, so check boxes inside nested panels are not
            // included. Only ticked CheckBoxes are added. An empty string is
            // returned when there are none.
            foreach (Control con in cons.Controls)
            {
                if (con is CheckBox && ((CheckBox)con).Checked)
                {
                    // A comma goes only between entries, so ticked boxes "A" and "C" give "A,C".
                    if (s != "") s += ",";
                    s += con.Text;
                }
            }
            return s;
        }
        /// <summary>
        /// 根据数据动态创建checkbox
        /// </summary>
        /// <param name="con"></param>
        /// <param name="data"></param>
        public static int BindCheckBox(Control con, DataTable data, int xStep, int yStep, int xMax)
        {
            // Uses the default origin (10, 5) and takes its labels from the yhlx column.
            return BindCheckBox(con, data, 10, 5, xStep, yStep, xMax, "yhlx");
        }
        /// <summary>
        /// 根据数据动态创建checkbox
        /// </summary>
        /// <param name="con"></param>
        /// <param name="data"></param>
        public static int BindCheckBox(Control con, DataTable data, int xStep, int yStep, int xMax, string fieldName)
        {
            return BindCheckBox(con, data, 10, 5, xStep, yStep, xMax, fieldName);
        }
        /// <summary>
        /// 根据数据动态创建checkbox
        /// </summary>
        /// <param name="con"></param>
        /// <param name="data"></param>
        public static int BindCheckBoxValue(Control con, DataTable data, int xStep, int yStep, int xMax)
        {
            // Labels come from the name column and each box's Tag holds the val column as a
            // string.
            return BindCheckBox(con, data, 10, 5, xStep, yStep, xMax, "name", "val");
        }

        /// <summary>
        /// 根据数据动态创建checkbox
        /// </summary>
        /// <param name="con"></param>
        /// <param name="data"></param>
        public static int BindCheckBox(Control con, DataTable data, int xStep, int yStep, int xMax, string fieldName, string valueName)
        {
            return BindCheckBox(con, data, 10, 5, xStep, yStep, xMax, fieldName, valueName);
        }
        /// <summary>
        /// 根据数据动态创建checkbox
        /// </summary>
        /// <param name="con"></param>
        /// <param name="data"></param>
        public static int BindCheckBox(Control con, DataTable data, int xMin, int yMin, int xStep, int yStep, int xMax, string fieldName, string valueName)
        {
            // Existing children are removed first, so calling again replaces the previous set of
            // boxes.
            con.Controls.Clear();
            // With no data the panel is left empty and yMin is returned as the row position.
            if (data == null)
                return yMin;

            int x = xMin;
            int y = yMin;
            // The wrap limit is capped at the container's current width.
            if (xMax > con.Width)
                xMax = con.Width;

            foreach (DataRow dr in data.Rows)
            {
                CheckBox cb = new CheckBox();
                cb.Text = dr[fieldName].ToString();
                cb.Tag = dr[valueName].ToString();
                con.Controls.Add(cb);
                // AutoSize is set after the box is added, so the Width checked below is the width
                // fitted to the text.
                cb.AutoSize = true;
                // A box that would pass xMax starts a new row. Example: xMin 10, xMax 300, x 250,
                // width 80 gives 330 > 300, so the box moves to x = 10 and y grows by yStep.
                if (x + cb.Width > xMax)
                {
                    x = xMin;
                    y += yStep;
                }
                Point pt = cb.Location;
                pt.X = x;
                pt.Y = y;
                cb.Location = pt;
                // The cursor moves by xStep when the box fits in it, otherwise by its width plus
                // 10. With xStep 100, a box 60 wide advances 100 and a box 130 wide advances 140.
                x += (xStep < cb.Width ? cb.Width + 10 : xStep);
            }
            // Returns the top Y of the last row, not its bottom edge.
            return y;
        }
        /// <summary>
        /// 根据数据动态创建checkbox
        /// </summary>
        /// <param name="con"></param>
        /// <param name="data"></param>
        public static int BindCheckBox(Control con, DataTable data, int xMin, int yMin, int xStep, int yStep, int xMax, string fieldName)
        {
            // Same layout as the valued overload, but no Tag is set.
            con.Controls.Clear();
            if (data == null)
                return yMin;

            int x = xMin;
            int y = yMin;
            if (xMax > con.Width)
                xMax = con.Width;

            foreach (DataRow dr in data.Rows)
            {
                CheckBox cb = new CheckBox();
                cb.Text = dr[fieldName].ToString();
                con.Controls.Add(cb);
                cb.AutoSize = true;
                if (x + cb.Width > xMax)
                {
                    x = xMin;
                    y += yStep;
                }
                Point pt = cb.Location;
                pt.X = x;
                pt.Y = y;
                cb.Location = pt;
                x += (xStep < cb.Width ? cb.Width + 10 : xStep);
            }
            return y;
        }

        /// <summary>
        /// 根据数据动态创建checkbox
        /// </summary>
        /// <param name="con"></param>
        /// <param name="data"></param>
        public static int BindCheckBox(Control con, System.Collections.Generic.IEnumerable<DataRow> rowList, int xMin, int yMin, int xStep, int yStep, int xMax, string fieldName)
        {
            con.Controls.Clear();
            if (rowList == null)
                return yMin;
            // The height is read before layout, because the return value is this height plus the
            // vertical space the rows used.
            int conHeight = con.Height;

            int x = xMin;
            int y = yMin;
            if (xMax > con.Width)
                xMax = con.Width;

            foreach (var dr in rowList)
            {
                CheckBox cb = new CheckBox();
                // The Tag holds the DataRow itself, so callers can read any column of a ticked
                // box.
                cb.Tag = dr;
                cb.Text = dr[fieldName].ToString();
                con.Controls.Add(cb);
                cb.AutoSize = true;
                if (x + cb.Width > xMax)
                {
                    x = xMin;
                    y += yStep;
                }
                Point pt = cb.Location;
                pt.X = x;
                pt.Y = y;
                cb.Location = pt;
                x += (xStep < cb.Width ? cb.Width + 10 : xStep);
            }
            // Example: height 40, yMin 5, last row at y 45 returns 40 + 40 = 80.
            return conHeight + (y - yMin);
        }
        /// <summary>
        /// 更改表头
        /// </summary>
        /// <param name="dgResult"></param>
        /// <param name="tableName"></param>
        public static void ChangeShowHeader(DataGridView dgResult, string tableName)
        {
            // Each header becomes the field note for its column name, or keeps the name when no
            // note exists.
            foreach (DataGridViewColumn dc in dgResult.Columns)
            {
                dc.HeaderText = GetFieldNote(tableName, dc.Name);
            }

        }

        /// <summary>
        /// Maps field names to configured widths. It is shared by all grids and filled only once,
        /// and nothing in this class clears it.
        /// </summary>
        private static Hashtable hash = new Hashtable();
        /// <summary>
        /// 更改表列的列宽与显示
        /// </summary>
        /// <param name="dgResult"></param>
        /// <param name="tableName"></param>
        public static void AutoHideColumns(DataGridView dgResult, string tableName)
        {
            // The hash is loaded only while empty, so later calls reuse the first load whatever
            // tableName is passed.
            if (hash.Count == 0)
            {
                DataTable dt = ConfigHelper.LoadFieldsShowWidth("tableName");
                foreach (DataRow dr in dt.Rows)
                {
                    // If a field name appears more than once, its first row wins.
                    if (!hash.Contains(dr["FieldName"].ToString()))
                    {
                        hash.Add(dr["FieldName"], dr["FieldWidth"]);
                    }
                }
            }
            foreach (DataGridViewColumn dc in dgResult.Columns)
            {
                // DateTime columns show the date part only.
                if (dc.ValueType == typeof(DateTime))
                {
                    dc.DefaultCellStyle.Format = "yyyy-MM-dd";
                }
                // Keys are matched against HeaderText, so if ChangeShowHeader ran first, the
                // configured names must match the translated headers.
                if (hash.Contains(dc.HeaderText))
                {
                    // Equals(0) is true only for a boxed Int32 zero, which hides the column. A
                    // column already hidden stays hidden.
                    dc.Visible = dc.Visible && !hash[dc.HeaderText].Equals(0);
                    if (dc.Visible)
                        dc.Width = (int)hash[dc.HeaderText];
                }
            }

        }

        public static string GetFieldNote(string tableName, string fieldName)
        {
            // The dictionary is loaded on every call, once per column when headers are changed or
            // exported.
            DataTable fmdt = ConfigHelper.LoadDictionary("字段");
            // Rows are matched on Parent_Name and name only. The val of the first match becomes
            // the note, otherwise the field name is returned unchanged.
            DataRow[] drArray = fmdt.Select(string.Format("Parent_Name='字段' and name='{0}'", fieldName));
            if (drArray.Length == 0)
            {
                return fieldName;
            }
            return drArray[0]["val"].ToString();
        }

        /// <summary>
        /// 根据选择行列名获取单元格的值
        /// </summary>
        /// <param name="dgResult"></param>
        /// <param name="sColumnName"></param>
        /// <returns></returns>
        public static string GetColumnByName(DataGrid dgResult, string sColumnName)
        {
            // CurrentRowIndex is -1 when the grid has no current row.
            int iCurrentRow = dgResult.CurrentRowIndex;
            if (iCurrentRow == -1)
                return string.Empty;
            // The DataSource must be a DataTable itself, or this cast throws.
            DataTable dtResult = (DataTable)dgResult.DataSource;
            int iColumnIndex = dtResult.Columns.IndexOf(sColumnName);
            if (iCurrentRow == -1 || iColumnIndex == -1)
            {
                return string.Empty;
            }
            // The DataGrid indexer is [row, column], the reverse of DataGridView's [column, row]
            // below. The table's column index is assumed to equal the grid column position.
            string sValue = dgResult[iCurrentRow, iColumnIndex].ToString();
            return sValue;
        }

        /// <summary>
        /// 根据选择行列名获取单元格的值
        /// </summary>
        /// <param name="dgResult"></param>
        /// <param name="sColumnName"></param>
        /// <returns></returns>
        public static string GetColumnByName(DataGridView dgResult, string sColumnName)
        {
            // A null grid, no current row or an empty grid returns an empty string.
            if (dgResult == null || dgResult.CurrentRow == null || dgResult.Rows.Count == 0)
                return "";
            int iCurrentRow = dgResult.CurrentRow.Index;
            if (iCurrentRow == -1)
                return string.Empty;
            // The column position comes from the bound DataTable, so the grid columns must be in
            // the table's column order.
            DataTable dtResult = (DataTable)dgResult.DataSource;
            int iColumnIndex = dtResult.Columns.IndexOf(sColumnName);
            if (iCurrentRow == -1 || iColumnIndex == -1)
            {
                return string.Empty;
            }
            //获取值
            string sValue = dgResult[iColumnIndex, iCurrentRow].Value.ToString();
            return sValue;
        }



        /// <summary>
        /// 系统错误弹出,显示错误信息
        /// </summary>
        public static void MessageToErrorFrm(string sMsg)
        {
        }
        /// <summary>
        /// 给用户信息提醒
        /// </summary>
        /// <param name="sMsg"></param>
        public static void MessageToUser(string sMsg)
        {
            // Uses the information icon with the shared 提示 caption.
            MessageToUser(sMsg, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 系统警示
        /// </summary>
        public static void MessageToUserWarning(string sMsg)
        {
            MessageToUser(sMsg, MessageBoxIcon.Warning);
        }
        public static void MessageToUserError(string message)
        {
            // Errors use their own caption instead of going through MessageToUser.
            MessageBox.Show(message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 给用户信息提醒
        /// </summary>
        /// <param name="sMsg"></param>
        public static void MessageToUser(string sMsg,MessageBoxIcon icons)
        {
            MessageBox.Show(sMsg, "提示", MessageBoxButtons.OK, icons);
        }
        /// <summary>
        /// 删除提示
        /// </summary>
        /// <param name="sMsg"></param>
        /// <returns>DialogResult.OK</returns>
        public static DialogResult MessageDelete(string sMsg)
        {
            // Only an exactly empty string gets the default prompt. A null message is passed on as
            // it is.
            if (sMsg == string.Empty)
                sMsg = "确认要删除吗？";
            return MessageBox.Show(sMsg, "4", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);
        }

        /// <summary>
        /// 询问是否？
        /// </summary>
        /// <param name="sMsg"></param>
        /// <returns>DialogResult.OK</returns>
        public static DialogResult MessageQuestion(string sMsg, string sTitle)
        {
            // Callers compare the result with DialogResult.OK to continue.
            return MessageBox.Show(sMsg, sTitle, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question);
        }
        /// <summary>
        /// 带选择的数据表与源表不能变
        /// </summary>
        public static DataTable AddSelectColumn(DataTable dt)
        {
            // The result is a new table, so the source table's schema and rows are left as they
            // are. A null input gives an empty table with no columns.
            DataTable dtPrint = new DataTable("print");
            if (dt != null)
            {
                var column = new DataColumn("选择", typeof(bool));
                // The 选择 column comes first and defaults to false. Merge then adds the source
                // columns after it and copies the rows, so every copied row starts unticked.
                column.DefaultValue = false;
                dtPrint.Columns.Add(column);
                dtPrint.Merge(dt);
            }
            return dtPrint;
        }
        /// <summary>
        /// 运行EXE
        /// </summary>
        /// <param name="sPath"></param>
        public static void ExecApp(string sPath, bool bCloseSelf)
        {
            if (bCloseSelf)
            {
                // The MDI children are gathered into a list first, because closing a form removes
                // it from Application.OpenForms while that collection is being enumerated.
                List<Form> childForms = new List<Form>();
                foreach (Form ff in Application.OpenForms)
                {
                    if (ff.IsMdiChild)
                    {
                        childForms.Add(ff);
                    }
                }
                foreach (Form ff in childForms)
                {
                    ff.Close();
                }
            }

            // An empty path relaunches this executable. Otherwise the trimmed path is taken
            // relative to the startup folder, so "tools\a.exe" becomes StartupPath\tools\a.exe.
            if (sPath == string.Empty)
                sPath = Application.ExecutablePath;
            else
                sPath = Application.StartupPath + "\\" + sPath.Trim();
            // When the file is missing, a warning is shown and the application keeps running, even
            // if its MDI children were already closed above.
            if (!File.Exists(sPath))
            {
                MessageToUser("对不起，您要运行的外部程序不存在，文件名：" + sPath, MessageBoxIcon.Warning);
            }
            else
            {
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo();
                psi.FileName = sPath;
                // The program is started through the shell with the startup folder as its working
                // directory.
                psi.UseShellExecute = true;
                psi.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                System.Diagnostics.Process.Start(psi);
                if (bCloseSelf)
                {
                    // Exit is requested only after Process.Start has returned.
                    Application.Exit();
                }

            }
        }


        public static void ExportToExcel(DataTable dtSource)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "Excel 格式(*.xls)|*.xls|所有文件(*.*)|*.*";
            sf.Title = "导出数据为Excel";
            sf.DefaultExt = "xls";
            // Export runs only if a file is chosen. The result is reported to the user as either
            // completion or failure.
            if (sf.ShowDialog() == DialogResult.OK)
            {
                if (ExportToExcel(sf.FileName, dtSource))
                {
                    MessageToUser("导出Excel完成，如果无法打开Excel文件，请关闭软件后，再试。");
                }
                else
                    MessageToUser("导出Excel失败！", MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 导出数据到指定的Excel文件
        /// </summary>
        /// <param name="sPath"></param>
        /// <param name="dtSource"></param>
        public static bool ExportToExcel(string sPath, DataTable dtSource)
        {
            // A null table returns false without any dialog or Excel instance.
            if (dtSource == null)
                return false;

            System.Threading.Thread.Sleep(500);
            try
            {
                // Each export starts its own Excel instance through COM interop.
                Excel.Application exl = new Excel.ApplicationClass();

                Excel.Workbook workbook = exl.Application.Workbooks.Add(true);
                // Excel collections and cells are 1-based. Cells are written through the
                // application's Cells, that is, the active sheet.
                Excel.Worksheet worksheet = (Excel.Worksheet)workbook.Worksheets[1];
                //写表头
                for (int i = 0; i < dtSource.Columns.Count; i++)
                {
                    // Row 1 gets the field notes for each column, looked up the same way as grid
                    // headers.
                    exl.Cells[1, i + 1] = GetFieldNote(dtSource.TableName, dtSource.Columns[i].ColumnName);
                }

                //如果不加纯数字扫描成1E+09的形式
                int iRow = 2;
                FormWait.StartWait();
                // Matches strings made only of digits.
                Regex reg = new Regex(@"^\d+$");
                foreach(DataRow dr in dtSource.Rows)
                {
                    // Progress is reported against the total row count, using the current sheet
                    // row.
                    FormWait.UpdateWaitPos(dtSource.Rows.Count, 0, iRow);
                    for (int i = 0; i < dtSource.Columns.Count; i++)
                    {
                        string s = string.Format("{0}", dr[i]);
                        // Only string columns whose value is all digits get a leading apostrophe,
                        // which makes Excel keep them as text. For example "0012" stays "0012"
                        // instead of becoming 12. Values of other column types are written as
                        // their formatted strings.
                        if (dtSource.Columns[i].DataType == typeof(string) && reg.IsMatch(s))
                        {
                            s = "'" + s;
                        }
                        exl.Cells[iRow, i+1] = s;
                    }
                    iRow++;
                }
                
                // SaveCopyAs writes the file, then the workbook is closed without saving, so no
                // save prompt appears.
                workbook.SaveCopyAs(sPath);
                worksheet = null;
                workbook.Close(false, null, null);
                exl.Quit();
                // A collection is forced after Quit so that runtime-callable wrappers that are no
                // longer referenced can be finalized.
                GC.Collect();
                FormWait.EndWait();
                return true;
            }
            catch (Exception)
            {
                // Any exception closes the wait form and turns into false. The exception details
                // are discarded.
                FormWait.EndWait();
                return false;
            }
        }
    }
}
