namespace JALNENIA
{
    /// <summary>
    /// 流程结点
    /// </summary>
    public class WorkFlowNode
    {
        /// <summary>结束结点的类型：在此结点提交即结束流程</summary>
        public const int END_NODE_TYPE = 4;

        private string _code = "";
        private string _name = "";
        private int _status;
        private int _sendMode;
        private int _type;

        /// <summary>
        /// 结点编码（nodes.code）
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// 结点名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 处理状态：0 不可处理，1 待处理，2 已暂存，3 已处理
        /// </summary>
        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// 发送方式：0 串行，1 并行发送给全部目标结点
        /// </summary>
        public int SendMode
        {
            get { return _sendMode; }
            set { _sendMode = value; }
        }

        /// <summary>
        /// 结点类型：4 为结束结点
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }
}
