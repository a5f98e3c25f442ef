/*
 * Attributes that map entity classes to tables and properties to columns. PropertyAttribute gives
 * a column name, a storage type and two switches: IsPersistent controls writing on insert or
 * update, and AllowLoad controls reading. ClassAttribute gives the table name and primary key.
 */
using System;

namespace JALNENIA
{
    /// <summary>
    /// 字段存储类型
    /// </summary>
    public enum PersistentType
    {
        String,
        Char
    }

    /// <summary>
    /// 属性与数据库字段的对应
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class PropertyAttribute : Attribute
    {
        /// <summary>
        /// An empty name is kept only by the bool-only constructor, which maps the property to no
        /// column.
        /// </summary>
        private string _fieldName = "";
        private bool _isPersistent = true;
        private bool _allowLoad = true;
        private PersistentType _type = PersistentType.String;

        /// <summary>
        /// Defaults apply: the column is written and loaded, and it is stored as String.
        /// </summary>
        public PropertyAttribute(string fieldName)
        {
            _fieldName = fieldName;
        }

        /// <param name="isPersistent">false：插入、修改时不写此字段（如组合主键表达式）</param>
        public PropertyAttribute(string fieldName, bool isPersistent)
        {
            _fieldName = fieldName;
            _isPersistent = isPersistent;
        }

        /// <param name="isPersistent">false：不对应任何字段</param>
        public PropertyAttribute(bool isPersistent)
        {
            // False turns off both writing and loading, so the property is neither saved nor read.
            // True leaves both on but still sets no column name.
            _isPersistent = isPersistent;
            _allowLoad = isPersistent;
        }

        /// <summary>
        /// Like the name-only form but with a storage type; writing and loading stay on.
        /// </summary>
        public PropertyAttribute(string fieldName, PersistentType type)
        {
            _fieldName = fieldName;
            _type = type;
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value; }
        }

        public bool IsPersistent
        {
            get { return _isPersistent; }
            set { _isPersistent = value; }
        }

        public bool AllowLoad
        {
            get { return _allowLoad; }
            set { _allowLoad = value; }
        }

        public PersistentType Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    /// <summary>
    /// 类与数据表的对应
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ClassAttribute : Attribute
    {
        /// <summary>
        /// The class mapping has Inherited = false, so a derived class does not pick up its base's
        /// table and needs its own ClassAttribute.
        /// </summary>
        private string _tableName;
        /// <summary>
        /// Defaults to "Id", the same name IdentifiedBase uses for its key property.
        /// </summary>
        private string _pk = "Id";

        public ClassAttribute(string tableName)
        {
            _tableName = tableName;
        }

        public ClassAttribute(string tableName, string pk)
        {
            _tableName = tableName;
            _pk = pk;
        }

        public string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// 主键字段，组合主键写作 字段1+字段2
        /// </summary>
        public string PK
        {
            get { return _pk; }
            set { _pk = value; }
        }
    }
}
