/*
 * Opens the HistorySetting dock window as a command, reusing one shared instance and guarding it
 * with a fixed right entry.
 */
namespace JALNENIA.Forms
{
    public class JJRGLCommand : TetherFormShowCommand
    {
        protected static AldaRia.Rights.Forms.History.HistorySetting m_instance = null;
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                // A new window is built when none exists or the previous one was closed and
                // disposed.
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new AldaRia.Rights.Forms.History.HistorySetting();
                return m_instance;
            }
        }
        private static Base.RightInfo rightInfo = new Base.BaseRightInfo("系统管理_节假日管理", "节假日管理", "1", "查看");
        protected override Base.RightInfo RightInfo { get { return rightInfo; } }
    }
}
