/*
 * Holds one serializable right record: id, name, operator, description, group, module id, URL and
 * two sort keys. Identity rests on the id alone, so Equals and GetHashCode agree for records whose
 * other fields differ.
 */
namespace EvnoLix.Common.DMN
{
	using System;

	[Serializable]
	public class DMNRights : DMNBase, System.IEquatable<DMNRights>
	{
		#region Fields
		/// <summary>
		/// Every string field starts as an empty string, so a new record never exposes null through
		/// its properties.
		/// </summary>
		private int    _right_id;
		private string _right_name;
		private string _right_operator;
		private string _right_description;
		private string _right_group;
		private int    _right_sort;
		private int    _group_sort;
		private string _module_Id;
		private string _right_url;
		#endregion


		#region Constructors
		public DMNRights()
		{
			_right_id          = 0;
			_right_name        = string.Empty;
			_right_operator    = string.Empty;
			_right_description = string.Empty;
			_right_group       = string.Empty;
			_right_sort        = 0;
			_group_sort        = 0;
			_module_Id         = string.Empty;
			_right_url         = string.Empty;
			
			// Names the id column of this record for the base class, which reads IdFieldName.
			IdFieldName        = "Right_id";
		}
		#endregion
		
		#region Public Properties

		public virtual int Right_id
		{
			get { return _right_id;}
			set { _right_id = value;}
		}
	
		public virtual string Right_name
		{
			get { return _right_name;}
			set { _right_name = value;}
		}
		
		public virtual string Right_operator
		{
			get { return _right_operator;}
			set { _right_operator = value;}
		}
		
		public virtual string Right_description
		{
			get { return _right_description;}
			set { _right_description = value;}
		}
		
		public virtual string Right_group
		{
			get { return _right_group;}
			set { _right_group = value;}
		}
		
		public virtual int Right_sort
		{
			get { return _right_sort;}
			set { _right_sort = value;}
		}
		
		public virtual int Group_sort
		{
			get { return _group_sort;}
			set { _group_sort = value;}
		}
		
		public virtual string Module_Id
		{
			get { return _module_Id;}
			set { _module_Id = value;}
		}
		
		public virtual string Right_Url
		{
			get { return _right_url;}
			set { _right_url = value;}
		}


		#endregion
		
		#region Public Methods
		/// <summary>
		/// Two records are equal when they have the same runtime type and the same Right_id, even
		/// if their names or groups differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			// Comparing exact types keeps a subclass instance from ever equaling a DMNRights
			// through this overload.
			if (obj == null || obj.GetType() != GetType()) return false;
			var other = (DMNRights)obj;
			if (other == null) return false;
			return _right_id == other.Right_id;
		}

		/// <summary>
		/// 27 ^ 57 is 34, so the hash is 34 XOR the id, because an int hashes to itself. For
		/// example, id 5 gives 34 ^ 5 = 39. Records that Equals treats as equal therefore hash the
		/// same.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 57;
	                hash = 27 ^ hash ^ _right_id.GetHashCode();
			return hash;
		}

		/// <summary>
		/// This typed overload checks only the id and not the runtime type. A subclass instance
		/// with the same id therefore counts as equal here, though not through the object overload.
		/// </summary>
		public virtual bool Equals(DMNRights other)
		{
			if (other == this) return true;
			if (other == null) return false;
			return _right_id == other.Right_id;
		}
		#endregion
		
	}
}
