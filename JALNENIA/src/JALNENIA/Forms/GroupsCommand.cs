/*
 * Opens the group screens: a list window that always queries LZ_Groups with its conditions
 * cleared, and one group edit window. The view command fills that window with the key selected in
 * a list, and the new command fills it with a fresh id. Windows live in static fields and are
 * recreated only when missing or disposed. The view and new commands check rights through the edit
 * window's HasRight and, when allowed, initialise, show and then load the window.
 */
using Base;
using WeifenLuo.WinFormsUI.Docking;


namespace JALNENIA.Forms
{
    /// <summary>
    /// 分组管理：全部分组列表
    /// </summary>
    public class GroupsAllCommand : TetherFormShowCommand
    {
        protected static FormFindGroups m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_分组管理", "查询分组", "1", "查看");
        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                    m_instance = new FormFindGroups();
                // Conditions are cleared on every access, so filters from an earlier opening do
                // not carry over.
                m_instance.AddWhereList.Clear();
                m_instance.FindName = "LZ_Groups";
                return m_instance;
            }
        }
    }


    /// <summary>
    /// 查看分组：本动作要求父对象是一个IListBase类的对象，Owner为命令列表对象
    /// </summary>
    public class GroupsViewCommand : TetherFormShowCommand
    {
        private static FormEditGroups m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_分组管理", "查看分组", "1", "查看");

        public override void Run()
        {
            IListBase listOwner = Owner as IListBase;
            IFormEdit docEdit = Instance as IFormEdit;
            // Both an edit window and a list Owner are required; otherwise nothing happens.
            if (null == docEdit || null == listOwner)
                return;

            string msg = docEdit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            // An empty message means the right is granted; any other text is the refusal shown to
            // the user.
            if ("" == msg)
            {
                string myDataId = listOwner.SelectedPK;
                docEdit.InitData();
                docEdit.CurrentModule = RightInfo;
                docEdit.ShowDoc();
                docEdit.LoadDataPK(myDataId, "view");
                docEdit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(msg);
            }
        }

        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                {
                    m_instance = new FormEditGroups();
                }
                // 命令所有者如果有变化以变化后为准
                if (m_instance.Owner != Owner && Owner is IListBase)
                    m_instance.Owner = Owner;
                return m_instance;
            }
        }
    }


    /// <summary>
    /// 新增分组：以新的编号打开分组编辑窗口
    /// </summary>
    public class GroupsNewCommand : GroupsViewCommand
    {
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_分组管理", "新增分组", "2", "添加");

        /// <summary>
        /// Inherits GroupsViewCommand's Instance, so new and view share one static FormEditGroups
        /// window. No list Owner is needed because the key comes from CommonSrv.GetID instead of a
        /// selection.
        /// </summary>
        public override void Run()
        {
            IFormEdit docEdit = Instance as IFormEdit;
            if (null == docEdit)
                return;

            string msg = docEdit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == msg)
            {
                string myDataId = JALNENIA.SRV.CommonSrv.GetID();
                docEdit.InitData();
                docEdit.CurrentModule = RightInfo;
                docEdit.ShowDoc();
                docEdit.LoadDataPK(myDataId, "view");
                docEdit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(msg);
            }
        }
    }
}
