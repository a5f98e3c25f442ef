/*
 * Link record pairing one user id with one role id, both strings that start empty. It overrides no
 * equality members. FormEditUser's save removes these rows for a user by user_id.
 */
namespace JALNENIA.DMN
{
    using System;

    [Serializable]
    [Class("user_role", "Id")]
    public class DMNUser_Role : DMNBase
    {
        private string _user_id;
        private string _role_id;

        public DMNUser_Role()
        {
            _user_id = string.Empty;
            _role_id = string.Empty;
        }

        [Property("User_id")]
        public virtual string User_id
        {
            get
            {
                return _user_id;
            }
            set
            {
                _user_id = value;
            }
        }

        [Property("Role_id")]
        public virtual string Role_id
        {
            get
            {
                return _role_id;
            }
            set
            {
                _role_id = value;
            }
        }
    }
}
