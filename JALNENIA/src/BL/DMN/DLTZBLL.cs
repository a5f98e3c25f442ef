/*
 * Keeps one company-seal record per company in DLTZ: an upload writes the image and resets the
 * audit state to '0', an audit sets it to '1' or '2', and the list query turns those codes into
 * display text, showing any other value as pending. The image check and the image read use the
 * same Qybh key. A missing record makes each method return a flag, null or an empty result rather
 * than throw.
 */
using System;
using System.Data;
using AldaRia.Dal;

namespace BL.DMN
{
    /// <summary>
    /// 公章备案（表 DLTZ：企业编号、上传人、公章图片、审核状态）
    /// </summary>
    public class DLTZBLL
    {
        /// <summary>
        /// 上传企业的公章图片：已有备案则替换，否则新增；重新上传的备案回到待审核状态
        /// </summary>
        public bool AddDLTZInfo(string qybh, string uid, byte[] gif)
        {
            // The same parameter array serves both the update and the insert fallback.
            Pair[] pairs = new Pair[] { new Pair("@qybh", qybh), new Pair("@uid", uid), new Pair("@gif", gif) };
            int rst = JALNENIA.SRV.CommonSrv.ExecuteNonQuery(
                "update DLTZ set Uid = @uid, Gif = @gif, State = '0' where Qybh = @qybh", pairs);
            // Zero updated rows means the company has no record yet, so a new one is inserted; a
            // successful update skips the insert.
            if (rst == 0)
            {
                rst = JALNENIA.SRV.CommonSrv.ExecuteNonQuery(
                    "insert into DLTZ (Qybh, Uid, Gif, State) values (@qybh, @uid, @gif, '0')", pairs);
            }
            return rst > 0;
        }

        /// <summary>
        /// 企业是否已上传公章图片：1 有，0 无
        /// </summary>
        public int CheckDLTZPic(string qybh)
        {
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery(
                "select count(*) from DLTZ where Qybh = @qybh and Gif is not null", new Pair("@qybh", qybh));
            // count(*) without grouping yields one row, so Rows[0] exists even when no record
            // matches.
            return Convert.ToInt32(dt.Rows[0][0]) > 0 ? 1 : 0;
        }

        /// <summary>
        /// 读取企业的公章图片，没有时返回 null
        /// </summary>
        public byte[] RedDLTZPic(string qybh)
        {
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery(
                "select Gif from DLTZ where Qybh = @qybh", new Pair("@qybh", qybh));
            if (dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value)
                return null;
            return (byte[])dt.Rows[0][0];
        }

        /// <summary>
        /// 公章备案列表（企业名称、上传人姓名、审核状态）
        /// </summary>
        public DataTable GetDLTZList()
        {
            return JALNENIA.SRV.CommonSrv.ExecuteQuery(
                "select d.Qybh, q.Qymc, q.Jgdm, d.Uid, u.Name as Uname, " +
                "case d.State when '1' then '审核通过' when '2' then '审核不通过' else '待审核' end as Shzt " +
                "from DLTZ d left join Qy_List q on d.Qybh = q.Qybh " +
                "left join LZ_Users u on d.Uid = u.Code order by d.State, d.Qybh");
        }

        /// <summary>
        /// 审核公章备案：state 为 "1" 通过、"2" 不通过
        /// </summary>
        public bool AuditDLTZ(string qybh, string state)
        {
            return JALNENIA.SRV.CommonSrv.ExecuteNonQuery("update DLTZ set State = @state where Qybh = @qybh",
                new Pair("@state", state), new Pair("@qybh", qybh)) > 0;
        }
    }
}
