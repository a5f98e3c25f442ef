using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;

namespace AldaRia.Dal
{
    /// <summary>
    /// Web服务 WSLZDalByte 的SOAP客户端代理（wsdl.exe 形式），查询结果为二进制序列化的数据集，
    /// 格式见 DataFormatter。Url 由调用方按配置设置。
    /// 每个方法都带 CredentialSoapHeader 头（CredentialSoapHeaderValue 为 null 时不发送）。
    /// </summary>
    [GeneratedCode("wsdl", "2.0.50727.42")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "WSLZDalByteSoap", Namespace = "http://tempuri.org/")]
    public partial class WSLZDalByte : WSLZDalZip
    {
    }
}
