/*
 * Implements ICommands through a web-service proxy in lzws whose query calls return DataSets
 * directly, so no reply conversion is needed. The paged overloads fetch the full unpaged result
 * and then let DataFormatter.Paged cut it by pageInfo on the client side. The proxy is created
 * lazily, its Url is reset from config.ConnectString on every call, and it is shared by all calls
 * on the instance. Credentials kept in cred are attached by InitCredentialData or Init. Dispose
 * drops the proxy, and a later call creates a new one without the header.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace AldaRia.Dal
{
    /// <summary>
    /// 执行WSDL的Command类
    /// </summary>
    public class WsdlCommandsOld : ICommands
    {
        /// <summary>
        /// The single shared proxy. Its Url and credential header persist between calls until
        /// Dispose clears it.
        /// </summary>
        WSLZDal lzws;
        /// <summary>
        /// Reuses one proxy and returns the same object held in lzws. Init relies on that when it
        /// sets the header through lzws.
        /// </summary>
        private IWsdlCommands CreateCommand(ConfigSet config)
        {
            if (lzws == null)
            {
                lzws = new WSLZDal();
            }
            // The Url is set on every call, so an existing proxy follows each call's config.
            lzws.Url = config.ConnectString;
            return lzws;
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // The proxy returns a DataSet, which is passed back unchanged.
            return wsCmd.ExecuteQueryCmdText(commandText);
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return wsCmd.ExecuteQueryCmdTextParams(commandText, paramArray);
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return wsCmd.ExecuteQuery(commandText, commandType, paramArray);
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // The service call has no paging, so the whole result is transferred. Paged then
            // applies pageInfo to it locally, which means the transfer size does not shrink with
            // the page size.
            return DataFormatter.Paged(wsCmd.ExecuteQueryCmdText(commandText), pageInfo);
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return DataFormatter.Paged(wsCmd.ExecuteQueryCmdTextParams(commandText, paramArray), pageInfo);
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // Same local paging as above, applied to the command-type query.
            return DataFormatter.Paged(wsCmd.ExecuteQuery(commandText, commandType, paramArray), pageInfo);
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return "";
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return "";
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return "";
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return null;
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return null;
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return null;
        }

        public int ExecuteNonQuery(ConfigSet config, string commandText)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // The count comes straight from the service.
            return wsCmd.ExecuteNonQueryCmdText(commandText);
        }

        public int ExecuteNonQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return wsCmd.ExecuteNonQuery(commandText, commandType, paramArray);
        }

        public object ExecuteScalar(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            return null;
        }

        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return wsCmd.ExecuteScalarInt(commandText, commandType);
        }

        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // The parameterised scalar goes to its own service method, not through a query.
            return wsCmd.ExecuteScalarIntParams(commandText, commandType, pairArray);
        }

        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return wsCmd.ExecuteScalarStr(commandText, commandType);
        }

        /// <summary>
        /// Unlike the other ExecuteScalarStr overload, this one goes through the four-argument
        /// ExecuteQuery. That overload calls CreateCommand again, so the Url still comes from
        /// config.
        /// </summary>
        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
        {
            // The pairArray is sent through a query call; the first cell of the result is returned.
            return DataFormatter.FirstCellText(ExecuteQuery(config, commandText, commandType, pairArray));
        }

        public int TransactionCommit(ConfigSet config, string[] cmdList)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // The commands are sent as one array in one call, and the service's int result is
            // returned.
            return wsCmd.TransactionCommit(cmdList);
        }

        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return wsCmd.TransactionCommitLevel(level, cmdList);
        }

        public int TransactionCommit(ConfigSet config, string[] cmdList, Pair[][] pairList)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            return wsCmd.TransactionCommitParams(cmdList, pairList);
        }

        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList, Pair[][] pairList)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // The level, commands and their parameter arrays travel together in one service call.
            return wsCmd.TransactionCommitParamsLevel(level, cmdList, pairList);
        }

        public int Update(ConfigSet config, DataSet dataSetIn)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            // dataSetIn is sent whole, and the service's result count is returned.
            return wsCmd.Update(dataSetIn);
        }

        /// <summary>
        /// After Dispose, the next call creates a fresh proxy. That proxy has no header until
        /// InitCredentialData or Init runs.
        /// </summary>
        public void Dispose()
        {
            if (lzws != null)
            {
                lzws.Dispose();
            }
            lzws = null;
        }

        /// <summary>
        /// Kept for the instance's lifetime and changed in place by InitCredentialData, so a proxy
        /// that already holds it sends the updated values.
        /// </summary>
        private CredentialSoapHeader cred = new CredentialSoapHeader();

        /// <summary>
        /// 保存凭据并挂到代理上（代理尚未创建时先创建，CreateCommand 随后复用它），此后每次调用都带此头。
        /// </summary>
        public void InitCredentialData(string userId, byte[] data)
        {
            cred.UserId = userId;
            cred.Data = data;
            if (lzws == null)
            {
                lzws = new WSLZDal();
            }
            lzws.CredentialSoapHeaderValue = cred;
        }

        /// <summary>
        /// p1 to p4 are forwarded unchanged. The header is set after CreateCommand so that a proxy
        /// rebuilt after Dispose still sends cred.
        /// </summary>
        public byte[] Init(ConfigSet config, string p1, byte[] p2, string p3, byte[] p4)
        {
            IWsdlCommands wsCmd = CreateCommand(config);
            lzws.CredentialSoapHeaderValue = cred;
            return wsCmd.Init(p1, p2, p3, p4);
        }
    }
}
