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
    /// 旧版Web服务 WSLZDal.asmx 的SOAP客户端代理（wsdl.exe 形式），查询直接返回数据集。
    /// Url 由调用方按配置设置。
    /// 每个方法都带 CredentialSoapHeader 头（CredentialSoapHeaderValue 为 null 时不发送）。
    /// </summary>
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "WSLZDalSoap", Namespace = "http://tempuri.org/")]
    public partial class WSLZDal : WSLZDalBase, IWsdlCommands
    {
        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQueryCmdText", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExecuteQueryCmdText(string commandText)
        {
            object[] results = this.Invoke("ExecuteQueryCmdText", new object[] {
                        commandText});
            return ((DataSet)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQueryCmdTextParams", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExecuteQueryCmdTextParams(string commandText, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteQueryCmdTextParams", new object[] {
                        commandText,
                        paramArray});
            return ((DataSet)(results[0]));
        }

        [SoapHeader("CredentialSoapHeaderValue")]
        [SoapDocumentMethod("http://tempuri.org/ExecuteQuery", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet ExecuteQuery(string commandText, CommandType commandType, Pair[] paramArray)
        {
            object[] results = this.Invoke("ExecuteQuery", new object[] {
                        commandText,
                        commandType,
                        paramArray});
            return ((DataSet)(results[0]));
        }
    }
}
