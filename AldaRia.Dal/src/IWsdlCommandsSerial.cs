/*
 * Declares the query calls whose results arrive as byte arrays that DataFormatter must unpack. The
 * names match IWsdlCommands but the return types differ, so one class cannot implement both.
 */
using System.Data;

namespace AldaRia.Dal
{
    /// <summary>
    /// 返回字节的Web服务（WSLZDalZip、WSLZDalByte）：查询结果打包为字节，由 DataFormatter 还原
    /// </summary>
    public interface IWsdlCommandsSerial : IWsdlBase
    {
        byte[] ExecuteQueryCmdText(string commandText);

        byte[] ExecuteQueryCmdTextParams(string commandText, Pair[] paramArray);

        byte[] ExecuteQuery(string commandText, CommandType commandType, Pair[] paramArray);

        /// <summary>
        /// The Paged variants send PagedInfo so the service pages the rows before packing them.
        /// </summary>
        byte[] ExecuteQueryCmdTextPaged(PagedInfo pageInfo, string commandText);

        byte[] ExecuteQueryCmdTextParamsPaged(PagedInfo pageInfo, string commandText, Pair[] paramArray);

        byte[] ExecuteQueryPaged(PagedInfo pageInfo, string commandText, CommandType commandType, Pair[] paramArray);

        /// <summary>
        /// The Xml variants return GZip-compressed UTF-8 XML without schema, which TextRetrieveZip
        /// turns back into a string.
        /// </summary>
        byte[] ExecuteXmlCmdTextPaged(PagedInfo pageInfo, string commandText);

        byte[] ExecuteXmlCmdTextParamsPaged(PagedInfo pageInfo, string commandText, Pair[] paramArray);

        byte[] ExecuteXmlPaged(PagedInfo pageInfo, string commandText, CommandType commandType, Pair[] paramArray);
    }
}
