namespace Base.Forms
{
    /// <summary>
    /// 字段选择窗口（框架层名称，沿用 JALNENIA.Forms.FormFieldSel）
    /// </summary>
    public class FormFieldSel : JALNENIA.Forms.FormFieldSel
    {
    }
}
