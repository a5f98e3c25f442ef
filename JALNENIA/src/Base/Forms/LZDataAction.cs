namespace Base.Forms
{
    /// <summary>
    /// 业务模块编辑控件（BL.* 的 UCEditBJ、UCEditFBFA）的编辑状态
    /// </summary>
    public enum LZDataAction
    {
        /// <summary>未指定，可编辑</summary>
        None,
        /// <summary>只读查看</summary>
        View
    }
}
