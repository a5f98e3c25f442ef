/*
 * Plain property bags for the signed-in user. BaseLoginInfo holds id, name and password, and
 * LoginInfo adds company name and code, phone, type and card. Setters store values as given
 * without checks, and every field is null until it is assigned.
 */
namespace Base
{
    /// <summary>
    /// 登录信息
    /// </summary>
    public class BaseLoginInfo
    {
        private string _userId;
        private string _userName;
        private string _password;

        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
    }

    /// <summary>
    /// 登录信息（含单位、电话、用户类型、证件）
    /// </summary>
    public class LoginInfo : BaseLoginInfo
    {
        /// <summary>
        /// These extra fields exist only on LoginInfo, so code typed to BaseLoginInfo, such as
        /// IRight.Data, needs a cast to reach them.
        /// </summary>
        private string _company;
        private string _companyCode;
        private string _mPhone;
        private string _type;
        private string _userCard;

        public string Company
        {
            get { return _company; }
            set { _company = value; }
        }

        public string CompanyCode
        {
            get { return _companyCode; }
            set { _companyCode = value; }
        }

        public string MPhone
        {
            get { return _mPhone; }
            set { _mPhone = value; }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string UserCard
        {
            get { return _userCard; }
            set { _userCard = value; }
        }
    }
}
