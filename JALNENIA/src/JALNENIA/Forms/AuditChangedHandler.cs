namespace JALNENIA.Forms
{
    /// <summary>
    /// 审核状态改变事件（UCEditBase.AuditStateChanged）
    /// </summary>
    public delegate void AuditChangedHandler(object sender, AuditEventArgs e);
}
