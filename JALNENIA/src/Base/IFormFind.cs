/*
 * Query document contract: beyond the IFormDoc steps it exposes its result grid, its search
 * control, extra FindEntity conditions and a write-only parent key.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JALNENIA;

namespace Base
{
    /// <summary>
    /// 查询文档
    /// </summary>
    public interface IFormFind : IFormDoc
    {
        string FindName { get; }
        string CommandId { get; }
        DataGridView GridView { get; }
        JALNENIA.Forms.UCFindBase UCFind { get; }
        List<FindEntity> AddWhereList { get; }
        string FK { set; }
    }
}
