/*
 * Lets an edit window join a workflow by holding its work mode and flow data.
 */
namespace JALNENIA
{
    /// <summary>
    /// 可参与工作流的编辑窗口
    /// </summary>
    public interface IWorkflow
    {
        AppWorkMode WorkMode { get; set; }
        WorkFlowData WFData { get; set; }
    }
}
