/*
 * Static pass-throughs to JALNENIA.SRV.CommonSrv; only Save adds logic, turning the affected-row
 * count into a bool.
 */
using System.Data;
using JALNENIA;

namespace BL.SRV
{
    /// <summary>
    /// 业务层公共数据服务，交由 JALNENIA.SRV.CommonSrv 访问数据库
    /// </summary>
    public class CommonSrv
    {
        public static DataTable ExecuteQuery(string cmdText)
        {
            return JALNENIA.SRV.CommonSrv.ExecuteQuery(cmdText);
        }

        public static string ExecuteScalarStr(string cmdText)
        {
            return JALNENIA.SRV.CommonSrv.ExecuteScalarStr(cmdText);
        }

        /// <summary>
        /// 保存（新增或修改）一个实体
        /// </summary>
        public static bool Save(IIdentifiedBase dmn)
        {
            // A count of zero or less gives false, as in BaseBLL.Save.
            return JALNENIA.SRV.CommonSrv.SaveOrUpdate(dmn) > 0;
        }
    }
}
