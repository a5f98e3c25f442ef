/*
 * Commands that open one shared message search form, each variant narrowing it by the State field.
 * All three classes share the static form held in m_instance. The base getter rebuilds the form if
 * it is gone, gives it a view command, sets the menu path and query name, and empties its extra
 * where list. The two subclasses call that getter first and then add their own State condition.
 */
using WeifenLuo.WinFormsUI.Docking;
using Base;
using JALNENIA.DMN;
using AldaRia.Forms;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    public class BLLMessagesAllCommand : TetherFormShowCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        protected static FormFindBLLMessages m_instance = null;
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed) m_instance = new FormFindBLLMessages();
                if ((m_instance.ViewCommand as BLLMessagesViewCommand) == null) m_instance.ViewCommand = new BLLMessagesViewCommand();
                m_instance.GridMenuPath = "/Workbench/MainPopMenu/MSG";
                // The form is static and reused, so without this clear each opening would add
                // another State condition to the ones left from before.
                m_instance.AddWhereList.Clear();
                m_instance.FindName = "v_zb_BLL_Qry";
                return m_instance;
            }
        }
        private static RightInfo rightInfo = new BaseRightInfo("我的文件夹_收件(短消息)", "收件(短消息)", "1", "查看");
       
    }

    public class BLLMessagesWshCommand : BLLMessagesAllCommand
    {
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                // The base getter runs first so the where list is emptied before this State = "0"
                // condition is added.
                m_instance = base.Instance as FormFindBLLMessages;
                m_instance.AddWhereList.Add(new FindEntity("State", "0", FindEntityAction.Equal));
                return m_instance;
            }
        }

    }
    public class BLLMessagesYshCommand : BLLMessagesAllCommand
    {
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                m_instance = base.Instance as FormFindBLLMessages;
                // Same order as the sibling command, but rows are limited to State = "1".
                m_instance.AddWhereList.Add(new FindEntity("State", "1", FindEntityAction.Equal));
            
                return m_instance;
            }
        }


    }
}
