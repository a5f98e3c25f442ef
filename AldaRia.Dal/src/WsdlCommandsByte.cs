/*
 * Implements ICommands by forwarding every call to one web-service proxy kept in lzws, whose Url
 * is reset to config.ConnectString on each call. Query replies are converted to a DataSet by
 * DataFormatter.Retrieve, and XML replies to a string by DataFormatter.TextRetrieveZip. Paging is
 * sent to the service as pageInfo and is not applied locally. Credentials live in cred and are
 * attached to the proxy by InitCredentialData or Init. After Dispose, the next call builds a fresh
 * proxy that has no header until one of those two methods runs again.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;

namespace AldaRia.Dal
{
    /// <summary>
    /// 执行WSDL的Command类
    /// </summary>
    public class WsdlCommandsByte : ICommands
    {
        /// <summary>
        /// The single proxy shared by every call on this instance. It is created lazily and only
        /// replaced after Dispose, so its Url and credential header are shared state across calls.
        /// </summary>
        WSLZDalByte lzws;

        /// <summary>
        /// Returns the same object that is stored in lzws, typed as the interface. Init depends on
        /// this when it sets the header through lzws and then calls through wsCmd.
        /// </summary>
        private IWsdlCommandsSerial CreateCommand(ConfigSet config)
        {
            if (lzws == null)
            {
                lzws = new WSLZDalByte();
            }
            // The Url is overwritten even when the proxy already exists, because each call may
            // pass a different config. The endpoint is therefore always the one from the latest
            // call.
            lzws.Url = config.ConnectString;
            return lzws;
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            // The service does not return a DataSet here. Retrieve builds the DataSet from the
            // reply.
            return DataFormatter.Retrieve(wsCmd.ExecuteQueryCmdText(commandText));
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return DataFormatter.Retrieve(wsCmd.ExecuteQueryCmdTextParams(commandText, paramArray));
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return DataFormatter.Retrieve(wsCmd.ExecuteQuery(commandText, commandType, paramArray));
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            // pageInfo goes to the service with the query, so only the service's paged reply
            // passes through Retrieve.
            return DataFormatter.Retrieve(wsCmd.ExecuteQueryCmdTextPaged(pageInfo, commandText));
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return DataFormatter.Retrieve(wsCmd.ExecuteQueryCmdTextParamsPaged(pageInfo, commandText, paramArray));
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return DataFormatter.Retrieve(wsCmd.ExecuteQueryPaged(pageInfo, commandText, commandType, paramArray));
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            // The paged XML reply is turned into the returned string by TextRetrieveZip, not by
            // Retrieve.
            return DataFormatter.TextRetrieveZip(wsCmd.ExecuteXmlCmdTextPaged(pageInfo, commandText));
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return DataFormatter.TextRetrieveZip(wsCmd.ExecuteXmlCmdTextParamsPaged(pageInfo, commandText, paramArray));
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return DataFormatter.TextRetrieveZip(wsCmd.ExecuteXmlPaged(pageInfo, commandText, commandType, paramArray));
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return null;
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return null;
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return null;
        }

        public int ExecuteNonQuery(ConfigSet config, string commandText)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            // The returned int is whatever count the service reports for the statement.
            return wsCmd.ExecuteNonQueryCmdText(commandText);
        }

        public int ExecuteNonQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return wsCmd.ExecuteNonQuery(commandText, commandType, paramArray);
        }

        public object ExecuteScalar(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            return null;
        }

        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            // The service call has no parameters. The overload taking pairArray uses a separate
            // service method.
            return wsCmd.ExecuteScalarInt(commandText, commandType);
        }

        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return wsCmd.ExecuteScalarIntParams(commandText, commandType, pairArray);
        }

        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return wsCmd.ExecuteScalarStr(commandText, commandType);
        }

        /// <summary>
        /// This overload does not use a scalar service call. It goes through the four-argument
        /// ExecuteQuery overload, which calls CreateCommand itself, so the Url is still taken from
        /// config.
        /// </summary>
        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
        {
            // The pairArray is sent through a query call; the first cell of the result is returned.
            return DataFormatter.FirstCellText(ExecuteQuery(config, commandText, commandType, pairArray));
        }

        public int TransactionCommit(ConfigSet config, string[] cmdList)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return wsCmd.TransactionCommit(cmdList);
        }

        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return wsCmd.TransactionCommitLevel(level, cmdList);
        }

        public int TransactionCommit(ConfigSet config, string[] cmdList, Pair[][] pairList)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            // cmdList and pairList are passed unchanged in one service call, and the service's int
            // result is returned as is.
            return wsCmd.TransactionCommitParams(cmdList, pairList);
        }

        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList, Pair[][] pairList)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return wsCmd.TransactionCommitParamsLevel(level, cmdList, pairList);
        }

        public int Update(ConfigSet config, DataSet dataSetIn)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            return wsCmd.Update(dataSetIn);
        }

        /// <summary>
        /// The instance stays usable after Dispose, because the next call's CreateCommand builds a
        /// new proxy. That proxy carries no credential header until InitCredentialData or Init sets
        /// it again.
        /// </summary>
        public void Dispose()
        {
            if (lzws != null)
            {
                lzws.Dispose();
            }
            // This runs after a successful Dispose, so the old proxy is never reused.
            lzws = null;
        }

        /// <summary>
        /// One header object lives for the whole instance and survives Dispose. InitCredentialData
        /// changes its fields in place, so a proxy already holding it sends the new values.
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
                lzws = new WSLZDalByte();
            }
            lzws.CredentialSoapHeaderValue = cred;
        }

        /// <summary>
        /// p1 to p4 are passed unchanged to the service, and its byte array is returned.
        /// </summary>
        public byte[] Init(ConfigSet config, string p1, byte[] p2, string p3, byte[] p4)
        {
            IWsdlCommandsSerial wsCmd = CreateCommand(config);
            // The header is reattached after CreateCommand so a proxy rebuilt after Dispose still
            // sends cred. If InitCredentialData never ran, cred's fields are unset.
            lzws.CredentialSoapHeaderValue = cred;
            return wsCmd.Init(p1, p2, p3, p4);
        }
    }
}
