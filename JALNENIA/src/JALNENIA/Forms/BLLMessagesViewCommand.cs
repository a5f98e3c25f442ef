/*
 * Commands that open the single message edit form for a record, or a modal send dialog. The view
 * command keeps one static edit form and ties it to the owning list. It asks HasRight, where an
 * empty string means allowed and any other text is shown as an error. It then calls InitData,
 * CurrentModule, ShowDoc, LoadDataPK and UpdateData in that order. The Edit variant takes its key
 * from CommonSrv.GetID and links the record to the owner form through FK.
 */
using WeifenLuo.WinFormsUI.Docking;
using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class BLLMessagesViewCommand : TetherFormShowCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        /// <summary>
        /// Private to this class, but subclasses reach the same form through Instance, so every
        /// command here drives one edit form.
        /// </summary>
        private static FormEditBLLMessages m_instance = null;
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditBLLMessages();
                }
                // The form's Owner is only reassigned when this command is owned by a list, so
                // commands owned by an edit form leave it unchanged.
                if (this.Owner is IListBase && m_instance.Owner != this.Owner) m_instance.Owner = this.Owner;
                return m_instance;
            }
        }
        #region command
        public override void Run()
        {
            IListBase list = this.Owner as IListBase;
            IFormEdit m_instance1 = Instance as IFormEdit;//* instance、doctab wirh formedit is already show
            // Returns silently when the command was not started from a list or the instance is not
            // an IFormEdit.
            if (m_instance1 == null || list == null) return;
            string s = m_instance1.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if (s == "")
            {
                // The key is the row selected in the owning list, read before the form is
                // reinitialised.
                string pk = list.SelectedPK;
                m_instance1.InitData();
                m_instance1.CurrentModule = RightInfo;
                m_instance1.ShowDoc();
                m_instance1.LoadDataPK(pk, "view");
                m_instance1.UpdateData();
            }
            else
                UCGUIHelper.MessageToUserError(s);
        }
        #endregion

        private static RightInfo rightInfo = new BaseRightInfo("我的文件夹_收件(待处理)", "查看业务消息", "1", "查看");

    }

    public class BLLMessagesNewCommand : BLLMessagesViewCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        #region command
        public override void Run()
        {
            
            // Skips Instance and the rights check and opens a fresh modal send dialog on each run.
            FormSendMessages frm = new FormSendMessages();
            frm.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Separate RightInfo so this command and the Edit subclass are checked against their own
        /// module entry, not the view entry.
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("我的文件夹_收件(待处理)", "新增业务消息", "2", "添加");

    }

    public class BLLMessagesNewCommandEdit : BLLMessagesNewCommand
    {
        #region command
        public override void Run()
        {
            IFormEdit function=this.Owner as IFormEdit;
            IFormEdit m_instance1 = Instance as IFormEdit;//* instance、doctab wirh formedit is already show

            // Here the owner must be an edit form rather than a list, and the command does nothing
            // otherwise.
            if (m_instance1 == null ||function == null) return;
            string s = m_instance1.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if (s == "")
            {
                string pk = CommonSrv.GetID();
                // The owner form's PK becomes this form's FK, before InitData runs.
                m_instance1.FK=function.PK ; 
                m_instance1.InitData();
                m_instance1.CurrentModule = RightInfo;
                m_instance1.ShowDoc();
                m_instance1.LoadDataPK(pk, "view");
                m_instance1.UpdateData();
            }
            else
                UCGUIHelper.MessageToUserError(s);
        }
        #endregion

    }
}
