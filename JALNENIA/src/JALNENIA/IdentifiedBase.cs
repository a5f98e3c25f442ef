/*
 * Defines the contracts and base class for keyed entities: IIdentifiedBase carries the key and
 * IDMNOperate carries creator and editor stamps. IdentifiedBase implements the key with an
 * in-memory key field name and a loaded flag. ToArray returns the list of objects a save should
 * write, with the entity itself first, so a subclass can override it to add its detail objects.
 */
using System;
using System.Collections.Generic;

namespace JALNENIA
{
    /// <summary>
    /// 带主键标识的对象
    /// </summary>
    public interface IIdentifiedBase
    {
        string Id { get; set; }
    }

    /// <summary>
    /// 记录创建人、修改人及时间的对象（CommonSrv.GetLoginInfo 填写）
    /// </summary>
    public interface IDMNOperate
    {
        string CreateId { get; set; }
        DateTime CreateDate { get; set; }
        string EditId { get; set; }
        DateTime EditDate { get; set; }
    }

    /// <summary>
    /// 实体基类：主键、主键字段名、是否已加载，以及保存时展开的对象列表
    /// </summary>
    [Serializable]
    public class IdentifiedBase : IIdentifiedBase
    {
        protected string _id;
        protected bool _hasLoaded;
        private string _idFieldName = "Id";

        /// <summary>
        /// 主键
        /// </summary>
        [Property("Id")]
        public virtual string Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 主键字段名，不保存
        /// </summary>
        public virtual string IdFieldName
        {
            get { return _idFieldName; }
            set { _idFieldName = value; }
        }

        /// <summary>
        /// 是否已加载（或已修改），保存时只写已加载的对象
        /// </summary>
        public bool HasLoaded
        {
            get { return _hasLoaded; }
            set { _hasLoaded = value; }
        }

        /// <summary>
        /// 保存时要写入的对象：本对象在前，子类追加其明细
        /// </summary>
        public virtual List<IIdentifiedBase> ToArray()
        {
            // A new list is built on each call. An override can append details after this first
            // entry, and SRVWorkflow.SaveData passes the whole list to CommonSrv.SaveOrUpdate.
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            list.Add(this);
            return list;
        }
    }
}
