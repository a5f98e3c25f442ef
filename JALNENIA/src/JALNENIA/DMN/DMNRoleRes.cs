/*
 * Model for one role-to-resource row: a role id, a resource id and an integer operation value,
 * keyed by the two ids joined with no separator. The Id getter rebuilds that key from the two ids
 * on every read. As a result, Equals, the typed Equals and GetHashCode follow any later change to
 * RoleId or ResId.
 */
using System;

namespace JALNENIA.DMN
{
    /// <summary>
    /// 角色资源操作表
    /// </summary>
    [Serializable]
    [Class("LZ_Role_Res", "Role_Id+Res_Id")]
    public class DMNRoleRes : DMNBase, IEquatable<DMNRoleRes>
    {

        #region Fields

        private string _roleId;
        private string _resId;
        private int _resOperate;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty ids give an empty Id, and the operation defaults to 0.
        /// </summary>
        public DMNRoleRes()
            : base()
        {
            _roleId = string.Empty;
            _resId = string.Empty;
            _resOperate = 0;
        }
        public DMNRoleRes(string roleId, string resId, int resOperate)
            : base()
        {
            _roleId = roleId;
            _resId = resId;
            _resOperate = resOperate;
            // For roleId "R1" and resId "A9" the key is "R1A9".
            this.Id = roleId + resId;
        }
        #endregion


        #region Methods

        [Property("Role_Id+Res_Id", false)]
        public override string Id
        {
            // Stores the joined ids into the base Id before returning it, so a value written
            // through the setter is replaced on the next read.
            get { base.Id = _roleId + _resId; return base.Id; }
            set { base.Id = value; }
        }

        [Property("Role_Id")]
        public virtual string RoleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        [Property("Res_Id")]
        public virtual string ResId
        {
            get { return _resId; }
            set { _resId = value; }
        }

        [Property("Res_Operate")]
        public virtual int ResOperate
        {
            get { return _resOperate; }
            set { _resOperate = value; }
        }

        #endregion

        #region Object Members

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            // Requires the exact runtime type, so a DMNRoleResDis never equals a DMNRoleRes with
            // the same ids.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            DMNRoleRes objSBRN = (DMNRoleRes)obj;

            // Compares the recomputed Id of both objects.
            return (objSBRN != null) && this.Id == objSBRN.Id;

        }

        public override int GetHashCode()
        {
            int hash = 57;
            // Depends on Id alone; 27 ^ 57 is a constant, so the hash is Id's hash with a fixed
            // XOR.
            hash = 27 ^ hash ^ Id.GetHashCode();
            return hash;
        }

        #endregion
        #region IEquatable<DMNRoleRes> Members


        /// <summary>
        /// Has no type check, so unlike Equals(object) it also matches a subclass instance with the
        /// same Id.
        /// </summary>
        public virtual bool Equals(DMNRoleRes other)
        {
            if (other == this) return true;
            return other != null && this.Id == other.Id;
        }
        #endregion
    }
}
