/*
 * Holds one pairing of a string role id with an integer right id, as a serializable DMNBase
 * subclass whose class and properties carry Class and Property attributes.
 */
namespace JALNENIA.DMN
{
    using System;
    using System.Runtime.CompilerServices;

    [Serializable]
    [Class("role_right", "Id")]
    public class DMNRole_Right : DMNBase
    {
        private string _role_id;
        private int _right_id;

        /// <summary>
        /// Role_id starts as an empty string instead of null and Right_id at 0; the setters then
        /// accept any value, null included.
        /// </summary>
        public DMNRole_Right()
        {
            this._role_id = string.Empty;
            this._right_id = 0;
        }

        [Property("Role_id")]
        public virtual string Role_id
        {
            get
            {
                return this._role_id;
            }
            set
            {
                this._role_id = value;
            }
        }

        [Property("Right_id")]
        public virtual int Right_id
        {
            get
            {
                return this._right_id;
            }
            set
            {
                this._right_id = value;
            }
        }
    }
}
