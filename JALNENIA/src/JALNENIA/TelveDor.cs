/*
 * Holds the logged-in user's details and a map from resource code to permission bits. Right checks
 * return "" when allowed and a message when not. Login loads the user, fills LoginInfo, saves a
 * login log entry, then loads the effective resources into the map. The map is cleared only when a
 * different user logs in. The operation check parses opCode as an unsigned number and passes when
 * any of its bits is set in the stored value.
 */
using System;
using System.Collections.Generic;
using Base;
using JALNENIA;
namespace JALNENIA
{
    public class TelveDor : Base.IRight 
    {
        private LoginInfo _data;
        #region public string HasRight(string moduleCode, string moduleName, string opCode, string opName)
        public string HasRight(string progCode, string progName, string moduleCode, string moduleName, string opCode, string opName)
        {
            // progCode and progName are ignored.
            return HasRight(moduleCode, moduleName, opCode, opName);
        }
        #endregion
        #region public string HasRight(string moduleCode, String moduleName,String opCode, String opName)
        public string HasRight(string moduleCode, String moduleName, String opCode, String opName)
        {
            uint val = 0;
            uint opCodeVal = 0;
            // For example, a stored value of 5 with opCode "4" gives 5 & 4 = 4, so access is
            // allowed. With opCode "2" the result is 0, so access is denied. An unknown code or an
            // opCode that is not a number is also denied.
            bool find = modules.TryGetValue(moduleCode, out val) && uint.TryParse(opCode, out opCodeVal);
            if (find) find = (val & opCodeVal) != 0;
            if (!find)
            {
                return "您没有该模块的权限";
            }
            else
            {
                return ""; 
            }
            
        }
        #endregion
        #region public string HasRight(string moduleCode, string moduleName)
        public string HasRight(string moduleCode, string moduleName)
        {
            // This passes whenever the code is present, whatever its bits.
            if (!modules.ContainsKey(moduleCode))
            {
                return "您没有该模块的权限";
            }
            else
            {
                return ""; 
            }
        }
        #endregion
        #region public string HasModule(string moduleCode)
        public string HasModule(string moduleCode)
        {
            if (!modules.ContainsKey(moduleCode))
            {
                return "您没有该模块的权限";
            }
            else
            {
                // This passes only when bit 1 of the stored value is set.
                if ((modules[moduleCode] & 1u) == 1u) return ""; else return "您没有该模块的权限";
            }
        }
        #endregion
        #region  property
        public string UserId
        {
            // Returns empty text while nobody is logged in.
            get { return _data == null ? "" : _data.UserId; }
        }

        public string UserName
        {
            get { return _data == null ? "" : _data.UserName; }
        }
        

        public string Password
        {
            get { return _data == null ? "" : _data.Password; }
        }

        public DateTime LoginTime
        {
            get { return _loginTime; }
        }


        /// <summary>
        /// The field is static and shared by all instances. Login writes it into the log remark
        /// when it is not empty.
        /// </summary>
        private static string _zwID;

        public static string ZWID
        {
            get { return TelveDor._zwID; ; }
            set { TelveDor._zwID = value; ; }
        }
        public BaseLoginInfo Data
        {
            get { return _data; }
            // A value that is not a LoginInfo sets _data to null, and UserId, UserName and
            // Password then return "".
            set { _data = value as LoginInfo; }
        }
        #endregion

        /// <summary>
        /// LoginTime returns this constant until a login succeeds.
        /// </summary>
        DateTime _loginTime = DateTime.Parse("1900-1-1");

        #region public void Login(string userId, string userName, string password)
        public void Login(string userId, string userName, string password)
        {
            JALNENIA.DMN.DMNUsers dmn = JALNENIA.SRV.SRVUsers.Load(userId);

            // Entries are cleared only when the user changes. When the same user logs in again,
            // the existing entries are kept.
            if (_data != null && _data.UserId != userId)
            {
                modules.Clear();
            }
            // An unknown userId returns here, leaving _data and the login time unchanged.
            if (dmn == null) return;
            _data = new LoginInfo();
            _data.UserId = userId;
            _data.UserName = dmn.CName;
            _data.Password = password;
            _data.Company = dmn.Company;
            _data.CompanyCode = dmn.CompanyCode;
            _data.MPhone = dmn.MPhone;
            _loginTime = DateTime.Now;
            _data.Type = dmn.Type;
            _data.UserCard = dmn.UserCardId;

            JALNENIA.DMN.DMNLog dmnlog = new JALNENIA.DMN.DMNLog();
            // The log remark is ZWID when it is set, otherwise the fixed text.
            dmnlog.Bz = string.IsNullOrEmpty(ZWID) ? "密码登录" : ZWID;
            dmnlog.Id= JALNENIA.SRV.CommonSrv.GetID();
            dmnlog.Mkmc =string.IsNullOrEmpty(dmn.Type)? "招标办登录": dmn.Type + "登录";
            dmnlog.Opera = "登录成功！";
            dmnlog.Operater = "用户登录";
            dmnlog.Loginid = userId;
            dmnlog.Loginname = dmn.CName;
            dmnlog.Createdate = DateTime.Now;

            JALNENIA.SRV.AppConfig.SaveUserLog(dmnlog);

            // This can trigger RefreshVResources before the bits are read.
            List<JALNENIA.DMN.DMNUserVRes> resList = JALNENIA.SRV.SRVUsers.Login(userId);
            foreach (JALNENIA.DMN.DMNUserVRes res in resList)
            {
                // A code that is already present keeps its first value, and later duplicates are
                // skipped.
                if (modules.ContainsKey(res.ResCode))
                {
                }
               else  modules.Add(res.ResCode, (uint)res.ResOperate);
            }
        }
        #endregion

        /// <summary>
        /// The map's keys are ResCode values, and its values are ResOperate converted to uint.
        /// </summary>
        private Dictionary<string, uint> modules = new Dictionary<string, uint>(); 

    }
}
