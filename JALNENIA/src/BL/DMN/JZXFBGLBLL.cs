/*
 * Generates the next account code for a user type by scanning the existing LZ_Users codes.
 */
using System.Data;
using AldaRia.Dal;

namespace BL.DMN
{
    /// <summary>
    /// 竞争性发包用户管理
    /// </summary>
    public class JZXFBGLBLL
    {
        /// <summary>
        /// 为指定用户类型生成新的用户帐号：类型名加四位顺序号（以该类型名开头的帐号中最大顺序号加一）。
        /// 招标办负责人的帐号由操作员输入；不是“用户类型”字典中的类型（如下拉框绑定数据时传来的
        /// System.Data.DataRowView）不生成帐号。这两种情况返回空串
        /// </summary>
        public static string GetYhbh(string userType)
        {
            if (string.IsNullOrEmpty(userType) || userType == "招标办负责人")
                return string.Empty;
            if (JALNENIA.SRV.CommonSrv.ExecuteQuery("select val from dictionary where oftype = @oftype and val = @type",
                    new Pair("@oftype", "用户类型"), new Pair("@type", userType)).Rows.Count == 0)
                return string.Empty;

            int max = 0;
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery("select Code from LZ_Users where Code like @prefix", new Pair("@prefix", userType + "%"));
            foreach (DataRow row in dt.Rows)
            {
                string code = row[0].ToString();
                int no;
                // LIKE only narrows the rows; the StartsWith and numeric checks keep codes whose
                // remainder is all digits, so for type T the codes T0003, T0012 and Tabc give max
                // 12 and the result T0013.
                if (code.StartsWith(userType) && int.TryParse(code.Substring(userType.Length), out no) && no > max)
                    max = no;
            }
            // With no matches the result is T0001; past 9999 the number grows to five digits.
            return userType + (max + 1).ToString("0000");
        }
    }
}
