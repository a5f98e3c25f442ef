// Stand-in for Microsoft Excel (a host program) and its interop assembly: only the members
// JALNENIA.Forms.UCGUIHelper.ExportToExcel calls. The workbook lives in memory; SaveCopyAs writes
// the cells of its first worksheet to the chosen file as tab-separated text (UTF-8).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>Excel 程序。</summary>
    public interface Application
    {
        Application Application { get; }
        Workbooks Workbooks { get; }
        /// <summary>活动工作表（最近新建的工作簿的第一张表）的单元格。</summary>
        Range Cells { get; }
        void Quit();
    }

    public class ApplicationClass : Application
    {
        private readonly Workbooks workbooks = new Workbooks();

        public Application Application
        {
            get { return this; }
        }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        public Range Cells
        {
            get
            {
                if (workbooks.Active == null) throw new InvalidOperationException("没有打开的工作簿。");
                return ((Worksheet)workbooks.Active.Worksheets[1]).Cells;
            }
        }

        public void Quit()
        {
            // Only the active workbook is dropped, whereas Excel's Quit ends the Excel application
            // itself.
            workbooks.Active = null;
        }
    }

    public class Workbooks
    {
        internal Workbook Active { get; set; }

        /// <summary>新建工作簿（含一张空工作表），成为活动工作簿。</summary>
        public Workbook Add(object template)
        {
            // The template argument is ignored here, whereas in Excel it can name a file or sheet
            // type for the new workbook to be based on.
            Active = new Workbook();
            return Active;
        }
    }

    public class Workbook
    {
        private readonly Sheets worksheets = new Sheets();

        public Sheets Worksheets
        {
            get { return worksheets; }
        }

        /// <summary>把第一张工作表写成制表符分隔的文本文件。</summary>
        public void SaveCopyAs(object filename)
        {
            Range cells = ((Worksheet)worksheets[1]).Cells;
            StringBuilder text = new StringBuilder();
            for (int row = 1; row <= cells.RowCount; row++)
            {
                for (int column = 1; column <= cells.ColumnCount; column++)
                {
                    if (column > 1) text.Append('\t');
                    text.Append(cells.Text(row, column));
                }
                text.Append("\r\n");
            }
            File.WriteAllText(Convert.ToString(filename), text.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// This body is empty, unlike Excel, where Close closes the workbook and saves it when
        /// saveChanges is true; here the workbook stays active until Quit or the next Add.
        /// </summary>
        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly List<Worksheet> sheets = new List<Worksheet> { new Worksheet() };

        /// <summary>按序号（从 1 起）取工作表。</summary>
        public object this[object index]
        {
            get { return sheets[Convert.ToInt32(index) - 1]; }
        }
    }

    public class Worksheet
    {
        private readonly Range cells = new Range();

        public Range Cells
        {
            get { return cells; }
        }
    }

    /// <summary>单元格区域：按行号、列号（从 1 起）读写。</summary>
    public class Range
    {
        private readonly Dictionary<long, object> values = new Dictionary<long, object>();

        internal int RowCount { get; private set; }
        internal int ColumnCount { get; private set; }

        public object this[object rowIndex, object columnIndex]
        {
            get
            {
                object value;
                return values.TryGetValue(Key(rowIndex, columnIndex), out value) ? value : null;
            }
            set
            {
                int row = Convert.ToInt32(rowIndex);
                int column = Convert.ToInt32(columnIndex);
                if (row < 1 || column < 1) throw new ArgumentOutOfRangeException("rowIndex", "行号、列号从 1 开始。");
                values[Key(row, column)] = value;
                RowCount = Math.Max(RowCount, row);
                ColumnCount = Math.Max(ColumnCount, column);
            }
        }

        /// <summary>单元格文字；开头的单引号同 Excel 只表示按文本存放，不属于文字；制表符和换行换成空格，以免打乱文件的行列。</summary>
        internal string Text(int row, int column)
        {
            object value = this[row, column];
            string text = value == null ? "" : Convert.ToString(value);
            if (text.StartsWith("'")) text = text.Substring(1);
            return text.Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
        }

        private static long Key(object rowIndex, object columnIndex)
        {
            return (long)Convert.ToInt32(rowIndex) << 32 | (uint)Convert.ToInt32(columnIndex);
        }
    }
}
