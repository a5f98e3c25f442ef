/*
 * Holds one saved find template as a serializable entity that ClassAttribute maps to "Find_Fields"
 * keyed on "Id": the command it belongs to, the logical table, the chosen fields, a template name,
 * a comment and a node code. The constructor starts every string at empty, so reads never see null
 * before a value is set. Identity rests only on the inherited _id. Both Equals overloads compare
 * it and GetHashCode derives from it, so two instances with the same Id count as equal and hash
 * alike.
 */
using System;
using JALNENIA;
using JALNENIA.DMN;

namespace JALNENIA.DMN
{
    [Serializable]
    [ClassAttribute("Find_Fields", "Id")]
    public class DMNFindFields : DMNBase, IEquatable<DMNFindFields>
    {
        #region  Fields
            /// <summary>
            /// Backing fields for the mapped properties; the constructor resets each one to
            /// string.Empty.
            /// </summary>
            private string _commandId;
            private string _tableName;
            private string _fields;
            private string _name;
            private string _comment;
            private string _nodeCode;

        
        #endregion

        #region Methods
        /// <summary>
        /// 详细表初始化时必须进行本方法调用，对各成员赋初值
        /// </summary>
        public DMNFindFields()
        {
            _commandId = string.Empty;
            _tableName = string.Empty;
            _fields = string.Empty;
            _name = string.Empty;
            _comment = string.Empty;
            _nodeCode= string.Empty;
        }

        /// <summary>
        /// 查询条件ID
        /// </summary>
        [PropertyAttribute("CommandId")]
        public virtual string CommandId
        {
            get { return _commandId; }
            set { _commandId = value; }
        }
        /// <summary>
        /// 操作模式ID
        /// </summary>
        [PropertyAttribute("NodeCode", PersistentType.Char)]
        public string NodeCode
        {
            get { return _nodeCode; }
            set { _nodeCode = value; }
        }

        /// <summary>
        /// 逻辑表名
        /// </summary>
        [PropertyAttribute("TableName")]
        public virtual string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }

        /// <summary>
        /// 用户选择的查询字段
        /// </summary>
        [PropertyAttribute("Fields")]
        public virtual string Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        /// <summary>
        /// 用户保存模板名称
        /// </summary>
        [PropertyAttribute("Name")]
        public virtual string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 用户备注
        /// </summary>
        [PropertyAttribute("Comment")]
        public virtual string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// 详细表转成列表，以便存入数据库
        /// </summary>
        /// <returns>列表</returns>
        public override System.Collections.Generic.List<IIdentifiedBase> ToArray()
        {
            // Starts from the list built by DMNBase; the HasLoaded branch adds nothing, so the
            // result is exactly the base list.
            System.Collections.Generic.List<IIdentifiedBase> list = base.ToArray();
            if (HasLoaded)
            {
            }           
            return list;
        }

        public override int GetHashCode()
        {
            int hash = 57;                      // it's pretty

            // 27 ^ 57 is 34, so the result is always 34 XOR the id's hash; equal ids give equal
            // hashes, matching Equals.
            hash = 27 ^ hash ^ _id.GetHashCode();

            return hash;
        }

        public override bool Equals(Object obj)
        {
            // Operator == is not overloaded here, so this is a reference check and an instance is
            // equal to itself.
            if (this == obj)
                return true;

            // two null references, or different types are never equal
            if (obj == null || obj.GetType() != GetType())
                return false;

            // The exact-type check above makes this cast succeed, so an instance of a subclass
            // never equals a DMNFindFields through this overload.
            DMNFindFields dmnOther = (DMNFindFields)obj;

            return dmnOther != null && this._id == dmnOther.Id;
        }

        /// <summary>
        /// Typed overload for IEquatable; unlike Equals(object) it does not check the runtime type,
        /// so a derived instance with the same Id compares equal here.
        /// </summary>
        public virtual bool Equals(DMNFindFields obj)
        {
            // Early exit if the object references are the same
            if (obj == this)
                return true;

            return obj != null && this._id == obj.Id;
        }
        #endregion
    }
}
