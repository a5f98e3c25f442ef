/*
 * Two direct SQL updates for user maintenance: one rewrites a competitive-contracting user's
 * profile matched by account code, the other sets the state flag of a login user matched by Id.
 */
using AldaRia.Dal;

namespace BL.DMN
{
    /// <summary>
    /// 竞争性发包用户与登录用户的维护
    /// </summary>
    public class JZSFBBLL
    {
        /// <summary>
        /// 按用户编号（登录帐号）更新竞争性发包用户
        /// </summary>
        public static int UpdateJZXFBUser(DMNJZXFBMMGL dmn)
        {
            // Returns the affected-row count: zero when no row has that Yhbh, more than one if
            // several rows share it; each null field is sent as an empty string.
            return JALNENIA.SRV.CommonSrv.ExecuteNonQuery(
                "update JZXFBMMGL set Yhlx = @yhlx, Yhxm = @yhxm, Sfzhm = @sfzhm, Yddh = @yddh, Dwbh = @dwbh, Dwdh = @dwdh, Szdw = @szdw, Szmm = @szmm, State = @state where Yhbh = @yhbh",
                new Pair("@yhlx", dmn.Yhlx ?? ""), new Pair("@yhxm", dmn.Yhxm ?? ""), new Pair("@sfzhm", dmn.Sfzhm ?? ""),
                new Pair("@yddh", dmn.Yddh ?? ""), new Pair("@dwbh", dmn.Dwbh ?? ""), new Pair("@dwdh", dmn.Dwdh ?? ""),
                new Pair("@szdw", dmn.Szdw ?? ""), new Pair("@szmm", dmn.Szmm ?? ""), new Pair("@state", dmn.State ?? ""),
                new Pair("@yhbh", dmn.Yhbh ?? ""));
        }

        /// <summary>
        /// 设置登录用户的审核状态（"1" 已审核，"0" 未审核）
        /// </summary>
        public static bool UpdateLz_UserState(string state, string userId)
        {
            return JALNENIA.SRV.CommonSrv.ExecuteNonQuery("update LZ_Users set State = @state where Id = @id",
                new Pair("@state", state), new Pair("@id", userId)) > 0;
        }
    }
}
