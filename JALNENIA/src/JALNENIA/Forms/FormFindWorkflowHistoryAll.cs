/*
 * Commands that show one shared FormFindWorkflowHistory. WorkflowHistoryAllCommand opens it under
 * FindName "WorkflowHistory" with no extra filters. WorkflowHistoryMsgCommand reuses the same
 * static instance but narrows it to the owner's message and passes along the owner's workflow
 * data.
 */
using System.Windows.Forms;

using JALNENIA;
using JALNENIA.SRV;
using AldaRia;
using Base;

namespace JALNENIA.Forms
{
    public class WorkflowHistoryAllCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Static and protected, so both commands share one form; it is rebuilt only when missing
        /// or disposed.
        /// </summary>
        protected static FormFindWorkflowHistory m_instance = null;
        private static RightInfo rightInfo = new BaseRightInfo("我的文件夹_草稿", "查询工作历史", "1", "查看");
        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindWorkflowHistory();
                // Cleared on every access, so the message filter added by Run does not carry into
                // the full list.
                m_instance.AddWhereList.Clear();
                m_instance.FindName = "WorkflowHistory";
                return m_instance;
            }
        }
    }
    public class WorkflowHistoryMsgCommand : WorkflowHistoryAllCommand
    {
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                m_instance = (base.Instance as FormFindWorkflowHistory);
                return m_instance;
            }
        }
        public override void Run()
        {
            // Needs an owner that is both an edit form and a workflow; otherwise Run does nothing.
            Base.IFormEdit OwnerEdit = Owner as Base.IFormEdit;
            IWorkflow OwnerWF = Owner as IWorkflow;
            if (OwnerEdit != null && OwnerWF != null)
            {
                // Reading Instance also assigns m_instance, which the SetWorkFlowData call below
                // depends on.
                IFormFind isdel = Instance as IFormFind;
                isdel.AddWhereList.Clear();
                isdel.AddWhereList.Add(new FindEntity("MessageId", OwnerEdit.PK, FindEntityAction.Equal));
                m_instance.SetWorkFlowData(OwnerWF.WFData);

                isdel.FK = OwnerEdit.PK;

                isdel.ShowDoc();
            }
        }
    }
}
