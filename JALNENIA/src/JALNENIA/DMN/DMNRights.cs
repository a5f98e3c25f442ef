/*
 * Permission record mapped as an entity keyed by the integer Right_id instead of the inherited id.
 * It carries a name, operator, description, group, two sort values, a module id, a URL and a
 * review state; its strings start empty and its numbers start at zero. Equality and hashing use
 * only Right_id, so records are matched by that number whatever their other fields hold. A record
 * whose Right_id is still 0 equals every other record left at 0.
 */
namespace JALNENIA.DMN
{
    using System;

    [Serializable]
    [Class("Rights", "Right_id")]
    public class DMNRights : DMNBase, IEquatable<DMNRights>
    {
        private int _right_id;
        private string _right_name;
        private string _right_operator;
        private string _right_description;
        private string _right_group;
        private int _right_sort;
        private int _group_sort;
        private string _module_Id;
        private string _right_url;
        /// <summary>
        /// Not set in the constructor, so State returns null until it is assigned, unlike the other
        /// string fields, which start empty.
        /// </summary>
        private string _state;

        public DMNRights()
        {
            _right_id = 0;
            _right_name = string.Empty;
            _right_operator = string.Empty;
            _right_description = string.Empty;
            _right_group = string.Empty;
            _right_sort = 0;
            _group_sort = 0;
            _module_Id = string.Empty;
            _right_url = string.Empty;
            // Names Right_id as the key field, the same name the Class attribute gives as the key.
            IdFieldName = "Right_id";
        }

        [Property("Right_id")]
        public virtual int Right_id
        {
            get
            {
                return _right_id;
            }
            set
            {
                _right_id = value;
            }
        }

        [Property("Right_name")]
        public virtual string Right_name
        {
            get
            {
                return _right_name;
            }
            set
            {
                _right_name = value;
            }
        }

        [Property("Right_operator")]
        public virtual string Right_operator
        {
            get
            {
                return _right_operator;
            }
            set
            {
                _right_operator = value;
            }
        }

        [Property("Right_description")]
        public virtual string Right_description
        {
            get
            {
                return _right_description;
            }
            set
            {
                _right_description = value;
            }
        }

        [Property("Right_group")]
        public virtual string Right_group
        {
            get
            {
                return _right_group;
            }
            set
            {
                _right_group = value;
            }
        }

        [Property("Right_sort")]
        public virtual int Right_sort
        {
            get
            {
                return _right_sort;
            }
            set
            {
                _right_sort = value;
            }
        }

        [Property("Group_sort")]
        public virtual int Group_sort
        {
            get
            {
                return _group_sort;
            }
            set
            {
                _group_sort = value;
            }
        }

        [Property("Module_Id")]
        public virtual string Module_Id
        {
            get
            {
                return _module_Id;
            }
            set
            {
                _module_Id = value;
            }
        }

        [Property("Right_Url")]
        public virtual string Right_Url
        {
            get
            {
                return _right_url;
            }
            set
            {
                _right_url = value;
            }
        }

        /// <summary>
        /// 审核状态：'0' 未审核，'1' 已审核
        /// </summary>
        [Property("State")]
        public override string State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
            }
        }

        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            // The exact type check means a subclass instance never equals a plain DMNRights, even
            // when Right_id matches.
            if (obj == null || obj.GetType() != GetType()) return false;
            DMNRights t = (DMNRights)obj;
            return t != null && _right_id == t.Right_id;
        }

        public override int GetHashCode()
        {
            int hashCode = 57;
            // 27 ^ 57 is 34 and an int hashes to itself, so Right_id 5 gives 34 ^ 5 = 39. Equal
            // ids always give equal hashes.
            hashCode = 27 ^ hashCode ^ _right_id.GetHashCode();
            return hashCode;
        }
        #region IEquatable<DMNRights> 成员

        /// <summary>
        /// Same Right_id rule as the object overload, but without the exact type check, so a
        /// subclass instance with a matching Right_id compares equal here.
        /// </summary>
        public virtual bool Equals(DMNRights other)
        {
            if (other == this) return true;
            return (other != null && _right_id == other.Right_id);
        }

        #endregion
    }
}
