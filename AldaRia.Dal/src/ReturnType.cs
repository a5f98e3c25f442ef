namespace AldaRia.Dal
{
    /// <summary>
    /// 查询结果的返回形式
    /// </summary>
    public enum ReturnType
    {
        DataSet,                    //数据集
        /// <summary>
        /// The caller must close the reader to release the connection.
        /// </summary>
        DataReader,                 //数据读取器（读取器关闭时关闭连接）
        Xml                         //基于数据集的XmlDataDocument
    }
}
