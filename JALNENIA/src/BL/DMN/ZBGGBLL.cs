/*
 * Reads the void records of a notice by message id, newest first.
 */
using System.Data;
using AldaRia.Dal;

namespace BL.DMN
{
    /// <summary>
    /// 招标公告业务
    /// </summary>
    public class ZBGGBLL
    {
        /// <summary>
        /// 流程对应公告（标段）的作废记录，最近的在前；列 CREATEDATE、OPERATER、ZFYY。没有作废时为 null
        /// </summary>
        public static DataTable FindBDZF(string msgId)
        {
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery(
                "select createdate, operater, zfyy from bdzf where messageid = @MessageId order by createdate desc",
                new Pair("@MessageId", msgId ?? ""));
            // An empty result becomes null, so callers test for null rather than for zero rows.
            return (dt == null || dt.Rows.Count == 0) ? null : dt;
        }
    }
}
