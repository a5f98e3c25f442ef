using System;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 数据操作动作改变事件参数
    /// </summary>
    public class DataActionEventArgs : EventArgs
    {
        private LZDataAction _action;

        /// <summary>
        /// 数据操作动作改变事件参数
        /// </summary>
        /// <param name="action">新的动作</param>
        public DataActionEventArgs(LZDataAction action)
        {
            this._action = action;
        }

        /// <summary>
        /// 动作
        /// </summary>
        public LZDataAction Action
        {
            get { return this._action; }
        }
    }
}
