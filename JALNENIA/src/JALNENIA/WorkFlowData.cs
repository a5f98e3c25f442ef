/*
 * Holds what an edit window passes to the workflow service for one flow action: which template or
 * message, the node and user acting, an optional target node, the note and the business data. It
 * is a plain property bag with no validation and no link between fields.
 */
namespace JALNENIA
{
    /// <summary>
    /// 编辑窗口交给工作流服务的流程数据
    /// </summary>
    public class WorkFlowData
    {
        /// <summary>
        /// The string fields start as "" so unset properties read empty, not null; the setters
        /// store null unchanged, so that holds only until a caller assigns null.
        /// </summary>
        private string _templateId = "";
        private string _messageId = "";
        private string _nodeCode = "";
        private string _userId = "";
        private string _targetNode = "";
        private string _note = "";
        /// <summary>
        /// Data has no default and stays null until the caller assigns it.
        /// </summary>
        private object _data;

        /// <summary>
        /// 流程模板（messages 中 istemplate = 1 的流程）Id，新建流程时使用
        /// </summary>
        public string TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        /// <summary>
        /// 流程消息 Id（messages.id）
        /// </summary>
        public string MessageId
        {
            get { return _messageId; }
            set { _messageId = value; }
        }

        /// <summary>
        /// 当前结点编码
        /// </summary>
        public string NodeCode
        {
            get { return _nodeCode; }
            set { _nodeCode = value; }
        }

        /// <summary>
        /// 处理人（lz_users.id）
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// 提交、退回、取回的目标结点编码；空为按顺序的下一结点
        /// </summary>
        public string TargetNode
        {
            get { return _targetNode; }
            set { _targetNode = value; }
        }

        /// <summary>
        /// 处理意见
        /// </summary>
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }

        /// <summary>
        /// 随流程提交的业务数据（编辑窗口自身）
        /// </summary>
        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
