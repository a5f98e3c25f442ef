using System;
using AldaRia.Dal;

namespace JALNENIA.SRV
{
    /// <summary>
    /// 字段注释 的服务类
    /// </summary>
    public class SRVFieldNote
    {
        /// <summary>
        /// 按Id删除一行字段注释
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>-1：失败 其它：受影响行数</returns>
        public static int Delete(string id)
        {
            // 表名固定，Id 以参数传入
            string strSql = string.Format("delete from {0} where Id = @Id", "LZ_Field_Note");
            return CommonSrv.ExecuteNonQuery(strSql, new Pair("@Id", id));
        }
    }
}
