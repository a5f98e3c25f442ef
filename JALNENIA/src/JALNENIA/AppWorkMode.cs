namespace JALNENIA
{
    /// <summary>
    /// 编辑窗口的工作模式
    /// </summary>
    public enum AppWorkMode
    {
        /// <summary>普通编辑，不走工作流</summary>
        None = 0,
        /// <summary>设定窗口（如角色授权），与 None 相同，不走工作流</summary>
        SD = None,
        /// <summary>申请：按记录主键取流程，提交到下一结点</summary>
        Apply,
        /// <summary>审批：按流程消息 Id 载入当前结点</summary>
        Audit,
        /// <summary>由流程列表打开：与审批相同，按流程消息 Id 载入流程当前结点，按钮随结点的处理状态而定</summary>
        GetMode = Audit,
        /// <summary>只读查看</summary>
        View,
        /// <summary>查看已处理的历史</summary>
        HisDealwith
    }
}
