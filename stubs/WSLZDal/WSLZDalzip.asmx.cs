// 代替 Web 服务 WSLZDalzip.asmx 的替身（stand-in for the WSLZDal web service, not available）：
// 方法、SOAP 命名空间与参数名同 AldaRia.Dal.WSLZDalZip 代理（IWsdlCommandsSerial / IWsdlBase），
// 每个调用交给 AldaRia.Dal 的 Commands（SqlClient 提供者，连接取 Web.config 的 MainConnectionString），
// 查询结果按 DataFormatter 类注释所述打包（RetrieveZip / TextRetrieveZip 还原）。
using System.Configuration;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using AldaRia.Dal;

namespace WSLZDalStandIn
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WSLZDalZip : WebService, IWsdlCommandsSerial
    {
        private static readonly ConfigSet config =
            new ConfigSet(DataProviderType.SqlClient, ConfigurationManager.AppSettings["MainConnectionString"]);

        /// <summary>
        /// 客户端（WsdlCommands）每次调用都带的凭据头
        /// </summary>
        public CredentialSoapHeader CredentialSoapHeaderValue;

        /// <summary>
        /// 数据库调用对象，收到的凭据经 InitCredentialData 交给它
        /// </summary>
        private Commands CreateCommands()
        {
            Commands cmd = new Commands(config);
            if (CredentialSoapHeaderValue != null)
            {
                cmd.InitCredentialData(CredentialSoapHeaderValue.UserId, CredentialSoapHeaderValue.Data);
            }
            return cmd;
        }

        /// <summary>
        /// 数据集连同架构写成 UTF-8 XML，GZip 压缩
        /// </summary>
        private static byte[] Zip(DataSet ds)
        {
            if (ds == null)
                return null;

            MemoryStream ms = new MemoryStream();
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
            {
                ds.WriteXml(zip, XmlWriteMode.WriteSchema);
            }
            return ms.ToArray();
        }

        /// <summary>
        /// 文本按 UTF-8 编码，GZip 压缩
        /// </summary>
        private static byte[] Zip(string text)
        {
            if (text == null)
                return null;

            MemoryStream ms = new MemoryStream();
            using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress))
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                zip.Write(data, 0, data.Length);
            }
            return ms.ToArray();
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteQueryCmdText(string commandText)
        {
            return Zip(CreateCommands().ExecuteQuery(config, commandText));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteQueryCmdTextParams(string commandText, Pair[] paramArray)
        {
            return Zip(CreateCommands().ExecuteQuery(config, commandText, paramArray));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteQuery(string commandText, CommandType commandType, Pair[] paramArray)
        {
            return Zip(CreateCommands().ExecuteQuery(config, commandText, commandType, paramArray));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteQueryCmdTextPaged(PagedInfo pageInfo, string commandText)
        {
            return Zip(CreateCommands().ExecuteQuery(config, pageInfo, commandText));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteQueryCmdTextParamsPaged(PagedInfo pageInfo, string commandText, Pair[] paramArray)
        {
            return Zip(CreateCommands().ExecuteQuery(config, pageInfo, commandText, paramArray));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteQueryPaged(PagedInfo pageInfo, string commandText, CommandType commandType, Pair[] paramArray)
        {
            return Zip(CreateCommands().ExecuteQuery(config, pageInfo, commandText, commandType, paramArray));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteXmlCmdTextPaged(PagedInfo pageInfo, string commandText)
        {
            return Zip(CreateCommands().ExecuteXml(config, pageInfo, commandText));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteXmlCmdTextParamsPaged(PagedInfo pageInfo, string commandText, Pair[] paramArray)
        {
            return Zip(CreateCommands().ExecuteXml(config, pageInfo, commandText, paramArray));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] ExecuteXmlPaged(PagedInfo pageInfo, string commandText, CommandType commandType, Pair[] paramArray)
        {
            return Zip(CreateCommands().ExecuteXml(config, pageInfo, commandText, commandType, paramArray));
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int ExecuteNonQueryCmdText(string commandText)
        {
            return CreateCommands().ExecuteNonQuery(config, commandText);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int ExecuteNonQuery(string commandText, CommandType commandType, Pair[] paramArray)
        {
            return CreateCommands().ExecuteNonQuery(config, commandText, commandType, paramArray);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int ExecuteScalarInt(string commandText, CommandType commandType)
        {
            return CreateCommands().ExecuteScalarInt(config, commandText, commandType);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int ExecuteScalarIntParams(string commandText, CommandType commandType, Pair[] paramArray)
        {
            return CreateCommands().ExecuteScalarInt(config, commandText, commandType, paramArray);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public string ExecuteScalarStr(string commandText, CommandType commandType)
        {
            return CreateCommands().ExecuteScalarStr(config, commandText, commandType);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int TransactionCommit(string[] cmdList)
        {
            return CreateCommands().TransactionCommit(config, cmdList);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int TransactionCommitLevel(IsolationLevel level, string[] cmdList)
        {
            return CreateCommands().TransactionCommit(config, level, cmdList);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int TransactionCommitParams(string[] cmdList, Pair[][] pairList)
        {
            return CreateCommands().TransactionCommit(config, cmdList, pairList);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int TransactionCommitParamsLevel(IsolationLevel level, string[] cmdList, Pair[][] pairList)
        {
            return CreateCommands().TransactionCommit(config, level, cmdList, pairList);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public int Update(DataSet dataSetIn)
        {
            return CreateCommands().Update(config, dataSetIn);
        }

        [WebMethod]
        [SoapHeader("CredentialSoapHeaderValue")]
        public byte[] Init(string p1, byte[] p2, string p3, byte[] p4)
        {
            return CreateCommands().Init(config, p1, p2, p3, p4);
        }
    }
}
