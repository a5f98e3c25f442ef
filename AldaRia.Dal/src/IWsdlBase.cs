/*
 * Declares the service calls whose results come back as plain values rather than packed bytes, so
 * code can use any of the proxies through one type. WSLZDalBase implements each of them with a
 * SOAP Invoke of the same name and casts the first result.
 */
using System.Data;

namespace AldaRia.Dal
{
    /// <summary>
    /// Web服务代理的公共方法（WSLZDal、WSLZDalZip、WSLZDalByte 都有，返回值不经打包）
    /// </summary>
    public interface IWsdlBase
    {
        int ExecuteNonQueryCmdText(string commandText);

        int ExecuteNonQuery(string commandText, CommandType commandType, Pair[] paramArray);

        int ExecuteScalarInt(string commandText, CommandType commandType);

        int ExecuteScalarIntParams(string commandText, CommandType commandType, Pair[] paramArray);

        string ExecuteScalarStr(string commandText, CommandType commandType);

        int TransactionCommit(string[] cmdList);

        /// <summary>
        /// The isolation level is sent to the service along with the command list, unchanged.
        /// </summary>
        int TransactionCommitLevel(IsolationLevel level, string[] cmdList);

        int TransactionCommitParams(string[] cmdList, Pair[][] pairList);

        int TransactionCommitParamsLevel(IsolationLevel level, string[] cmdList, Pair[][] pairList);

        int Update(DataSet dataSetIn);

        byte[] Init(string p1, byte[] p2, string p3, byte[] p4);
    }
}
