using System.Data;
using AldaRia.Dal;

namespace BL.SRV
{
    /// <summary>
    /// 业务层公共函数
    /// </summary>
    public class CommFun
    {
        /// <summary>
        /// 公告的发布方式（公开招标 / 竞争性发包 / 邀请招标）；公告不存在时为 null
        /// </summary>
        /// <param name="ggbh">公告编号（zbgg.id）</param>
        public static string GetFbfs(string ggbh)
        {
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery("select fbfs from zbgg where id = @Id", new Pair("@Id", ggbh ?? ""));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0]["fbfs"].ToString();
        }
    }
}
