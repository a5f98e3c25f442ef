/*
 * Looks up one row of the zbgg_bd table by its id and returns that row's ggbh and bdbh columns as
 * a key/value pair (ggbh as key, bdbh as value).
 */
using System;
using System.Collections.Generic;
using JALNENIA.DMN;
using System.Data;
using JALNENIA.SRV;

namespace AldaRia.Rights.SRV
{
    public class SRVZgsc
    {
        /// <summary>
        /// 根据信息ID获取公告的编号和标段编号
        /// </summary>
        /// <param name="MessaeId">信息ID</param>
        /// <returns>公告编号和标段编号</returns>
        public static KeyValuePair<string, string> GetGgbhAndBdbhByMessageId(string MessaeId)
        {
            string ggbh = "";

            string bdbh = "";

            // Single quotes in the id are doubled before it is put into the SQL text, and a null
            // id becomes an empty string.
            string sql = string.Format("select * from zbgg_bd where id='{0}'", (MessaeId ?? "").Replace("'", "''"));

            DataTable dt = CommonSrv.ExecuteQuery(sql);

            // A pair is read only when exactly one row matches; zero or several rows give an empty
            // pair.
            if (dt.Rows.Count == 1)
            {
                ggbh = dt.Rows[0]["ggbh"].ToString();

                bdbh = dt.Rows[0]["bdbh"].ToString();

                return new KeyValuePair<string, string>(ggbh, bdbh);
            }
            else
            {
                return new KeyValuePair<string, string>("", "");
            }
        }
    }
}
