/*
 * Carries a command id and a node code as plain get/set string properties on a serializable
 * DMNBase subclass; the class and property attributes tag the type and each property with the
 * names given.
 */
namespace JALNENIA.DMN
{
    using System;
    using System.Runtime.CompilerServices;

    [JALNENIA.ClassAttribute("Find_Fields")]
    [Serializable]
    public class DMNCommandNode : DMNBase
    {
        /// <summary>
        /// Both fields start null, and the setters store any value, null included, without checks.
        /// </summary>
        private string _commandId;
        private string _nodeCode;

        [JALNENIA.PropertyAttribute("CommandId")]
        public string CommandId
        {
            get
            {
                return this._commandId;
            }
            set
            {
                this._commandId = value;
            }
        }

        [JALNENIA.PropertyAttribute("NodeCode")]
        public string NodeCode
        {
            get
            {
                return this._nodeCode;
            }
            set
            {
                this._nodeCode = value;
            }
        }
    }
}
