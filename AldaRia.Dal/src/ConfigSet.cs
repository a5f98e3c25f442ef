/*
 * Serializable connection settings: the provider type that Commands switches on and the connection
 * string that the provider classes assign to their connections.
 */
using System;
namespace AldaRia.Dal
{
    [Serializable()]
    public class ConfigSet					//数据连接配置
    {
        private DataProviderType _provider;				//数据提供者

        /// <summary>
        /// The parameterless constructor defaults Provider to SqlClient and leaves ConnectString
        /// null.
        /// </summary>
        public ConfigSet()
        {
            _provider = DataProviderType.SqlClient;
        }
        /// <summary>
        /// There is no validation; a null or empty connectString is stored as given.
        /// </summary>
        public ConfigSet(DataProviderType provider, string connectString)
        {
            _provider = provider;
            _connectString = connectString;
        }

        public DataProviderType Provider
        {
            get{return _provider;  }
            set {
                if (_provider != value)
                {
                    _provider = value;
                }
            }
        }
        private string _connectString;			//数据提供者连接字符串

        public string ConnectString
        {
            get { return _connectString;  }
            set{
                if (_connectString != value)
                {
                    _connectString = value;
                }
            }
        }
    }
}
