/*
 * Serves data commands through a web-service proxy instead of a local database connection. Most
 * public methods start with CreateCommand, which builds one proxy on first use, attaches the
 * shared credential header and points the proxy's Url at the config's connect string. The call
 * then goes to the matching remote operation. Query and XML results come back compressed and are
 * unpacked by DataFormatter, while counts, scalars and byte replies are returned as the service
 * gives them. InitCredentialData fills the header that later requests carry, and Dispose drops the
 * proxy so the next call builds a fresh one.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

namespace AldaRia.Dal
{
    /// <summary>
    /// An instance holds one proxy and one header, and every call on it shares both, so the Url set
    /// by one call stays until the next call sets it again.
    /// </summary>
    public class WsdlCommands:ICommands,IDisposable
    {
        /// <summary>
        /// Null until the first CreateCommand and again after Dispose.
        /// </summary>
        private WSLZDalZip lzws = null;
        /// <summary>
        /// Created with the instance and never replaced, so credentials set once outlive any number
        /// of Dispose calls.
        /// </summary>
        private CredentialSoapHeader cred = new CredentialSoapHeader();

        /// <summary>
        /// Callers only see the proxy through IWsdlCommandsSerial, so each public method picks the
        /// remote operation by name on that interface.
        /// </summary>
        private IWsdlCommandsSerial CreateCommand(ConfigSet config)
        {
            // The proxy is created once and reused; the header object is shared by reference, so
            // later InitCredentialData calls reach it without re-attaching.
            if (lzws == null)
            {
                lzws = new WSLZDalZip();
                lzws.CredentialSoapHeaderValue = cred;
            }
            // The Url is reset on every call, so one instance can target different services in
            // turn.
            lzws.Url = config.ConnectString;
            return lzws;
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            // Results arrive compressed and are unpacked into a DataSet here.
            return DataFormatter.RetrieveZip(cmd.ExecuteQueryCmdText(commandText));
        }

        /// <summary>
        /// Pairs are passed to the service as given; unlike the local providers, null values are
        /// not swapped for DBNull here.
        /// </summary>
        public DataSet ExecuteQuery(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.RetrieveZip(cmd.ExecuteQueryCmdTextParams(commandText,paramArray));
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.RetrieveZip(cmd.ExecuteQuery(commandText, commandType, paramArray));
        }

        /// <summary>
        /// pageInfo travels with the query to the service; nothing on this side checks or changes
        /// its values.
        /// </summary>
        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.RetrieveZip(cmd.ExecuteQueryCmdTextPaged(pageInfo, commandText));
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.RetrieveZip(cmd.ExecuteQueryCmdTextParamsPaged(pageInfo,commandText,paramArray));
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.RetrieveZip(cmd.ExecuteQueryPaged(pageInfo, commandText, commandType, paramArray));
        }

        /// <summary>
        /// The XML overloads unpack the compressed reply into a string rather than a DataSet.
        /// </summary>
        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.TextRetrieveZip(cmd.ExecuteXmlCmdTextPaged(pageInfo, commandText));
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.TextRetrieveZip(cmd.ExecuteXmlCmdTextParamsPaged(pageInfo, commandText, paramArray));
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return DataFormatter.TextRetrieveZip(cmd.ExecuteXmlPaged(pageInfo, commandText, commandType, paramArray));
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            // Readers cannot cross the service boundary; these always return null, though the
            // proxy is still created.
            return null;
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return null;
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config); 
            return null;
        }

        /// <summary>
        /// The affected-row count from the service is returned without change.
        /// </summary>
        public int ExecuteNonQuery(ConfigSet config, string commandText)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.ExecuteNonQueryCmdText(commandText);
        }

        /// <summary>
        /// There is no overload that takes pairs without a commandType, so parameterised
        /// non-queries must name the command type.
        /// </summary>
        public int ExecuteNonQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.ExecuteNonQuery(commandText, commandType, paramArray);
        }

        public object ExecuteScalar(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            // Always returns null without calling the service; use ExecuteScalarInt or
            // ExecuteScalarStr instead.
            return null;
        }

        /// <summary>
        /// The int comes straight from the remote call, with no unpacking step.
        /// </summary>
        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.ExecuteScalarInt(commandText, commandType);
        }

        /// <summary>
        /// Same as the overload above, with pairArray sent to a separate remote operation.
        /// </summary>
        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.ExecuteScalarIntParams(commandText, commandType,pairArray);
        }

        /// <summary>
        /// The string comes straight from the remote call, unlike the pair overload below, which
        /// goes through a full query.
        /// </summary>
        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.ExecuteScalarStr(commandText, commandType);
        }

        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
        {
            // The pairArray is sent through a query call; the first cell of the result is returned.
            return DataFormatter.FirstCellText(ExecuteQuery(config, commandText, commandType, pairArray));
        }

        /// <summary>
        /// The whole command list is sent in one request and the service's int reply is returned as
        /// is.
        /// </summary>
        public int TransactionCommit(ConfigSet config, string[] cmdList)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.TransactionCommit(cmdList);
        }

        /// <summary>
        /// level is passed to the service alongside the list; nothing here checks it.
        /// </summary>
        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.TransactionCommitLevel(level,cmdList);
        }

        /// <summary>
        /// cmdList and pairList go to the service together in one request; no check here that their
        /// lengths match.
        /// </summary>
        public int TransactionCommit(ConfigSet config, string[] cmdList, Pair[][] pairList)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.TransactionCommitParams(cmdList,pairList);
        }

        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList, Pair[][] pairList)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.TransactionCommitParamsLevel(level,cmdList,pairList);
        }

        /// <summary>
        /// The whole DataSet is sent as the argument, and the int reply is returned unchanged.
        /// </summary>
        public int Update(ConfigSet config, DataSet dataSetIn)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.Update(dataSetIn);
        }

        /// <summary>
        /// After Dispose the next call builds a new proxy and attaches the same credentials.
        /// </summary>
        public void Dispose()
        {
            // The null check lets Dispose run twice, or before any call, without throwing.
            if (lzws != null)
            {
                lzws.Dispose();
            }
            // Clearing the field makes the next CreateCommand build a new proxy instead of reusing
            // a disposed one.
            lzws = null;
        }

        /// <summary>
        /// Both fields are overwritten each time; the values ride on every later request, even ones
        /// made through a proxy created before this call.
        /// </summary>
        public void InitCredentialData(string userId, byte[] data)
        {
            cred.UserId = userId;
            cred.Data = data;
        }

        /// <summary>
        /// The four arguments are forwarded unchanged and the service's byte reply is returned
        /// without unpacking.
        /// </summary>
        public byte[] Init(ConfigSet config, string p1,byte [] p2,string p3,byte [] p4)
        {
            IWsdlCommandsSerial cmd = this.CreateCommand(config);
            return cmd.Init(p1,p2,p3,p4);
        }

    }
}
