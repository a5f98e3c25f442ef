/*
 * Maps a role record to LZ_Roles with Id as its key. On top of the named base fields it adds the
 * parent role's Id and name, an audit state and the list of the role's user links. ToArray returns
 * the base list plus the loaded user links, and equality goes by Id.
 */
using System;
using System.Collections.Generic;

namespace JALNENIA.DMN
{
	/// <summary>
	/// 角色 数据模型类
	/// </summary>
    [Serializable]
    [JALNENIA.Class("LZ_Roles", "Id")]
    public class DMNRoles : DMNNamedBase, IEquatable<DMNRoles>
    {

		
		/// <summary>
		/// 上级Id
		/// </summary>
        [JALNENIA.Property("Parent_Id")]
        public virtual string ParentId
        {
			get { return _parentId; }
            set { _parentId = value; }
        }
		/// <summary>
		/// 上级名称
		/// </summary>
        [JALNENIA.Property("Parent_Name")]
        public virtual string ParentName
        {
			get { return _parentName; }
            set { _parentName = value; }
        }
        /// <summary>
        /// 审核状态：'0' 未审定，'1' 已审定
        /// </summary>
        [JALNENIA.Property("State")]
        public override string State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// The list itself can't be replaced, but callers change what is in it: the role editor
        /// clears it and fills it again when users are picked.
        /// </summary>
        public virtual List<DMNUserRole> Users
        {
            get { return _users; }
        }
        #region 构造 和 析构
        /// <summary>
        /// 构造方法
        /// </summary>
        public DMNRoles()
            : base()
        {
			_parentId = string.Empty;
			_parentName = string.Empty;
        }
        # endregion
        #region 数据定义
        private string _parentId;
        private string _parentName;
        /// <summary>
        /// Starts at "0", the unaudited value named in the State doc comment.
        /// </summary>
        private string _state = "0";
        private List<DMNUserRole> _users = new List<DMNUserRole>();
        #endregion

        #region ToArray
        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> result = base.ToArray();
            // User links are added only when this role is loaded, and even then only the links
            // that are loaded themselves.
            if (HasLoaded)
            {
                foreach (DMNUserRole ds in Users)
                {
                    if (ds.HasLoaded) result.Add(ds);
                }
            }
            return result;
        }
        #endregion

        #region IEquatable<DMNRoles> 成员

        /// <summary>
        /// 对象比较
        /// </summary>
        /// <param name="obj">用于比较的自定义对象。</param>
        /// <returns>如果当前对象等于 obj 参数，则为 true；否则为 false。</returns>
        public override bool Equals(object obj)
		{
			// No operator== is declared here, so this is a reference check. After it, both objects
			// must have the exact same runtime type, Id and HasLoaded flag, so a loaded copy and
			// an unloaded copy of one role are not equal.
			if (this == obj) return true;
			if ((obj == null) || !(obj.GetType().Equals(this.GetType()))) return false;
			DMNRoles dmn = (DMNRoles)obj;
			return (dmn != null) && (this._id == dmn.Id) && (this._hasLoaded == dmn._hasLoaded);
		}

		
		public override int GetHashCode()
		{
			int result = 57;
			// 27 ^ 57 is 34, so the result is 34 XOR the hash of Id and depends only on Id.
			result = 27 ^ result ^ this._id.GetHashCode();
			return result;
		}

		/// <summary>
		/// 对象比较
		/// </summary>
		/// <param name="other">用于比较的自定义对象。</param>
		/// <returns>如果当前对象等于 obj 参数，则为 true；否则为 false。</returns>
        public virtual bool Equals(DMNRoles other)
		{
			// Compares Id alone, without the runtime-type and loaded-flag checks that the object
			// override makes.
			if (other == this) return true;
			return (other != null) && (this._id == other.Id) ;
        }
        #endregion
    }
}
