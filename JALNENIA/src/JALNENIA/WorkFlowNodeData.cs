/*
 * Bundles the state of a flow at one node: the current node, the previous node used for return or
 * retrieval, the nodes it may be submitted to, the flow status, the saved comment and the module
 * code. It holds properties only, and nothing here fills them or checks that they agree.
 */
using System.Collections.Generic;

namespace JALNENIA
{
    /// <summary>
    /// 流程在某一结点上的数据（SRVWorkflow.Load 的结果）
    /// </summary>
    public class WorkFlowNodeData
    {
        /// <summary>
        /// Current and Targets start as an empty node and an empty list, so callers can read them
        /// without null checks until a setter assigns null.
        /// </summary>
        private WorkFlowNode _current = new WorkFlowNode();
        private WorkFlowNode _preview;
        private List<WorkFlowNode> _targets = new List<WorkFlowNode>();
        /// <summary>
        /// MessageStatus defaults to 0, which the property comment counts as in progress.
        /// </summary>
        private int _messageStatus;
        private string _comment = "";
        private string _moduleId = "";

        /// <summary>
        /// 当前结点
        /// </summary>
        public WorkFlowNode Current
        {
            get { return _current; }
            set { _current = value; }
        }

        /// <summary>
        /// 上一处理结点（退回、取回的目标）；没有时为 null
        /// </summary>
        public WorkFlowNode Preview
        {
            get { return _preview; }
            set { _preview = value; }
        }

        /// <summary>
        /// 可提交到的目标结点
        /// </summary>
        public List<WorkFlowNode> Targets
        {
            get { return _targets; }
            set { _targets = value; }
        }

        /// <summary>
        /// 流程状态（messages.status）：0/1 处理中，2 已完成，9 已作废
        /// </summary>
        public int MessageStatus
        {
            get { return _messageStatus; }
            set { _messageStatus = value; }
        }

        /// <summary>
        /// 当前处理人在本结点暂存的意见
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <summary>
        /// 流程所属模块编码（messages.wftype），用于权限判断
        /// </summary>
        public string ModuleId
        {
            get { return _moduleId; }
            set { _moduleId = value; }
        }
    }
}
