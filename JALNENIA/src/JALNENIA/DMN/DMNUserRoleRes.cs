/*
 * Entity mapped through ClassAttribute to "LZ_V_User_Role_Res" with key spec "User_Id+Res_Id". It
 * takes its data from DMNUserRes and overrides only equality and hashing, both of which use the Id
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALNENIA;

namespace JALNENIA.DMN
{
    [Serializable]
    [ClassAttribute("LZ_V_User_Role_Res", "User_Id+Res_Id")]
    public class DMNUserRoleRes : DMNUserRes, IEquatable<DMNUserRoleRes>
    {
        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> list = base.ToArray();
            if (this.HasLoaded)
            {
            }
            return list;

        }
        public override int GetHashCode()
        {
            int hash = 57;
            // Same scheme as the other entities: 34 XOR the Id hash, so equal Ids hash alike.
            hash = 27 ^ hash ^ this.Id.GetHashCode();
            return hash;
        }
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            // An exact type match is required, so a plain DMNUserRes with the same Id is not equal
            // through this overload.
            if ((obj == null) || (obj.GetType() != this.GetType()))
                return false;

            DMNUserRoleRes other = (DMNUserRoleRes)obj;

            return other != null && this.Id == other.Id;
        }

        public virtual bool Equals(DMNUserRoleRes other)
        {
            if (other == this)
                return true;

            return other != null && this.Id == other.Id;
        }
    }
}
