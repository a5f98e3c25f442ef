/*
 * Represents a group record mapped by its attributes to LZ_Groups with Id as key, holding a parent
 * id and name, an audit state and a list of user-group links. ToArray extends the base list with
 * those links, but only when the group and each link report HasLoaded. Equality and hashing rest
 * solely on _id, so two instances with the same id count as equal whatever their other fields
 * hold.
 */
using System;
using System.Collections.Generic;



namespace JALNENIA.DMN
{
    [System.Serializable]
    [Class("LZ_Groups", "Id")]
    public class DMNGroups : DMNNamedBase, IEquatable<DMNGroups>
    {
        #region 成员变量
        private string _parentId;
        private string _parentName;
        /// <summary>
        /// Starts as "0", which the State doc comment gives as not yet audited; the constructor
        /// leaves it unchanged.
        /// </summary>
        private string _state = "0";
        private List<DMNUserGroup> _users = new List<DMNUserGroup>();
        #endregion

        #region 构造函数

        /// <summary>
        /// The class constructor.
        /// </summary>
        public DMNGroups()
        {
            // Parent id and name start empty rather than null, so reads before any set yield empty
            // strings.
            _parentId = string.Empty;
            _parentName = string.Empty;
        }

        #endregion

        #region 属性
        /// <summary>
        /// 上级节点Id
        /// </summary>
        [Property("Parent_Id")]
        virtual public string ParentId
        {
            set { this._parentId = value; }
            get { return _parentId; }
        }
        /// <summary>
        /// 上级节点名称
        /// </summary>
        [Property("Parent_Name")]
        virtual public string ParentName
        {
            set { this._parentName = value; }
            get { return _parentName; }
        }
        /// <summary>
        /// 审核状态：0 未审核，1 已审核
        /// </summary>
        [Property("State")]
        public override string State
        {
            set { this._state = value; }
            get { return _state; }
        }

        /// <summary>
        /// Read-only reference: callers add or remove links on the returned list itself, and the
        /// list object is never replaced.
        /// </summary>
        public List<DMNUserGroup> Users
        {
            get { return _users; }
        }
        #endregion

        #region 方法
        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> list = base.ToArray();
            if (HasLoaded)
            {
                foreach (DMNUserGroup o in Users)
                {
                    // A link whose HasLoaded is false is left out even when the group itself has
                    // loaded.
                    if (o.HasLoaded) list.Add(o);
                }
            }
            return list;
        }


        #endregion

        #region IEquatable
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // The exact type check means a subclass instance never equals a DMNGroups with the
            // same id here.
            if (obj == null || obj.GetType() != this.GetType()) return false;

            // Object is now safe for casting
            DMNGroups other = (DMNGroups)obj;

            return (other != null && this._id == other.Id);
        }

        public override int GetHashCode()
        {
            int hash = 57;

            // 27 ^ 57 is 34, so the result is 34 XOR the id's hash; it matches Equals in using
            // only _id, and a null _id makes this throw.
            hash = 27 ^ hash ^ this._id.GetHashCode();

            return hash;
        }
        #endregion


        #region IEquatable<DMNGroup> Members

        public virtual bool Equals(DMNGroups other)
        {
            // Unlike Equals(object), this overload accepts a subclass instance and compares ids
            // only.
            if (other == this) return true;

            return (other != null && this._id == other.Id);
        }

        #endregion
    }

}
