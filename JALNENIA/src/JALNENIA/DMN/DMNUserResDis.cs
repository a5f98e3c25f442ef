using System.Collections.Generic;

namespace JALNENIA.DMN
{
    /// <summary>
    /// DMNUserResDis
    /// </summary>
    [JALNENIA.ClassAttribute("LZ_User_Res_Dis", "User_Id+Res_Id")]
    [System.Serializable()]
    public class DMNUserResDis : DMNUserRes, System.IEquatable<DMNUserResDis>
    {
        /// <summary>
        /// DMNUserResDis
        /// </summary>
        public DMNUserResDis()
        {
        }

        /// <summary>
        /// Stored in LZ_User_Res_Dis with the same User_Id+Res_Id key; ResOperate here holds the
        /// denied operation bits.
        /// </summary>
        public DMNUserResDis(string userId, string resId, int resOperate)
            : base(userId, resId, resOperate)
        {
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
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked { // skip overflow checks
                int hash = 57;
                // Same formula as the base class, so equal Ids hash alike in both types.
                hash = 27 ^ hash ^ Id.GetHashCode();
                return hash;
            }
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
            if (this == obj)
                return true;
            // Requires the exact runtime type, so a deny record never equals an allow record.
            if (obj == null || obj.GetType() != GetType())
                return false;
            DMNUserResDis po = (DMNUserResDis)obj;
            return (object)po != null && Id == po.Id;
        }

        #region IEquatable<DMNUserResDis> 成员

        public virtual bool Equals(DMNUserResDis other)
        {
            if ((object)other == (object)this)
                return true;
            // Matches on Id alone, consistent with GetHashCode.
            return (object)other != null && Id == other.Id;
        }

        #endregion
    }
}
