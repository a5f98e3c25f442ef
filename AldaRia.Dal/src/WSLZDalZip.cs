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
    /// Web服务 WSLZDalzip.asmx 的SOAP客户端代理（wsdl.exe 形式），查询结果为 GZip 压缩的字节，
    /// 格式见 DataFormatter。Url 由调用方按配置（MainConnectionStringWSDL）设置。
    /// 每个方法都带 CredentialSoapHeader 头（CredentialSoapHeaderValue 为 null 时不发送）。
    /// </summary>
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "WSLZDalZipSoap", Namespace = "http://tempuri.org/")]
    public partial class WSLZDalZip : WSLZDalBase, IWsdlCommandsSerial
    {
        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQueryCmdText", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteQueryCmdText(string commandText)
        {
            object[] results = this.Invoke("ExecuteQueryCmdText", new object[] {
                        commandText});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQueryCmdTextParams", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteQueryCmdTextParams(string commandText, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteQueryCmdTextParams", new object[] {
                        commandText,
                        paramArray});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQuery", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteQuery(string commandText, CommandType commandType, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteQuery", new object[] {
                        commandText,
                        commandType,
                        paramArray});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQueryCmdTextPaged", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteQueryCmdTextPaged(PagedInfo pageInfo, string commandText)
        {
            object[] results = this.Invoke("ExecuteQueryCmdTextPaged", new object[] {
                        pageInfo,
                        commandText});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQueryCmdTextParamsPaged", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteQueryCmdTextParamsPaged(PagedInfo pageInfo, string commandText, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteQueryCmdTextParamsPaged", new object[] {
                        pageInfo,
                        commandText,
                        paramArray});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQueryPaged", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteQueryPaged(PagedInfo pageInfo, string commandText, CommandType commandType, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteQueryPaged", new object[] {
                        pageInfo,
                        commandText,
                        commandType,
                        paramArray});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteXmlCmdTextPaged", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteXmlCmdTextPaged(PagedInfo pageInfo, string commandText)
        {
            object[] results = this.Invoke("ExecuteXmlCmdTextPaged", new object[] {
                        pageInfo,
                        commandText});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteXmlCmdTextParamsPaged", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteXmlCmdTextParamsPaged(PagedInfo pageInfo, string commandText, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteXmlCmdTextParamsPaged", new object[] {
                        pageInfo,
                        commandText,
                        paramArray});
            return ((byte[])(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteXmlPaged", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] ExecuteXmlPaged(PagedInfo pageInfo, string commandText, CommandType commandType, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteXmlPaged", new object[] {
                        pageInfo,
                        commandText,
                        commandType,
                        paramArray});
            return ((byte[])(results[0]));
        }
    }
}
