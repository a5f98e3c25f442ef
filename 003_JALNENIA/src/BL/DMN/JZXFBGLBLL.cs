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
        /// 为指定用户类型生成新的用户帐号：类型名加四位顺序号（该类型已用最大顺序号加一）
        /// 招标办负责人的帐号由操作员输入，返回空串
        /// </summary>
        public static string GetYhbh(string userType)
        {
            if (string.IsNullOrEmpty(userType) || userType == "招标办负责人")
                return string.Empty;

            int max = 0;
            DataTable dt = JALNENIA.SRV.CommonSrv.ExecuteQuery("select Code from LZ_Users where Type = @type", new Pair("@type", userType));
            foreach (DataRow row in dt.Rows)
            {
                string code = row[0].ToString();
                int no;
                if (code.StartsWith(userType) && int.TryParse(code.Substring(userType.Length), out no) && no > max)
                    max = no;
            }
            return userType + (max + 1).ToString("0000");
        }
    }
}
