using System.Collections.Generic;

namespace JALNENIA.DMN
{
    /// <summary>
    ///  用户授权表
    /// </summary>
    [JALNENIA.ClassAttribute("LZ_User_Res", "User_Id+Res_Id")]
    [System.Serializable()]
    public class DMNUserRes : DMNBase, System.IEquatable<DMNUserRes>
    {
        /// <summary>
        /// The key is User_Id+Res_Id, so one user has at most one record per resource, and all
        /// operations share the ResOperate bit mask.
        /// </summary>
        private string _userId;
        private string _resId;
        private int _resOperate;

        /// <summary>
        /// DMNUserRes
        /// </summary>
        public DMNUserRes()
        {
            _userId = string.Empty;
            _resId = string.Empty;
            _resOperate = 0;
        }
        public DMNUserRes(string userId, string resId, int resOperate)
        {
            _userId = userId;
            _resId = resId;
            _resOperate = resOperate;
            // Base Id is written too, though the override getter ignores it.
            Id = userId + resId;
        }

        [JALNENIA.PropertyAttribute(false)]
        public override string Id
        {
            get
            {
                // Id is derived by plain concatenation with no separator, so different
                // user/resource pairs can yield the same Id and be treated as equal.
                return _userId + _resId;
            }
            set
            {
                base.Id = value;
            }
        }

        /// <summary>
        ///  用户ID
        /// </summary>
        [JALNENIA.PropertyAttribute("User_Id")]
        public virtual string UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        /// <summary>
        ///  资源ID
        /// </summary>
        [JALNENIA.PropertyAttribute("Res_Id")]
        public virtual string ResId
        {
            get
            {
                return _resId;
            }
            set
            {
                _resId = value;
            }
        }

        /// <summary>
        ///  资源操作
        /// </summary>
        [JALNENIA.PropertyAttribute("Res_Operate")]
        public virtual int ResOperate
        {
            get
            {
                return _resOperate;
            }
            set
            {
                _resOperate = value;
            }
        }

        /// <summary>
        /// Toes the array.
        /// </summary>
        /// <returns></returns>
        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> list = base.ToArray();
            if (HasLoaded)
            {
            }
            return list;
        }


        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The exact type check keeps a DMNUserRes from equalling a DMNUserResDis with the same
            // user and resource.
            if (this == obj)
                return true;
            if (obj == null || obj.GetType() != GetType())
                return false;
            DMNUserRes user = (DMNUserRes)obj;
            return (object)user != null && Id == user.Id;
        }
        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked { // skip overflow checks
                int hash = 57;
                // The constants only shift the value; the hash depends on Id alone, matching
                // Equals. A null user and resource still give a non-null Id, since concatenation
                // treats null as empty.
                hash = 27 ^ hash ^ Id.GetHashCode();
                return hash;
            }
        }

        #region IEquatable<DMNUserRes> 成员

        public virtual bool Equals(DMNUserRes other)
        {
            if ((object)other == (object)this)
                return true;
            // Unlike Equals(object), this overload does no type check, so a DMNUserResDis argument
            // with the same Id compares equal.
            return (object)other != null && Id == other.Id;
        }

        #endregion
    }
}
