/*
 * Commands is a facade over one provider-specific ICommands implementation, picked in its
 * constructor from the configured provider type (SQL Server, ODBC, OLE DB, Oracle or the WSDL web
 * service). Callers invoke the interface methods on Commands. Each one first copies the user id
 * and data held in its CredentialSoapHeader into the delegate, then forwards the same arguments
 * and returns the delegate's result unchanged. Credentials therefore take effect when the public
 * InitCredentialData is called before commands are issued, and Init is the only forwarded member
 * that skips that copy. The config passed to each call goes to the delegate but does not change
 * which provider was chosen.
 */
using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data.OracleClient;

namespace AldaRia.Dal
{
    // 支持不同数据提供者的可实现分页功能方法接口集
    public interface ICommands
    {
        /// <summary>
        /// Runs commandText and returns its results as a DataSet; the overloads below add
        /// parameters, an explicit CommandType or paging, and the ExecuteXml overloads return a
        /// string instead.
        /// </summary>
        DataSet ExecuteQuery(ConfigSet config, string commandText);

        DataSet ExecuteQuery(ConfigSet config, string commandText, params Pair[] paramArray);

        DataSet ExecuteQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray);

        /// <summary>
        /// Overloads with PagedInfo carry a page size and page number along with the query; how a
        /// page is selected is up to each implementation.
        /// </summary>
        DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText);

        DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray);

        DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray);

        string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText);

        string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray);

        string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray);

        IDataReader ExecuteReader(ConfigSet config, string commandText);

        IDataReader ExecuteReader(ConfigSet config, string commandText, params Pair[] paramArray);

        IDataReader ExecuteReader(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray);

        int ExecuteNonQuery(ConfigSet config, string commandText);

        int ExecuteNonQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray);

        object ExecuteScalar(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray);

        int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType);

        int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray);

        string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType);

        string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray);

        /// <summary>
        /// TransactionCommit overloads take a batch of command texts, optionally with an isolation
        /// level and a Pair[][] of parameters, and return an int.
        /// </summary>
        int TransactionCommit(ConfigSet config, string[] cmdList);

        int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList);

        int TransactionCommit(ConfigSet config, string[] cmdList, Pair[][] pairList);

        int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList, Pair[][] pairList);

        int Update(ConfigSet config, DataSet dataSetIn);

        /// <summary>
        /// Hands the implementation a user id and a byte payload; Commands calls this on its
        /// delegate before every forwarded command.
        /// </summary>
        void InitCredentialData(string userId, byte[] data);

        byte[] Init(ConfigSet config, string p1,byte [] p2,string p3,byte [] p4);
    }

    // 数据库调用类
    public class Commands:ICommands
    {
        /// <summary>
        /// Message of the exception thrown when config.Provider matches none of the cases in the
        /// constructor.
        /// </summary>
        private const string DAL_ERROR_PROVIDER = "数据连接配置数据提供者无效";
        /// <summary>
        /// Delegate chosen once in the constructor and never reassigned, so a Commands instance
        /// stays bound to one provider whatever config later calls pass.
        /// </summary>
        private ICommands cmd;                                  //数据库访问命令类

        /// <summary>
        /// Only config.Provider is read here, and the connection string is not used until a command
        /// runs. For example, a ConfigSet with Provider OracleClient yields an OracleCommands
        /// delegate, and a null config throws NullReferenceException at the switch.
        /// </summary>
        public Commands(ConfigSet config)
        {
            switch (config.Provider)
            {
                case DataProviderType.SqlClient:                //Sql Server提供者
                    cmd = new SqlCommands();
                    break;
                case DataProviderType.Odbc:                     //Odbc提供者
                    cmd = new OdbcCommands();
                    break;
                case DataProviderType.OleDb:                    //OleDb提供者
                    cmd = new OleDbCommands();
                    break;
                case DataProviderType.OracleClient:             //Oracle提供者
                    cmd = new OracleCommands();
                    break;
                case DataProviderType.Wsdl:
                    cmd = new WsdlCommands();
                    break;
                // Any other provider value throws, so a constructed Commands always has a non-null
                // delegate.
                default:
                    throw new Exception(DAL_ERROR_PROVIDER);
            }
        }

        /// <summary>
        /// Like every forwarding method below, this pushes the stored credential first and then
        /// returns the delegate's result as is.
        /// </summary>
        public DataSet ExecuteQuery(ConfigSet config, string commandText)
        {
            // The delegate receives the credential only through this call; without it the delegate
            // would run with whatever values it last received, or none.
            InitCredentialData();
            return cmd.ExecuteQuery(config, commandText);
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteQuery(config, commandText, paramArray);
        }

        public DataSet ExecuteQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteQuery(config, commandText, commandType, paramArray);
        }

        /// <summary>
        /// Paged variant: pageInfo is passed through untouched, and Commands does no paging or
        /// bounds checking itself.
        /// </summary>
        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            InitCredentialData();
            return cmd.ExecuteQuery(config, pageInfo, commandText);
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteQuery(config, pageInfo, commandText, paramArray);
        }

        public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteQuery(config, pageInfo, commandText, commandType, paramArray);
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText)
        {
            InitCredentialData();
            return cmd.ExecuteXml(config, pageInfo, commandText);
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteXml(config, pageInfo, commandText, paramArray);
        }

        public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteXml(config, pageInfo, commandText, commandType, paramArray);
        }

        /// <summary>
        /// Commands returns the delegate's reader without keeping a reference to it, so closing it
        /// is left to the caller.
        /// </summary>
        public IDataReader ExecuteReader(ConfigSet config, string commandText)
        {
            InitCredentialData();
            return cmd.ExecuteReader(config, commandText);
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteReader(config, commandText, paramArray);
        }

        public IDataReader ExecuteReader(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteReader(config, commandText, commandType, paramArray);
        }

        public int ExecuteNonQuery(ConfigSet config, string commandText)
        {
            InitCredentialData();
            return cmd.ExecuteNonQuery(config, commandText);
        }

        public int ExecuteNonQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteNonQuery(config, commandText, commandType, paramArray);
        }
                
        public object ExecuteScalar(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            InitCredentialData();
            return cmd.ExecuteScalar(config, commandText, commandType, paramArray);
        }

        /// <summary>
        /// The Int and Str scalar variants only forward; any conversion of the scalar result
        /// happens in the delegate.
        /// </summary>
        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType)
        {
            InitCredentialData();
            return cmd.ExecuteScalarInt(config, commandText, commandType);
        }

        public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType cmdType, Pair[] pairArray)
        {
            InitCredentialData();
            return cmd.ExecuteScalarInt(config, commandText, cmdType, pairArray);
        }

        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType)
        {
            InitCredentialData();
            return cmd.ExecuteScalarStr(config, commandText, commandType);
        }

        public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
        {
            InitCredentialData();
            return cmd.ExecuteScalarStr(config, commandText, commandType, pairArray);
        }

        /// <summary>
        /// All four TransactionCommit overloads forward the command batch unchanged; the isolation
        /// level and per-command parameters are interpreted by the delegate.
        /// </summary>
        public int TransactionCommit(ConfigSet config, string[] cmdList)
        {
            InitCredentialData();
            return cmd.TransactionCommit(config, cmdList);
        }

        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList)
        {
            InitCredentialData();
            return cmd.TransactionCommit(config, level, cmdList);
        }

        public int TransactionCommit(ConfigSet config, string[] cmdList, Pair[][] pairList)
        {
            InitCredentialData();
            return cmd.TransactionCommit(config, cmdList, pairList);
        }

        public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList, Pair[][] pairList)
        {
            InitCredentialData();
            return cmd.TransactionCommit(config, level, cmdList, pairList);
        }

        public int Update(ConfigSet config, DataSet dataSetIn)
        {
            InitCredentialData();
            return cmd.Update(config, dataSetIn);
        }
        /// <summary>
        /// Header object created with the instance; its UserId and Data stay null until the public
        /// InitCredentialData sets them, and those nulls are what the delegate receives before
        /// that.
        /// </summary>
        private CredentialSoapHeader cred=new CredentialSoapHeader();
        /// <summary>
        /// Only stores the values. Nothing reaches the delegate until the next forwarded command,
        /// and each call replaces both values.
        /// </summary>
        public void InitCredentialData(string userId,byte[] data)
        {
            cred.UserId=userId;
            cred.Data=data;
        }
        /// <summary>
        /// Copies cred's two values into the delegate; every forwarding method except Init calls
        /// this first.
        /// </summary>
        private void InitCredentialData()
        {
            cmd.InitCredentialData(cred.UserId,cred.Data);
        }

        /// <summary>
        /// Unlike the other members, this is forwarded without pushing the stored credential first;
        /// p1 to p4 pass through unchanged.
        /// </summary>
        public byte[] Init(ConfigSet config, string p1,byte [] p2,string p3,byte [] p4)
        {
            return cmd.Init(config, p1, p2, p3, p4);
        }
    }
}
