/*
 * Holds one user record as a serializable entity whose identity is its user id alone: both Equals
 * overloads and GetHashCode look only at the id and ignore every other field. The constructor sets
 * each string field to empty, both dates to the current local time and the level to 0, so a new
 * instance carries no null strings.
 */
using System;

namespace EvnoLix.Common.DMN
{
	/// <summary>
	/// DMNUser属性定义类
	/// </summary>
	[Serializable]	
	public class DMNUser:DMNBase, IEquatable <DMNUser>
	{

		#region constructor
        public DMNUser()
        {
            _user_id = string.Empty;
            _user_name = string.Empty;
            _user_pwd = string.Empty;
            _group_id = string.Empty;
            _create_date = System.DateTime.Now;
            _last_login = System.DateTime.Now;
            _cn_name = string.Empty;
            _szdq = string.Empty;
            _user_level = 0;
        }
		#endregion


        #region property

		private string _user_id; 
		private string _user_name; 
		private string _user_pwd; 
		private string _group_id; 
		private DateTime _create_date; 
		private DateTime _last_login; 
		private string _cn_name; 
		private string _szdq; 
		private int _user_level; 

		public virtual string User_id
		{
			get { return _user_id;}
			set { _user_id=value;}
		}
		public virtual string User_name
		{
			get { return _user_name;}
			set { _user_name=value;}
		}
		public virtual string User_pwd
		{
			get { return _user_pwd;}
			set { _user_pwd=value;}
		}
		public virtual string Group_id
		{
			get { return _group_id;}
			set { _group_id=value;}
		}
		public virtual DateTime Create_date
		{
			get { return _create_date;}
			set { _create_date=value;}
		}
		public virtual DateTime Last_login
		{
			get { return _last_login;}
			set { _last_login=value;}
		}
		public virtual string Cn_name
		{
			get { return _cn_name;}
			set { _cn_name=value;}
		}
		public virtual string Szdq
		{
			get { return _szdq;}
			set { _szdq=value;}
		}
		public virtual int User_level
		{
			get { return _user_level;}
			set { _user_level=value;}
		}
		#endregion       

		#region 重写从BaseClass继承来的方法
		/// <summary>
		/// Requires the exact same runtime type, so a subclass instance with the same id is unequal
		/// here, while Equals(DMNUser) below accepts it.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj) return true;
			if ((obj == null) || (obj.GetType() != this.GetType()) ) return false;
			DMNUser castObj = obj as DMNUser;
			return (castObj != null) &&
				(this._user_id == castObj.User_id);
		}
		
		public override int GetHashCode()
		{
			int hash = 57;
			// The constants fold to 27 ^ 57 = 34, so the hash is 34 XOR the id's hash. Equal ids
			// give equal hashes, which matches Equals. The id must not be null here.
			hash = 27 ^ hash ^ this._user_id.GetHashCode();
			return hash;
		}
		#endregion

        #region IEquatable<DMNUser> 成员

        public virtual bool Equals(DMNUser other)
        {
            if (other == this) return true;
            return (other != null) &&
            (this._user_id == other.User_id);
        }

        #endregion
    }
}
