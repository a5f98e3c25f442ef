/*
 * Role-resource record mapped to a second table with the same joined key; it inherits the fields
 * and the recomputing Id from DMNRoleRes. Its equality and hash read the stored _id field for this
 * object instead of going through the Id getter.
 */
using System;

namespace JALNENIA.DMN
{
    [Serializable]
    [Class("LZ_Role_Res_Dis", "Role_Id+Res_Id")]
    public class DMNRoleResDis : DMNRoleRes, IEquatable<DMNRoleResDis>
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DMNRoleResDis()
            : base()
        {}

        public DMNRoleResDis(string roleId, string resId, int resOperate)
            : base(roleId, resId,resOperate)
        {}

        #region Object Members

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            DMNRoleResDis objSBRN = (DMNRoleResDis)obj;

            // The left side is the stored _id, not rebuilt; the other object's side goes through
            // its Id getter, which rebuilds.
            return (objSBRN != null) && this._id == objSBRN.Id;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            hash = 27 ^ hash ^ _id.GetHashCode();
            return hash;
        }

        #endregion

        #region IEquatable<DMNRoleResDis> Members


        public virtual bool Equals(DMNRoleResDis other)
        {
            if (other == this) return true;
            return other != null && this._id == other.Id;
        }
        #endregion
    }
}
