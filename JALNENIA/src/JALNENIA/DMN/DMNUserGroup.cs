/*
 * Entity for a user-to-group link in LZ_User_Group whose identity is the concatenated user and
 * group ids; both equality methods and the hash compare only that derived Id.
 */
using System;
using JALNENIA;

namespace JALNENIA.DMN
{
    [Serializable]
    [ClassAttribute("LZ_User_Group", "User_Id+Group_Id")]
    public class DMNUserGroup : DMNBase, IEquatable<DMNUserGroup>
    {
        private string _groupId;
        private string _userId;

        public DMNUserGroup()
        {
            _groupId = string.Empty;
            _userId = string.Empty;
        }

        [PropertyAttribute("Group_Id+User_Id", false)]
        public override string Id
        {
            get
            {
                // Every read rebuilds base.Id as UserId followed by GroupId, so a value given to
                // the setter is replaced on the next read; e.g. user "u1" and group "g2" give
                // "u1g2".
                base.Id = _userId + _groupId;
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }

        [PropertyAttribute("Group_Id")]
        public virtual string GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        [PropertyAttribute("User_Id")]
        public virtual string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        public override bool Equals(object obj)
        {
            // Both operands are typed object here, so this is a reference check.
            if (this == obj)
            {
                return true;
            }
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            DMNUserGroup other = (DMNUserGroup)obj;
            return other != null && Id == other.Id;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // 27 ^ 57 is a fixed value, so the hash depends only on the hash of Id.
            hash = 27 ^ hash ^ Id.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Same Id rule as Equals(object) but without the exact-type check, so an instance of a
        /// derived type with the same Id also compares equal.
        /// </summary>
        public virtual bool Equals(DMNUserGroup other)
        {
            if ((object)other == (object)this)
            {
                return true;
            }
            return other != null && Id == other.Id;
        }
    }
}
