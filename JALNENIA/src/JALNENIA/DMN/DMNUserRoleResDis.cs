/*
 * Maps a user-role-resource entity onto the keyed view and inherits its fields from DMNUserRes.
 * Equality and hashing depend only on Id. ToArray returns the base class's list as it is.
 */
using System;
using System.Collections.Generic;
using AldaRia.Dal;

namespace JALNENIA.DMN
{
    /// <summary>
    ///  模块模型对象
    /// </summary>
    [Serializable]
    [ClassAttribute("LZ_V_User_Role_Res_Dis", "User_Id+Res_Id")]
    public class DMNUserRoleResDis : DMNUserRes, IEquatable<DMNUserRoleResDis>
    {
        #region public override ArrayList ToArray()
        /// <summary>
        /// 转化为个体ArrayList对象
        /// </summary>
        /// <returns>转化后的ArrayList对象</returns>
        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> list = base.ToArray();
            if (HasLoaded)
            {

            }
            return list;
        }
        public override int GetHashCode()
        {
            int hash = 57;
            // The constants fold to 27 ^ 57 = 34, so the hash is Id's hash XOR 34. Equal Ids give
            // equal hashes, which matches Equals.
            hash = 27 ^ hash ^ Id.GetHashCode();
            return hash;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
                return true;
            // The exact-type check means a subclass instance with the same Id is not equal to this
            // one.
            if (obj == null || obj.GetType() != this.GetType())
                return false;

            DMNUserRoleResDis other = (DMNUserRoleResDis)obj;
            return
                !object.ReferenceEquals(other, null) && Id == other.Id;
        }
        // For the IEquatable interface, we define
        // a type safe Equals method
        public virtual bool Equals(DMNUserRoleResDis other)
        {
            if (object.ReferenceEquals(other, this))
                return true;

            return
                !object.ReferenceEquals(other, null) && Id == other.Id;
        }
        #endregion
    }
}
