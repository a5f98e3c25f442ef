using JALNENIA;

namespace BL.DMN
{
    /// <summary>
    /// 业务层公共操作，交由 JALNENIA.SRV.CommonSrv 访问数据库
    /// </summary>
    public class BaseBLL
    {
        /// <summary>
        /// 保存（新增或修改）一个实体
        /// </summary>
        public static bool Save(IIdentifiedBase dmn)
        {
            return JALNENIA.SRV.CommonSrv.SaveOrUpdate(dmn) > 0;
        }
    }
}
