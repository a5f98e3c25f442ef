/*
 * Static helpers the business forms call directly: saving an entity through the shared service,
 * reading one value from the first matching row, and turning loose date text into a DateTime, with
 * DateTime.MinValue as the "no date" result.
 */
using System;
using System.Data;
using System.Globalization;
using AldaRia.Dal;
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
            // SaveOrUpdate's affected-row count becomes a bool; a count of zero or less gives
            // false.
            return JALNENIA.SRV.CommonSrv.SaveOrUpdate(dmn) > 0;
        }

        /// <summary>
        /// 取表中某字段等于给定值的第一行的一个字段，如 ExecuteScalarStr("fbfa", "id", "bjbh", bjbh)；没有时为 null
        /// </summary>
        public static string ExecuteScalarStr(string tableName, string selFieldName, string fieldName, string fieldValue)
        {
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery(
                string.Format("select {0} from {1} where {2} = @Value", selFieldName, tableName, fieldName),
                new Pair("@Value", fieldValue ?? ""));
            // No table, no rows, or a database NULL in the first cell all give null, so callers
            // cannot tell these cases apart.
            if (dt == null || dt.Rows.Count == 0 || dt.Rows[0][0] == DBNull.Value) return null;
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// 把日期文本（按当前区域格式，或 yyyyMMddHHmmss、yyyyMMdd）转为日期；无法识别时为 DateTime.MinValue
        /// </summary>
        public static DateTime FormatDateTimeByString(string text)
        {
            DateTime date;
            if (string.IsNullOrEmpty(text)) return DateTime.MinValue;
            // Current-culture parsing comes first; only text it rejects, such as a bare yyyyMMdd
            // run of digits, reaches the exact patterns.
            if (DateTime.TryParse(text, out date)) return date;
            if (DateTime.TryParseExact(text.Trim(), new string[] { "yyyyMMddHHmmss", "yyyyMMdd" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
            return DateTime.MinValue;
        }
    }
}
