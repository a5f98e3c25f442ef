/*
 * Holds the application's settings in static fields shared by all callers. LoadConfig reads
 * appSettings into them and splits the SQL connection string into server, database, user and
 * password. SetDBLocal and SetDBWEB change those fields at run time. SaveConfig rebuilds the
 * connection string from the parts and writes every field back into the executable's .config file,
 * and SaveLoginState writes the remembered-login keys to the same file. LoadConfig should run
 * before SaveConfig; otherwise the initial empty or null values are what gets written.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.Xml;

namespace JALNENIA.SRV
{
    public class AppConfig
    {
        #region 应用系统相关信息
        /// <summary>
        /// 应用系统名称
        /// </summary>
        public static string _AppName;
        /// <summary>
        /// 应用系统简称
        /// </summary>
        public static string _ProductName;
        /// <summary>
        /// Has no default; it stays null until LoadConfig reads the Authorization key, and
        /// SaveConfig writes it back as it is.
        /// </summary>
        public static string _Authorization;
        /// <summary>
        /// 应用系统版权
        /// </summary>
        public static string AppCopyright = "MelreNo Co.Ltd.,";
        /// <summary>
        /// 应用系统版本号
        /// </summary>
        public static string AppVersion = "v2.0";
        #endregion

        #region 以下保存应用系统的相关编程信息
        public static ConfigurationSettings config = null;
        /// <summary>
        /// 数据库服务器SQL Server服务器IP
        /// </summary>
        public static string _dbServer = string.Empty;
        /// <summary>
        /// 数据库服务器上的数据库名称
        /// </summary>
        public static string _dbName = string.Empty;
        /// <summary>
        /// 连接数据库的用户名
        /// </summary>
        public static string _dbUid = string.Empty;
        /// <summary>
        /// 连接数据库的口令
        /// </summary>
        public static string _dbPwd = string.Empty;
        /// <summary>
        /// 数据库服务器HTTP地址，配置成包含WebDB.asmx的地址
        /// </summary>
        public static string _dbWeb = string.Empty;
        /// <summary>
        /// 数据库服务器访问类型
        /// </summary>
        public static string _dbType = string.Empty;
        /// <summary>
        /// 初始窗体的类型名称
        /// </summary>
        public static string _defaultForm = string.Empty;
        /// <summary>
        /// 使用第三方皮肤
        /// </summary>
        public static string _ShowSkin = string.Empty;
        /// <summary>
        /// 第三方皮肤文件名
        /// </summary>
        public static string _SkinFileName = string.Empty;
        /// <summary>
        /// 连接字符串，SQL SERVER类型
        /// </summary>
        private static string _connSQLStr = string.Empty;

        #region 应用系统WebService的连接方式
        /// <summary>
        /// 提供WebService服务的列表
        /// </summary>
        private static string[] _webList = new string[] { "TSDJ", "SFGL", "TSYJ", "TSYJ_LIST", "FSYJ", "FSYJ_LIST", "SCHGZ", "USER", "COMMON" };
        #endregion

        #endregion

        #region 记录应用系统SQL连接字符串的根结点
        /// <summary>
        /// 返回连接字符串中指定项的值
        /// </summary>
        /// <param name="sName">连接字符串中的项名称</param>
        /// <returns>返回连接字符串中指定项的值</returns>
        private static string FromDBFormat(string sName)
        {
            // Item names are searched in an upper-cased copy so any letter case matches, while the
            // value is cut from the original string at the same positions, so its case is kept.
            string db = _connSQLStr.ToUpper();
            if (db == string.Empty)
                return string.Empty;

            sName = sName.Trim().ToUpper();
            // IndexOf finds the first occurrence anywhere in the string, not only at the start of
            // an item.
            int nPos = db.IndexOf(sName);
            if (nPos >= 0)
            {
                // The value starts one character after the name, skipping the '=' that must follow
                // it directly. Example: in "Data Source=srv;Initial Catalog=db", "DATA SOURCE" is
                // at 0 with length 11, so the value starts at 12 and ends before the ';' at 15,
                // giving "srv".
                int nEnd = nPos + sName.Length + 1;
                while (nEnd < db.Length)
                {
                    if (db[nEnd] == ';')
                    {
                        return _connSQLStr.Substring(nPos + sName.Length + 1, nEnd - (nPos + sName.Length + 1));
                    }
                    nEnd++;
                }
                // With no ';' after the name, the value runs to the end of the string.
                return _connSQLStr.Substring(nPos + sName.Length + 1, db.Length - (nPos + sName.Length + 1));
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// 设置连接字符串
        /// </summary>
        /// <returns>设置是否成功</returns>
        private static bool _SetConnString()
        {
            // Only these exact item names are read; a string that uses other spellings leaves the
            // matching field empty.
            _dbServer = FromDBFormat("Data Source");
            _dbName = FromDBFormat("Initial Catalog");
            _dbUid = FromDBFormat("uid");
            _dbPwd = FromDBFormat("password");
            // Returns true in every case, even when items are missing and fields end up empty.
            return true;
        }
        /// <summary>
        /// 返回连接字符串
        /// </summary>
        /// <returns>返回连接字符串</returns>
        private static string _GetConnString()
        {
            // Rebuilds the string from the four fields in a fixed item order, so SetDBLocal
            // changes reach the file through SaveConfig; any other items of the loaded string are
            // not kept.
            string temp = "Data Source={0};Initial Catalog={1};uid={2};password={3}";
            temp = string.Format(temp, _dbServer, _dbName, _dbUid, _dbPwd);
            return temp;
        }
        #endregion

        #region 保存应用系统编程信息到配置文件
        /// <summary>
        /// 保存本地登录相关信息
        /// </summary>
        /// <param name="bSaved"></param>
        /// <param name="sLastName"></param>
        /// <param name="sLastPwd"></param>
        /// <returns></returns>
        public static bool SaveLoginState(bool bSaved,string sLastName,string sLastPwd)
        {
            XmlDocument AppDoc = new XmlDocument();
            // Edits the executable's .config file on disk; this method does not refresh values
            // ConfigurationManager has already read.
            string path = System.Windows.Forms.Application.ExecutablePath + ".config";
            AppDoc.Load(path);
            XmlNodeList nodes = AppDoc.SelectNodes("//configuration/appSettings/add");
            foreach (XmlNode node in nodes)
            {
                // Keys are compared upper-cased; a key that is absent from the file is not added.
                if (node.Attributes["key"].Value.ToUpper() == "SAVELASTUSER")
                {
                    node.Attributes["value"].Value = bSaved.ToString();
                }
                if (node.Attributes["key"].Value.ToUpper() == "LASTUSERNAME")
                {
                    node.Attributes["value"].Value = sLastName;
                }
                if (node.Attributes["key"].Value.ToUpper() == "SAVELASTUSERPWD")
                {
                    // The save-password flag follows the same bSaved value as the save-user flag.
                    node.Attributes["value"].Value = bSaved.ToString();
                }
                if (node.Attributes["key"].Value.ToUpper() == "LASTUSERNAMEPWD")
                {
                    // When bSaved is false the stored password is cleared, while the user name is
                    // written either way.
                    node.Attributes["value"].Value = bSaved ? sLastPwd : string.Empty;
                }

            }
            // Returns true after saving; load or save errors surface as exceptions instead of a
            // false result.
            AppDoc.Save(path);
            return true;
        }


        public static bool SaveUserLog(JALNENIA.DMN.DMNLog log)
        {
            return BL.SRV.CommonSrv.Save(log);
        }


        /// <summary>
        /// 保存本地配置信息
        /// </summary>
        /// <returns></returns>
        public static bool SaveConfig()
        {
            #region 在网址末统一去掉斜杠
            // Only one trailing slash is removed, so "a/b/" becomes "a/b".
            if (_dbWeb.EndsWith("/"))
            {
                _dbWeb = _dbWeb.Substring(0, _dbWeb.Length - 1);
            }
            #endregion

            XmlDocument AppDoc = new XmlDocument();
            string path = System.Windows.Forms.Application.ExecutablePath + ".config";
            AppDoc.Load(path);
            XmlNodeList nodes = AppDoc.SelectNodes("//configuration/appSettings/add");
            foreach (XmlNode node in nodes)
            {
                if (node.Attributes["key"].Value.Equals("DbHelperProvider", StringComparison.CurrentCultureIgnoreCase))
                {
                    node.Attributes["value"].Value = _dbType;
                    
                }
                if (node.Attributes["key"].Value.Equals("MainConnectionStringWSDL", StringComparison.CurrentCultureIgnoreCase))
                {
                    node.Attributes["value"].Value = _dbWeb;
                }
                if (node.Attributes["key"].Value.Equals("MainConnectionString", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Written from the four parts rather than the loaded text, so only those four
                    // items end up in the file.
                    node.Attributes["value"].Value = _GetConnString();
                    
                }
                if (node.Attributes["key"].Value.ToUpper() == "AUTHORIZATION")
                {
                    node.Attributes["value"].Value = _Authorization;
                }

                if (node.Attributes["key"].Value.Equals("AppTitle", StringComparison.CurrentCultureIgnoreCase))
                {
                    node.Attributes["value"].Value = _AppName;
                }
                if (node.Attributes["key"].Value.ToUpper() == "SHOWSKIN")
                {
                    node.Attributes["value"].Value = _ShowSkin;
                }
                if (node.Attributes["key"].Value.ToUpper() == "SKINFILENAME")
                {
                    node.Attributes["value"].Value = _SkinFileName;
                }
                if (node.Attributes["key"].Value.ToUpper() == "DEFAULTFORM")
                {
                    node.Attributes["value"].Value = _defaultForm;
                }

                //根据服务器类型切换服务地址
                if (_dbType == "Wsdl")
                {
                    // Runs after the same node's assignment above and overrides it; the "Wsdl"
                    // test is case-sensitive, unlike the key matches.
                    string value = node.Attributes["key"].Value;

                    if (value.Equals("MainConnectionStringWSDL", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Any existing suffix is removed before it is appended, so it is never
                        // doubled: "x/WSLZDalzip.asmx" and "x" both become "x/WSLZDalzip.asmx".
                        node.Attributes["value"].Value = _dbWeb.Replace("/WSLZDalzip.asmx", "") + "/WSLZDalzip.asmx";
                    }
                }
            }
            AppDoc.Save(path);
            return true;
        }

        /// <summary>
        /// 加载本地配置信息
        /// </summary>
        /// <returns></returns>
        public static bool LoadConfig()
        {
            // A missing key gives null; _dbWeb is checked before Replace, but a missing
            // MainConnectionString leaves _connSQLStr null, and FromDBFormat calls ToUpper on it.
            _dbType = System.Configuration.ConfigurationManager.AppSettings["DbHelperProvider"];
            _connSQLStr = System.Configuration.ConfigurationManager.AppSettings["MainConnectionString"];
            _dbWeb = System.Configuration.ConfigurationManager.AppSettings["MainConnectionStringWSDL"];
            // The web address is kept without the WSLZDal.asmx page; SaveConfig does not add that
            // page back, and in Wsdl mode it appends WSLZDalzip.asmx instead.
            if (_dbWeb != null)
                _dbWeb=_dbWeb.Replace("/WSLZDal.asmx", "");

            _Authorization = System.Configuration.ConfigurationManager.AppSettings["Authorization"];
            _ProductName = System.Configuration.ConfigurationManager.AppSettings["ProductName"];
            _AppName = System.Configuration.ConfigurationManager.AppSettings["AppTitle"];
            _ShowSkin = System.Configuration.ConfigurationManager.AppSettings["ShowSkin"];
            _SkinFileName = System.Configuration.ConfigurationManager.AppSettings["SkinFileName"];
            _defaultForm = System.Configuration.ConfigurationManager.AppSettings["DefaultForm"];

            if (!_SetConnString())
            {
                return false;
            }
            return true;
        }

        #endregion

        #region 在程序运行环境中修改连接方式
        /// <summary>
        /// 设置本地D连接
        /// </summary>
        /// <param name="AServer">服务器名</param>
        /// <param name="AUId">用户ID</param>
        /// <param name="APwd">数据库口令</param>
        public static void SetDBLocal(string AServer, string AUId, string APwd)
        {
            // Only the fields change; the database name keeps its loaded value, and SaveConfig
            // must run to write the change to the file.
            _dbPwd = APwd;
            _dbServer = AServer;
            _dbUid = AUId;
        }
        /// <summary>
        /// 设置Web连接
        /// </summary>
        /// <param name="AWeb">Web服务地址</param>
        public static void SetDBWEB(string AWeb)
        {
            // Stored as given; a trailing slash is removed only when SaveConfig runs.
            _dbWeb = AWeb;
        }
        #endregion
    }
}
