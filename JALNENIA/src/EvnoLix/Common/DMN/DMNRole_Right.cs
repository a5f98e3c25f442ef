namespace EvnoLix.Common.DMN
{
    using System;

    /// <summary>
    ///  DMNRole_Right object for domain model
    /// </summary>
    [Serializable]
    public class DMNRole_Right : DMNBase
    {
        #region バ?染DMNRole_Right members

        /// <summary>
        /// Links one role to one right; a fresh record holds an empty role id and right id 0 until
        /// both are set.
        /// </summary>
        private string _role_id;
        private int _right_id;

        /// <summary>
        /// Defaults avoid null strings so the record can be serialized or compared before it is
        /// filled in.
        /// </summary>
        public DMNRole_Right()
        {
            _role_id = string.Empty;
            _right_id = 0;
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
        /// _right_id魺ˇ?染Gets or sets _right_id魾ˇ?染
        /// 魺ˇ?染Gets the modules _right_id魾ˇ?染
        /// </summary>
        public virtual int Right_id
        {
            get { return _right_id; }
            set { _right_id = value; }
        }
        #endregion

    }
}
