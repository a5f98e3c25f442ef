/*
 * Carries an LZDataAction value, imported under the alias DataAction, to handlers of a data-action
 * event; it is set once at construction and can only be read afterwards.
 */
using System;
using DataAction = JALNENIA.LZDataAction;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 数据操作动作改变事件参数
    /// </summary>
    public class EventArgsDataAction : EventArgs
    {
        private DataAction _action;
        /// <summary>
        /// 数据操作动作改变事件参数
        /// </summary>
        /// <param name="action">使用的动作</param>
        public EventArgsDataAction(DataAction action)
        {
            this._action = action;
        }

        /// <summary>
        /// 动作
        /// </summary>
        public DataAction Action
        {
            get
            {
                return this._action;
            }
        }
    }
}
