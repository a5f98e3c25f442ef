namespace BL.Forms.Controls
{
    /// <summary>
    /// 发包方案（标段信息）：显示报建项目的一条 fbfa 记录
    /// </summary>
    public class UCEditFBFA : UCEditRow
    {
        public UCEditFBFA() : base("fbfa")
        {
        }

        /// <summary>
        /// 是否允许编辑发包方案
        /// </summary>
        public void isEnableBtn(bool enable)
        {
            SetReadOnly(!enable);
        }
    }
}
