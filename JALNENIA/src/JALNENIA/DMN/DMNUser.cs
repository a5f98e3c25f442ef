/*
 * Holds one user record for a persistence layer that maps the class through the Class and Property
 * attributes, with one Property-tagged member per stored value. Identity is the user id alone:
 * both Equals overloads and GetHashCode use only _user_id, so two instances with the same id but
 * different names or levels count as equal. The virtual properties only store and return their
 * fields.
 */
using System;

namespace JALNENIA.DMN
{
    /// <summary>
    /// The Class attribute receives "User" and "User_id", the latter matching the property that
    /// equality is based on.
    /// </summary>
    [Serializable]
    [Class("User", "User_id")]
    public class DMNUser : DMNBase, IEquatable<DMNUser>
    {
        private string _user_id;
        private string _user_name;
        private string _user_pwd;
        private string _group_id;
        private DateTime _create_date;
        private DateTime _last_login;
        private string _cn_name;
        private string _szdq;
        private int _user_level;

        /// <summary>
        /// Strings start empty rather than null, and both dates start at the time the object is
        /// constructed.
        /// </summary>
        public DMNUser() : base()
        {
            this._user_id = string.Empty;
            this._user_name = string.Empty;
            this._user_pwd = string.Empty;
            this._group_id = string.Empty;
            this._create_date = DateTime.Now;
            this._last_login = DateTime.Now;
            this._cn_name = string.Empty;
            this._szdq = string.Empty;
            this._user_level = 0;
        }

        [Property("User_id")]
        public virtual string User_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                // GetHashCode calls _user_id.GetHashCode(), so this must not be null when the
                // object is hashed.
                this._user_id = value;
            }
        }
        [Property("User_name")]
        public virtual string User_name
        {
            get
            {
                return this._user_name;
            }
            set
            {
                this._user_name = value;
            }
        }
        [Property("User_pwd")]
        public virtual string User_pwd
        {
            get
            {
                return this._user_pwd;
            }
            set
            {
                this._user_pwd = value;
            }
        }
        [Property("Group_id")]
        public virtual string Group_id
        {
            get
            {
                return this._group_id;
            }
            set
            {
                this._group_id = value;
            }
        }
        [Property("Create_date")]
        public virtual DateTime Create_date
        {
            get
            {
                return this._create_date;
            }
            set
            {
                this._create_date = value;
            }
        }
        [Property("Last_login")]
        public virtual DateTime Last_login
        {
            get
            {
                return this._last_login;
            }
            set
            {
                this._last_login = value;
            }
        }

        [Property("Cn_name")]
        public virtual string Cn_name
        {
            get
            {
                return this._cn_name;
            }
            set
            {
                this._cn_name = value;
            }
        }

        [Property("Szdq")]
        public virtual string Szdq
        {
            get
            {
                return this._szdq;
            }
            set
            {
                this._szdq = value;
            }
        }

        [Property("User_level")]
        public virtual int User_level
        {
            get
            {
                return this._user_level;
            }
            set
            {
                this._user_level = value;
            }
        }

        public override bool Equals(object obj)
        {
            // Same reference is equal at once, before any type or id checks.
            if (this == obj)
            {
                return true;
            }
            // The exact-type check means an instance of a subclass never equals a plain DMNUser
            // here, even with the same id.
            if ((null == obj) || (obj.GetType() != GetType()))
            {
                return false;
            }

            DMNUser t = (DMNUser)obj;
            // String == compares the ids ordinally and case-sensitively.
            return (null != t) && (this._user_id == t.User_id);
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // 27 ^ 57 is 34, so the hash is the id's hash XOR 34; equal ids give equal hashes,
            // matching Equals.
            hash = 27 ^ hash ^ this._user_id.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Unlike Equals(object), this overload has no exact-type check, so a subclass instance
        /// with the same id is equal here.
        /// </summary>
        public virtual bool Equals(DMNUser other)
        {
            if (other == this)
            {
                return true;
            }

            return (null != other) && (this._user_id == other.User_id);
        }
    }
}
