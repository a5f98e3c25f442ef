using BL.Forms.Controls;

namespace BL_ZBTB_BJ.Forms.Controls
{
    /// <summary>
    /// 报建：显示一条 bj 记录
    /// </summary>
    public class UCEditBJ : UCEditRow
    {
        public UCEditBJ() : base("bj")
        {
        }

        /// <summary>
        /// 审定后只读：readOnly 为 true 时转为查看状态，否则可编辑
        /// </summary>
        public void ChangedAudtiAction(bool readOnly)
        {
            Action = readOnly ? Base.Forms.LZDataAction.View : Base.Forms.LZDataAction.None;
        }
    }
}
