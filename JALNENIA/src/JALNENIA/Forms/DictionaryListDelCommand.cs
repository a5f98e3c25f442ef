/*
 * Deletes the selected data dictionary entry; DoDelete reports success only when
 * SRVDictionary.Delete returns a count above zero, so only then is the list refreshed.
 */
using Base;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 权限操作　删除
    /// </summary>
    public class DictionaryListDelCommand : TetherFormListDelCommand
    {
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_权限操作管理", "删除数据字典", "4", "删除");
        protected override RightInfo RightInfo { get { return rightInfo; } }
        protected override bool DoDelete(string id)
        {
            return SRVDictionary.Delete(id) > 0;
        }
    }
}
