/*
 * Serializable data object that pairs one user code with one role code on top of DMNBase, exposing
 * both through virtual properties.
 */
using System;

namespace EvnoLix.Common.DMN
{
    [Serializable]
    public class DMNUser_Role : EvnoLix.Common.DMN.DMNBase
    {
        //用户编码  
        private string _user_id;
        //角色编码
        private string _role_id;
       

        /// <summary>
        /// Both codes start as empty strings, so a new instance never returns null from either
        /// property.
        /// </summary>
        public DMNUser_Role()
        {
            _user_id = string.Empty;
            _role_id = string.Empty;
        }



        /// <summary>
        /// 用户编码 
        /// </summary>
        public virtual string User_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// 角色编码
        /// </summary>
        public virtual string Role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
    }
}
