/*
 * Lists the data-operation states of an edit window. The workflow save step acts only on Add and
 * Edit.
 */
namespace JALNENIA
{
    /// <summary>
    /// 编辑窗口的数据操作状态
    /// </summary>
    public enum LZDataAction
    {
        None,
        Default,
        UnInit,
        Normal,
        View,
        Add,
        Edit,
        AddOrEdit,
        Update,
        Delete,
        Audit,
        Print,
        AfterCommit
    }
}
