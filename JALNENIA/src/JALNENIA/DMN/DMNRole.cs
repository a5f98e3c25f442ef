/*
 * Holds one role record whose fields map to the names given in the Property attributes, under a
 * class tagged "Role" with key "Role_id". Equality and hashing depend only on Role_id, so two
 * instances with the same id count as the same role whatever their other fields.
 */
using System;

namespace JALNENIA.DMN
{
	[Serializable]
	[Class("Role", "Role_id")]
	public class DMNRole : DMNBase, IEquatable<DMNRole>
	{

        string _role_id;
        string _role_name;
        string _role_szdq;
        string _role_description;
        int _sort;
		/// <summary>
		/// Every string starts empty rather than null, so GetHashCode works on a new instance;
		/// setting Role_id to null later makes hashing throw.
		/// </summary>
		public DMNRole()
		{
            _role_id = string.Empty;
            _role_name = string.Empty;
            _role_szdq = string.Empty;
            _role_description = string.Empty;
            _sort = 0;
		}



        [Property("Role_id")]
        public virtual string Role_id {
			  get {
				  return _role_id;
			  }
			  set {
				  _role_id = value;
			  }
		  }
		


        [Property("Role_name")]
        public virtual string Role_name {
			  get {
				  return _role_name;
			  }
			  set {
				  _role_name = value;
			  }
		  }
		


        [Property("Role_szdq")]
        public virtual string Role_szdq {
			  get {
				  return _role_szdq;
			  }
			  set {
				  _role_szdq = value;
			  }
		  }
		


        [Property("Role_description")]
        public virtual string Role_description {
			  get {
				  return _role_description;
			  }
			  set {
				  _role_description = value;
			  }
		  }
		


        [Property("Sort")]
        public virtual int Sort {
			  get {
				  return _sort;
			  }
			  set {
				  _sort = value;
			  }
		  }
		


        /// <summary>
        /// Requires the exact same runtime type, then compares Role_id with ordinal string
        /// equality; for example, ids "A" and "A" with different names are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj)){return true;}
            if ( obj == null || (obj.GetType() != this.GetType()) ) {return false;}
            DMNRole other = (DMNRole)obj;
            return (other != null) && (_role_id == other.Role_id);
        }


        public override int GetHashCode()
        {
            // 27 ^ 57 is fixed, so the hash varies only with Role_id, matching Equals.
            int result = 57;
            result = 27 ^ result ^ _role_id.GetHashCode();
            return result;
        }


        #region IEquatable<DMNRole> Members

        /// <summary>
        /// Unlike Equals(object), this skips the runtime-type check, so a derived instance with the
        /// same Role_id compares equal here.
        /// </summary>
        public virtual bool Equals(DMNRole other)
        {
            if (object.ReferenceEquals(other,this)){return true;}
            return (other != null) && (_role_id == other.Role_id);
        }

        #endregion
    }
}
