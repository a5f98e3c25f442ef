/*
 * Opens the user screens: a user list, one user edit window shared by viewing a selected row and
 * creating a user, and two grant windows opened from that edit window. Each command keeps its own
 * static window, recreated only when missing or disposed, and overrides RightInfo with its own
 * module entry. View and new load a key into the edit window only after HasRight returns an empty
 * message. The two grant commands supply just their window and rights entry and inherit Run from
 * RoleGrantCommand.
 */
using Base;
using WeifenLuo.WinFormsUI.Docking;
using JALNENIA.SRV;


namespace JALNENIA.Forms
{
    /// <summary>
    /// 用户管理：打开用户查询列表
    /// </summary>
    public class UsersAllCommand : TetherFormShowCommand
    {
        protected static FormFindUsers m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_用户管理", "查询用户", "1", "查看");
        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                    m_instance = new FormFindUsers();
                // The conditions and the context menu path are reset on every access, so each
                // opening starts from the plain LZ_Users query.
                m_instance.AddWhereList.Clear();
                m_instance.FindName = "LZ_Users";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Users";
                return m_instance;
            }
        }
    }


    /// <summary>
    /// 查看用户：Owner 为用户列表，按所选行的主键打开用户编辑窗口
    /// </summary>
    public class UsersViewCommand : TetherFormShowCommand
    {
        private static FormEditUsers m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_用户管理", "查看用户", "1", "查看");

        /// <summary>
        /// 重载通用调用方法
        /// 本动作要求父对象是一个IListBase类的对象，Owner为命令列表对象
        /// </summary>
        public override void Run()
        {
            IListBase listOwner = Owner as IListBase;
            IFormEdit docEdit = Instance as IFormEdit;
            // Without a list Owner there is no selected key to open, so the command does nothing.
            if (null == docEdit || null == listOwner)
                return;

            // HasRight is asked of the window's RightInfo with this command's module code and
            // name; an empty result means allowed.
            string msg = docEdit.RightInfo.HasRight(
                RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)  // 权限允许执行操作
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
                    m_instance = new FormEditUsers();
                }

                // 设置菜单位置：用户有效授权、用户授权
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Users/Info";

                // 命令所有者如果有变化以变化后为准（保存、删除、审核后通知列表刷新）
                if (m_instance.Owner != Owner && Owner is IListBase)
                    m_instance.Owner = Owner;

                return m_instance;
            }
        }
    }


    /// <summary>
    /// 新增用户：用户列表的“新增”按钮以列表为 Owner 运行
    /// </summary>
    public class UsersNewCommand : UsersViewCommand
    {
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_用户管理", "新增用户", "2", "添加");

        /// <summary>
        /// Reuses UsersViewCommand's Instance, so the same static FormEditUsers window serves both
        /// view and new; unlike view, it needs no Owner.
        /// </summary>
        public override void Run()
        {
            IFormEdit docEdit = Instance as IFormEdit;
            if (null == docEdit)
                return;

            string msg = docEdit.RightInfo.HasRight(
                RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)  // 权限允许执行操作
            {
                // 新用户的主键在保存时取用户账户（UCEditUsers.GetData），这里的 Id 只用来打开一条空记录
                string myDataId = CommonSrv.GetID();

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


    /// <summary>
    /// 用户有效授权：Owner 为用户编辑窗口，显示该用户经角色与个人授权合并后的权限
    /// （按上级用户的主键载入，与角色授权同一流程）
    /// </summary>
    public class UserVGrantCommand : RoleGrantCommand
    {
        private static FormUserVGrant m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_用户管理", "用户有效授权", "1", "查看");

        /// <summary>
        /// Only the window and the rights entry are supplied here, and the inherited Run does the
        /// loading. Unlike the view command, the Owner is not reassigned.
        /// </summary>
        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                {
                    m_instance = new FormUserVGrant();
                }

                return m_instance;
            }
        }
    }


    /// <summary>
    /// 用户授权：Owner 为用户编辑窗口，直接给该用户允许或禁止模块操作
    /// （按上级用户的主键载入，与角色授权同一流程）
    /// </summary>
    public class UserGrantCommand : RoleGrantCommand
    {
        private static FormUserGrant m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_用户管理", "用户授权", "32", "管理");

        protected override DockContent Instance
        {
            get
            {
                // A new FormUserGrant runs its constructor setup (EditList registration, SD work
                // mode) only when it is recreated; otherwise the existing window is reused as it
                // is.
                if (null == m_instance || m_instance.IsDisposed)
                {
                    m_instance = new FormUserGrant();
                }

                return m_instance;
            }
        }
    }
}
