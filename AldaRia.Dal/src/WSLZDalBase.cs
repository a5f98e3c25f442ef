using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace AldaRia.Dal
{
    /// <summary>
    /// Web服务代理（WSLZDal、WSLZDalZip、WSLZDalByte）共有的部分：凭据头与不经打包的方法（IWsdlBase）。
    /// 每个方法都带 CredentialSoapHeader 头（CredentialSoapHeaderValue 为 null 时不发送）。
    /// </summary>
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    public abstract class WSLZDalBase : SoapHttpClientProtocol, IWsdlBase
    {
        private CredentialSoapHeader credentialSoapHeaderValueField;

        public CredentialSoapHeader CredentialSoapHeaderValue
        {
            get
            {
                return this.credentialSoapHeaderValueField;
            }
            set
            {
                this.credentialSoapHeaderValueField = value;
            }
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteNonQueryCmdText", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ExecuteNonQueryCmdText(string commandText)
        {
            object[] results = this.Invoke("ExecuteNonQueryCmdText", new object[] {
                        commandText});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteNonQuery", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ExecuteNonQuery(string commandText, CommandType commandType, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteNonQuery", new object[] {
                        commandText,
                        commandType,
                        paramArray});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteScalarInt", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ExecuteScalarInt(string commandText, CommandType commandType)
        {
            object[] results = this.Invoke("ExecuteScalarInt", new object[] {
                        commandText,
                        commandType});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteScalarIntParams", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int ExecuteScalarIntParams(string commandText, CommandType commandType, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteScalarIntParams", new object[] {
                        commandText,
                        commandType,
                        paramArray});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteScalarStr", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ExecuteScalarStr(string commandText, CommandType commandType)
        {
            object[] results = this.Invoke("ExecuteScalarStr", new object[] {
                        commandText,
                        commandType});
            return ((string)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/TransactionCommit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int TransactionCommit(string[] cmdList)
        {
            object[] results = this.Invoke("TransactionCommit", new object[] {
                        cmdList});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/TransactionCommitLevel", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int TransactionCommitLevel(IsolationLevel level, string[] cmdList)
        {
            object[] results = this.Invoke("TransactionCommitLevel", new object[] {
                        level,
                        cmdList});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/TransactionCommitParams", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int TransactionCommitParams(string[] cmdList, Pair[][] pairList)
        {
            object[] results = this.Invoke("TransactionCommitParams", new object[] {
                        cmdList,
                        pairList});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/TransactionCommitParamsLevel", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int TransactionCommitParamsLevel(IsolationLevel level, string[] cmdList, Pair[][] pairList)
        {
            object[] results = this.Invoke("TransactionCommitParamsLevel", new object[] {
                        level,
                        cmdList,
                        pairList});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/Update", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int Update(DataSet dataSetIn)
        {
            object[] results = this.Invoke("Update", new object[] {
                        dataSetIn});
            return ((int)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/Init", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] Init(string p1, [XmlElement(DataType = "base64Binary")] byte[] p2, string p3, [XmlElement(DataType = "base64Binary")] byte[] p4)
        {
            object[] results = this.Invoke("Init", new object[] {
                        p1,
                        p2,
                        p3,
                        p4});
            return ((byte[])(results[0]));
        }
    }
}
