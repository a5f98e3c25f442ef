using System;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 审核状态改变事件参数
    /// </summary>
    public class AuditEventArgs : EventArgs
    {
        private string _state;

        /// <summary>
        /// 审核状态改变事件参数
        /// </summary>
        public AuditEventArgs() : this("0")
        { 
        }

        /// <summary>
        /// 审核状态改变事件参数
        /// </summary>
        /// <param name="state"></param>
        public AuditEventArgs(string state)
        {
            this._state = state;
        }

        /// <summary>
        /// 审核状态
        /// </summary>
        public string State
        {
            get
            {
                return this._state;
            }
        }
    }
}
