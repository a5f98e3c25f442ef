using System.Data;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace AldaRia.Dal
{
    /// <summary>
    /// 数据集格式处理：内存分页、转XML，以及还原Web服务返回的字节数据。
    ///
    /// Web服务返回数据的格式（服务端须按此打包）：
    /// 1. WSLZDalZip / WSLZDalByte 的 ExecuteXml* 方法：分页后的XML文本（DataSet2Xml 的结果）
    ///    按 UTF-8 编码，再用 GZipStream 压缩，返回压缩后的字节。由 TextRetrieveZip 还原。
    /// 2. WSLZDalZip 的 ExecuteQuery* 方法：数据集用 DataSet.WriteXml(流, XmlWriteMode.WriteSchema)
    ///    以 UTF-8 写出（含架构，列类型得以保留），写入 GZipStream 压缩，返回压缩后的字节；
    ///    *Paged 方法先在服务端用 Paged 分页再打包。由 RetrieveZip 还原。
    /// 3. WSLZDalByte 的 ExecuteQuery* 方法：数据集设 RemotingFormat = SerializationFormat.Binary
    ///    后用 BinaryFormatter 序列化，返回序列化的字节（不再压缩）。由 Retrieve 还原。
    /// 服务返回 null 或空数组时，还原结果为 null。
    /// </summary>
    public static class DataFormatter
    {
        /// <summary>
        /// 对已取回的数据集分页：返回第 pageInfo.Num 页（从0开始），每页 pageInfo.Size 行，
        /// 即每个表的第 [Num*Size, Num*Size+Size) 行，表结构与表名不变。
        /// </summary>
        public static DataSet Paged(DataSet ds, PagedInfo pageInfo)
        {
            DataSet page = ds.Clone();
            int start = pageInfo.Num * pageInfo.Size;
            int end = start + pageInfo.Size;
            foreach (DataTable table in ds.Tables)
            {
                DataTable target = page.Tables[table.TableName];
                for (int i = start; i < end && i < table.Rows.Count; i++)
                {
                    target.ImportRow(table.Rows[i]);
                }
            }
            return page;
        }

        /// <summary>
        /// 数据集转为XML文本（不含架构）
        /// </summary>
        public static string DataSet2Xml(DataSet ds)
        {
            return ds.GetXml();
        }

        /// <summary>
        /// 还原 WSLZDalZip 返回的数据集（GZip 压缩的含架构XML）
        /// </summary>
        public static DataSet RetrieveZip(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;

            DataSet ds = new DataSet();
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            {
                ds.ReadXml(zip, XmlReadMode.ReadSchema);
            }
            return ds;
        }

        /// <summary>
        /// 还原 GZip 压缩的 UTF-8 文本
        /// </summary>
        public static string TextRetrieveZip(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;

            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zip, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 还原 WSLZDalByte 返回的数据集（BinaryFormatter 二进制格式）
        /// </summary>
        public static DataSet Retrieve(byte[] data)
        {
            if (data == null || data.Length == 0)
                return null;

            using (MemoryStream ms = new MemoryStream(data))
            {
                return (DataSet)new BinaryFormatter().Deserialize(ms);
            }
        }

        /// <summary>
        /// 取数据集第一个表第一行第一列的文本；没有表、行或列，或值为 DBNull 时为 null
        /// </summary>
        public static string FirstCellText(DataSet ds)
        {
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Columns.Count == 0)
            {
                return null;
            }
            object val = ds.Tables[0].Rows[0][0];
            return (val == null || val == System.DBNull.Value) ? null : val.ToString();
        }
    }
}
