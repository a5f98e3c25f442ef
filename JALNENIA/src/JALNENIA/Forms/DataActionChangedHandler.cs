namespace JALNENIA.Forms
{
    /// <summary>
    /// 数据操作动作改变事件（UCEditBase.ActionChanged）
    /// </summary>
    public delegate void DataActionChangedHandler(object sender, DataActionEventArgs e);
}
