/*
 * Maps a workflow message id to "first-stage flow id,announcement id,registration number" with one
 * union query, reading only its first row; when nothing matches it returns "".
 */
using System.Data;
using AldaRia.Dal;
using JALNENIA.SRV;

namespace JALNENIA.WF
{
    /// <summary>
    /// 流程与招标编号的对应
    /// </summary>
    public class SRVCode
    {
        /// <summary>
        /// 流程对应的“首阶段流程Id,公告编号,报建编号”：
        /// 公告本身的流程（zbgg.messageid）首阶段流程Id为空；标段流程（zbgg_bd.id）取其公告的流程为首阶段。
        /// 流程与公告无关时为空串。
        /// </summary>
        public static string GetGGBHByMessageId(string msgId)
        {
            DataTable dt = CommonSrv.ExecuteQuery(
                "select '' as firstid, z.id as ggbh, z.bjbh from zbgg z where z.messageid = @Id " +
                "union all " +
                "select z.messageid, bd.ggbh, z.bjbh from zbgg_bd bd join zbgg z on z.id = bd.ggbh where bd.id = @Id",
                new Pair("@Id", msgId ?? ""));
            if (dt == null || dt.Rows.Count == 0) return "";
            DataRow row = dt.Rows[0];
            // For example, take announcement G1 with bjbh B1. Its own flow gives ",G1,B1", and a
            // section flow gives "M,G1,B1", where M is G1's messageid.
            return string.Format("{0},{1},{2}", row["firstid"], row["ggbh"], row["bjbh"]);
        }
    }
}
