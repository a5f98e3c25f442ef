/*
 * SOAP header holding a user id and a byte payload; Commands keeps one and copies both values into
 * its delegate before each command.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace AldaRia.Dal
{
    public class CredentialSoapHeader : SoapHeader
    {
        private string _userName;
        private byte[] _data;

        public string UserId
        {
            get{return _userName;}
            set {_userName = value;}
        }
        public byte[] Data
        {
            get {return _data;}
            set {_data = value;}
        }
    }
}
