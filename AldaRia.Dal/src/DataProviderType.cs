namespace AldaRia.Dal
{
    /// <summary>
    /// 数据提供者类型（配置项 DbHelperProvider 按名称解析，不区分大小写）
    /// </summary>
    public enum DataProviderType
    {
        SqlClient,                  //Sql Server提供者
        Odbc,                       //Odbc提供者
        OleDb,                      //OleDb提供者
        OracleClient,               //Oracle提供者
        Wsdl,                       //Web服务提供者
        /// <summary>
        /// 与 Wsdl 同值：Commands 按 Wsdl 分支，CommonSrv 与 WSDL 比较，两个名称指同一个提供者。
        /// </summary>
        WSDL = Wsdl
    }
}
