/*
 * Commands that open one shared FormFindWorkflow. WorkflowListCommand creates or revives the form,
 * clears its extra filters and makes sure a WorkflowViewCommand is installed. Each subclass then
 * retitles the form and points FindName at its own list, so whichever command ran last decides
 * what the form shows.
 */
using System.Windows.Forms;

using JALNENIA;
using AldaRia;
using Base;

namespace JALNENIA.Forms
{
    public class WorkflowListCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Static and shared by all subclasses, so the draft and inbox commands reuse one form.
        /// </summary>
        protected static FormFindWorkflow m_instance = null;
        private static RightInfo rightInfo = new BaseRightInfo("我的文件夹_收件(待处理)", "收件(待处理)", "1", "查看");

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
                    m_instance = new FormFindWorkflow();
                m_instance.AddWhereList.Clear();
                // Replaced only when missing or of another type, so an existing
                // WorkflowViewCommand is kept.
                if (!(m_instance.ViewCommand is WorkflowViewCommand))
                {
                    m_instance.ViewCommand = new WorkflowViewCommand();
                }
                return m_instance;
            }
        }
    }
    public class WFDraftCommand : WorkflowListCommand
    {
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                // For example, running this after WFReceiveToBeHandleCommand turns the same form
                // from "收件(待处理）" with "receive_to_be_handle" into "草稿" with "draft".
                m_instance = (base.Instance as FormFindWorkflow);
                m_instance.Title = "草稿";
                m_instance.FindName = "draft";
                return m_instance;
            }
        }
    }
    public class WFReceiveToBeHandleCommand : WorkflowListCommand
    {
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                m_instance = (base.Instance as FormFindWorkflow);
                m_instance.Title = "收件(待处理）";
                m_instance.FindName = "receive_to_be_handle";
                return m_instance;
            }
        }
    }
}
