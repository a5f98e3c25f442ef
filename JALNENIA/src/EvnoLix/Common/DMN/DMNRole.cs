namespace EvnoLix.Common.DMN
{
    using System;

    /// <summary>
    ///  DMNRole object for domain model
    /// </summary>
    [Serializable]
    public class DMNRole : DMNBase, IEquatable<DMNRole>
    {
        #region バ?染DMNRole members

        private string _role_id;
        private string _role_name;
        private string _role_szdq;
        private string _role_description;
        private int _sort;

        /// <summary>
        /// Strings start empty rather than null so equality and hashing work on a fresh role before
        /// any id is assigned.
        /// </summary>
        public DMNRole()
        {
            _role_id = string.Empty;
            _role_name = string.Empty;
            _role_szdq = string.Empty;
            _role_description = string.Empty;
            _sort = 0;
        }
        #endregion

        #region バ?染Public methods and properties

        /// <summary>
        /// _role_id魺ˇ?染Gets or sets _role_id魾ˇ?染
        /// 魺ˇ?染Gets the modules _role_id魾ˇ?染
        /// </summary>
        public virtual string Role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// _role_name魺ˇ?染Gets or sets _role_name魾ˇ?染
        /// 魺ˇ?染Gets the modules _role_name魾ˇ?染
        /// </summary>
        public virtual string Role_name
        {
            get { return _role_name; }
            set { _role_name = value; }
        }

        /// <summary>
        /// _role_szdq魺ˇ?染Gets or sets _role_szdq魾ˇ?染
        /// 魺ˇ?染Gets the modules _role_szdq魾ˇ?染
        /// </summary>
        public virtual string Role_szdq
        {
            get { return _role_szdq; }
            set { _role_szdq = value; }
        }

        /// <summary>
        /// _role_description魺ˇ?染Gets or sets _role_description魾ˇ?染
        /// 魺ˇ?染Gets the modules _role_description魾ˇ?染
        /// </summary>
        public virtual string Role_description
        {
            get { return _role_description; }
            set { _role_description = value; }
        }

        /// <summary>
        /// _sort魺ˇ?染Gets or sets _sort魾ˇ?染
        /// 魺ˇ?染Gets the modules _sort魾ˇ?染
        /// </summary>
        public virtual int Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        /// <summary>
        /// Equality rests on Role_id alone and requires the exact runtime type, so a subclass
        /// instance never equals a plain DMNRole even with the same id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            DMNRole dmnRole = (DMNRole)obj;
            return (dmnRole != null) &&
                (this._role_id == dmnRole.Role_id);
        }

        public override int GetHashCode()
        {
            int result = 57;
            // Only _role_id feeds the hash, matching Equals; a role whose Role_id is set to null
            // throws here, and changing Role_id while the role sits in a dictionary or set strands
            // it under its old hash.
            result = 27 ^ result ^ this._role_id.GetHashCode();
            return result;
        }



        #endregion

        #region バ?染IEquatable members

        /// <summary>
        /// 魺ˇ?染Determines whether the specified 魫ram name="other"魬魵魺ˇ?染 rule is equal to this 魫ram name="Rule"魬魵魺ˇ?染.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// 魺ˇ?染<c>true</c> if the specified 魫ram name="other"魬魵 rule is equal to this 魫ram name="Rule"魬魵魺ˇ?染; otherwise, <c>false</c>.
        /// 魺ˇ?染
        /// </returns>
        public virtual bool Equals(DMNRole other)
        {
            // Two roles with the same Role_id are equal whatever their name, area, description or
            // sort; other roles with empty ids all compare equal to each other.
            if (other == this) return true;
            return (other != null) &&
                (this._role_id == other.Role_id);
        }

        #endregion
    }
}
