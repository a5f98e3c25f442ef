/*
 * User entity marked with ClassAttribute("LZ_Users", "Id"), and every scalar property carries a
 * PropertyAttribute name. The constructor sets most string fields to empty, the initializer sets
 * State to "0", and the group and role lists exist from construction. ToArray flattens the user
 * and its loaded groups and roles into one list. Equality and hashing rest on the Id alone.
 */
using System;
using System.Collections.Generic;
namespace JALNENIA.DMN
{
    ///<summary>
    ///【DMN】用户管理
    ///</summary>
    [System.SerializableAttribute()]
    [JALNENIA.ClassAttribute("LZ_Users", "Id")]
    public class DMNUsers : DMNNamedBase,IEquatable<DMNUsers>
    {
		#region 定义变量区域
		private string _password;
		private string _cName;
		private string _mPhone;
		private string _companyCode;
		private string _company;
		private string _disabled;
		private System.DateTime _disabledDate;
		private string _type;
		/// <summary>
		/// Created inline and exposed only through getters, so Groups and Roles never return null
		/// and callers fill these same list objects.
		/// </summary>
		private List<DMNUserGroup> _groups = new List<DMNUserGroup>();
		private List<DMNUserRole> _roles = new List<DMNUserRole>();
        private string _userCardId;
        /// <summary>
        /// Set by the initializer, not the constructor, so every new user starts with State "0".
        /// </summary>
        private string _state = "0";
		#endregion 定义变量区域

        
		#region 自定义属性区域
        /// <summary>
        /// Only forwards to the base Id; the override adds a PropertyAttribute whose second
        /// argument is true, unlike the other properties.
        /// </summary>
        [PropertyAttribute("Id", true)]
        public override string Id
        {
            get
            {
                return base.Id;
            }
            set
            {
                base.Id = value;
            }
        }
		///<summary>
		///用户密码[String(32)]
		///</summary>
        [PropertyAttribute("Password")]
		public virtual string Password
		{
			get{ return _password; }
            set { _password = value; }
		}
		
		///<summary>
		///用户姓名[String(50)]
		///</summary>
        [PropertyAttribute("CName")]
		public virtual string CName
		{
			get{ return _cName; }
            set { _cName = value; }
		}

        ///<summary>
        ///用户卡号[String(50)]
        ///</summary>
        [PropertyAttribute("userCardId")]
        public virtual string UserCardId
        {
            get { return _userCardId; }
            set { _userCardId = value; }
        }
		
		///<summary>
		///用户类型[String(10)]
		///</summary>
        [PropertyAttribute("Type")]
		public virtual string Type
		{
			get{ return _type; }
            set { _type = value; }
		}
		
		///<summary>
		///手机号（仅供接受短信使用）[String(20)]
		///</summary>
        [PropertyAttribute("MPhone")]
		public virtual string MPhone
		{
			get{ return _mPhone; }
            set { _mPhone = value; }
		}
		
		///<summary>
		///用户工号[String(20)]
		///</summary>
        [PropertyAttribute("CompanyCode")]
		public virtual string CompanyCode
		{
			get{ return _companyCode; }
            set { _companyCode = value; }
		}
		
		///<summary>
		///用户单位名称[String(20)]
		///</summary>
        [PropertyAttribute("Company")]
		public virtual string Company
		{
			get{ return _company; }
            set { _company = value; }
		}
		
		///<summary>
		///失效标志[String(1)]
		///</summary>
        [PropertyAttribute("Disabled")]
		public virtual string Disabled
		{
			get{ return _disabled; }
            set { _disabled = value; }
		}
		
		///<summary>
		///失效时间[DateTime]
		///</summary>
        [PropertyAttribute("Disabled_Date")]
		public virtual System.DateTime DisabledDate
		{
			get{ return _disabledDate; }
            set { _disabledDate = value; }
		}

        ///<summary>
        ///审核状态：0 未审核，1 已审核（FormEditUsers.DoAudit 经 JZSFBBLL.UpdateLz_UserState 修改）
        ///</summary>
        [PropertyAttribute("State")]
        public override string State
        {
            get { return _state; }
            set { _state = value; }
        }


        public List<DMNUserRole> Roles
        {
            get { return _roles; }
        }

        public List<DMNUserGroup> Groups
        {
            get { return _groups; }
        }
		#endregion 自定义属性区域
        /// <summary>
        /// Sets every string field except _type and _state to empty, leaving Type null, and sets
        /// DisabledDate to the current local time rather than DateTime.MinValue.
        /// </summary>
        public DMNUsers()
            : base()
        {
            _password = string.Empty;
            _cName = string.Empty;
            _mPhone = string.Empty;
            _companyCode = string.Empty;
            _company = string.Empty;
            _disabled = string.Empty;
            _disabledDate = System.DateTime.Now;
            _userCardId = string.Empty;
        }
		#region 原始对象转本类型对象（Override）
        /// <summary>
        /// Starts from the base list and, only when this user has loaded, appends the loaded groups
        /// and then the loaded roles. Example: a loaded user with 2 groups (1 loaded) and 3 loaded
        /// roles adds 1 group then 3 roles; an unloaded user adds none.
        /// </summary>
        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> list = base.ToArray();
            if (HasLoaded)
            {
                foreach (DMNUserGroup item in Groups)
                {
                    if (item.HasLoaded)
                        list.Add(item);
                }

                foreach (DMNUserRole item in Roles)
                {
                    if (item.HasLoaded)
                        list.Add(item);
                }
            }
            return list;
        }
		#endregion 原始对象转本类型对象（Override）

        #region 四个必备的方法
		/// <summary>
	    /// 和另一个对象的比较方法
	    /// </summary>
	    public override bool Equals(object obj)
        {
	        //fast tests
	        if (this == obj) return true;
	        // Exact runtime type check, so a subclass instance never equals a DMNUsers here, even
	        // with the same Id.
	        if(obj == null || obj.GetType() != GetType()) return false;
	
	        DMNUsers that = (DMNUsers)obj;
            if (null != that && _id == that.Id)
	           return true;
	        else
	           return false;
        }

	    /// <summary>
	    /// 使用Hibernate上其他相同的方式
	    /// </summary>
	    /// <returns>int</returns>
	    public override int GetHashCode()
        {
		    // Mixes the constant 27 ^ 57 with the hash of _id only, so users that Equals treats as
		    // equal get the same hash.
		    int result = 57;

            //如果是一个业务主键，那计算它的HashCode
            result = 27 ^ result ^ _id.GetHashCode();
           return result;
        }

        #region IEquatable<DMNUsers> 成员

        /// <summary>
        /// Same Id rule as Equals(object) but without the type check, so a subclass instance with
        /// the same Id counts as equal here.
        /// </summary>
        public virtual bool Equals(DMNUsers other)
        {
            if (other == this) return true;
            if (null != other && _id == other.Id)
                return true;
            else
                return false;

        }
        #endregion
        #endregion
    }
}
