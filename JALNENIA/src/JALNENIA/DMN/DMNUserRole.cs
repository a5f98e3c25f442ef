using System;

namespace JALNENIA.DMN
{
    /// <summary>
    /// 用户角色 数据模型类
    /// </summary>
    [Serializable]
    [JALNENIA.Class("LZ_User_Role", "Role_Id+User_Id")]
    public class DMNUserRole : DMNBase, IEquatable<DMNUserRole>
    {
        #region 公共 属性
        /// <summary>
        /// Id：Role_Id+User_Id
        /// </summary>
        [JALNENIA.Property("Role_Id+User_Id", false)]
        public override string Id
        {
            // The Id is recomputed from the two keys on every read, so any value given to the
            // setter is replaced on the next get. For example, RoleId "R1" and UserId "U2" give
            // "R1U2".
            get
            {
                base.Id = _roleId + _userId;
                return base.Id;
            }
            set { base.Id = value ; }
        }
        /// <summary>
        /// 用户ID
        /// </summary>
        [JALNENIA.Property("User_Id")]
        public virtual string UserId
        {
			get { return _userId; }
            set { _userId = value; }
        }
        /// <summary>
        /// 角色ID
        /// </summary>
        [JALNENIA.Property("Role_Id")]
        public virtual string RoleId
        {
			get { return _roleId; }
            set { _roleId = value; }
        }
        #endregion
        /// <summary>
        /// 构造方法
        /// </summary>
        public DMNUserRole()
        {
			// Both keys start empty, so Id is "" until they are set.
			_userId = string.Empty;
			_roleId = string.Empty;
        }
        #region 数据定义

        private string _userId;
        private string _roleId;
        #endregion

        #region IEquatable<DMNUserRole> 成员

        /// <summary>
        /// 对象比较
        /// </summary>
        /// <param name="obj">用于比较的自定义对象。</param>
        /// <returns>如果当前对象等于 obj 参数，则为 true；否则为 false。</returns>
        public override bool Equals(object obj)
		{
			// Compares the Id property of both objects, each of which rebuilds that
			// side from its own keys.
			if (this == obj) return true;
			if ((obj == null) || !(obj.GetType().Equals(this.GetType()))) return false;
			DMNUserRole dmn = (DMNUserRole)obj;
			return (dmn != null) && (this.Id == dmn.Id) ;
		}

		
		public override int GetHashCode()
		{
			int result = 57;
			// The hash depends only on Id. XOR with the constants 27 and 57 does not change how
			// values spread.
			result = 27 ^ result ^ this.Id.GetHashCode();
			return result;
		}

		/// <summary>
		/// 对象比较
		/// </summary>
		/// <param name="other">用于比较的自定义对象。</param>
		/// <returns>如果当前对象等于 obj 参数，则为 true；否则为 false。</returns>
        public virtual bool Equals(DMNUserRole other)
		{
			if (other == this) return true;
			return (other != null) && (this.Id == other.Id) ;
        }
        #endregion
    }
}
