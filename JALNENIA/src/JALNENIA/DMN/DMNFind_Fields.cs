/*
 * A serializable data object that carries a command id, a table name and a field list. The two
 * strings start empty and the field list starts as "*". Equality and the hash code look only at
 * the inherited _id, so two instances with the same Id count as equal whatever their other fields
 * hold.
 */
using System;

namespace JALNENIA.DMN
{
    [Serializable]
    public class DMNFind_Fields : DMNBase, IEquatable<DMNFind_Fields>
    {
        public DMNFind_Fields():base()
        {
            _commandId = string.Empty;
            _tableName = string.Empty;
            _fields = "*";
        }
        string _commandId;
        public virtual string CommandId
        {
            get { return _commandId; }
            set { _commandId = value; }
        }
        string _tableName;
        public virtual string TableName
        {
            get { return _tableName; }
            set { _tableName = value; }
        }
        string _fields;
        public virtual string Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // Requires the exact runtime type, so an instance of a subclass never equals an
            // instance of this class, even with the same Id.
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            DMNFind_Fields castObj = (DMNFind_Fields)obj;
            return (castObj != null) && (this._id == castObj.Id);
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Folds the constants 27 and 57 into the Id's hash, so objects that are equal by Id
            // also share a hash code.
            hash = 27 ^ hash ^ this._id.GetHashCode();
            return hash;
        }
        #region IEquatable<DMNFind> 成员

        /// <summary>
        /// Unlike the object overload, this one does not compare runtime types; a subclass instance
        /// with the same Id counts as equal here.
        /// </summary>
        public virtual bool Equals(DMNFind_Fields other)
        {
            if (other == this)
                return true;
            return other != null && this._id == other.Id;
        }

        #endregion
    }
}
