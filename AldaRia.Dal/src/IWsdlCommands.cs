/*
 * Adds the query calls of the older service, which return a DataSet directly with no DataFormatter
 * step.
 */
using System.Data;

namespace AldaRia.Dal
{
    /// <summary>
    /// 旧版Web服务（WSLZDal）：查询直接返回数据集
    /// </summary>
    public interface IWsdlCommands : IWsdlBase
    {
        DataSet ExecuteQueryCmdText(string commandText);

        DataSet ExecuteQueryCmdTextParams(string commandText, Pair[] paramArray);

        DataSet ExecuteQuery(string commandText, CommandType commandType, Pair[] paramArray);
    }
}
