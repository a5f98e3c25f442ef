namespace JALNENIA.Forms
{
    /// <summary>
    /// 查询到数据事件（UCFindBase.OnFoundChanged）
    /// </summary>
    public delegate void FoundChangedHandler(object sender, FoundEventArgs e);
}
