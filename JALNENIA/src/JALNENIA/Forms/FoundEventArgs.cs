/*
 * Wraps a query-result DataTable as event arguments by passing it to EventArgsFound.
 */
using System.Data;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 查询到数据事件参数：Data 为查询结果（可为 null）
    /// </summary>
    public class FoundEventArgs : EventArgsFound
    {
        public FoundEventArgs(DataTable found)
            : base(found)
        {
        }
    }
}
