/*
 * Filters every found table through its default view, hiding rows with a null HandledTime and
 * sorting by that column in ascending order. A null table, or one lacking that column, is left as
 * is.
 */
namespace JALNENIA.Forms
{
    /// <summary>
    /// 工作历史查询面板：按 FindName（WorkflowHistory）和附加条件（MessageId）查处理记录；
    /// 只列出已处理的记录（暂存的意见不列），按处理时间先后排列
    /// </summary>
    public class UCFindWorkflowHistory : UCFindBase
    {
        public UCFindWorkflowHistory()
        {
            // 先于窗口订阅，窗口绑定表格时已排好序
            OnFoundChanged += new FoundChangedHandler(SortHandled);
        }

        private void SortHandled(object sender, FoundEventArgs e)
        {
            if (e.Data == null || !e.Data.Columns.Contains("HandledTime")) return;
            e.Data.DefaultView.RowFilter = "HandledTime IS NOT NULL";
            e.Data.DefaultView.Sort = "HandledTime";
        }
    }
}
