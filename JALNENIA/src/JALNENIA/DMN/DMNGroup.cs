/*
 * Group record mapped as an entity. It holds a name, a parent group reference, a remark and a sort
 * value, which default to empty strings and zero. Its identity comes from the inherited _id rather
 * than from any of these fields. Equals and GetHashCode both key on _id alone, so two instances
 * with the same id compare equal and hash alike even if their names differ.
 */
namespace JALNENIA.DMN
{
    using System;

    [Serializable]
    [Class("group", "Id")]
    public class DMNGroup : DMNBase, IEquatable<DMNGroup>
    {
        private string _group_name;
        private string _parentgroup;
        private string _bz;
        private int _sort;

        public DMNGroup()
        {
            _group_name = string.Empty;
            _parentgroup = string.Empty;
            _bz = string.Empty;
            _sort = 0;
        }

        [Property("Group_name")]
        public virtual string Group_name
        {
            get
            {
                return _group_name;
            }
            set
            {
                _group_name = value;
            }
        }

        [Property("Parentgroup")]
        public virtual string Parentgroup
        {
            get
            {
                return _parentgroup;
            }
            set
            {
                _parentgroup = value;
            }
        }

        [Property("Bz")]
        public virtual string Bz
        {
            get
            {
                return _bz;
            }
            set
            {
                _bz = value;
            }
        }

        [Property("Sort")]
        public virtual int Sort
        {
            get
            {
                return _sort;
            }
            set
            {
                _sort = value;
            }
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // The exact type check means a subclass instance never equals a plain DMNGroup, even
            // when the ids match.
            if (obj == null || obj.GetType() != GetType()) return false;
            DMNGroup t = (DMNGroup)obj;
            return t != null && _id == t.Id;
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            // 27 ^ 57 is the constant 34, so the result is 34 XORed with the id's hash. Equal ids
            // therefore always give equal hashes, which matches Equals.
            hashCode = 27 ^ hashCode ^ _id.GetHashCode();
            return hashCode;
        }
        #region IEquatable<DMNGroup> 成员

        /// <summary>
        /// Same id rule as the object overload, but without the exact type check. A subclass
        /// instance with the same id compares equal here, while Equals(object) returns false for
        /// it.
        /// </summary>
        public virtual bool Equals(DMNGroup other)
        {
            if (other == this) return true;
            return (other != null && _id == other.Id);
        }

        #endregion
    }
}
