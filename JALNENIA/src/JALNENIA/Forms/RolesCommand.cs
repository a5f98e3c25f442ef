/*
 * Menu commands for role management: a role list with optional State filters, viewing and adding
 * roles in the role edit form, opening the role grant form, and deleting roles. Rights come from
 * static BaseRightInfo objects. Commands that override Run ask the target form's
 * RightInfo.HasRight; an empty string allows the action, and any other message is shown as an
 * error. Forms are cached in static fields and rebuilt only once disposed, so repeated runs reuse
 * one window. Opening follows a fixed order: set FK, InitData, CurrentModule, ShowDoc, load by
 * key, then UpdateData.
 */
using System.Windows.Forms;
using Base;
using ICSharpCode.Core;
using JALNENIA.DMN;
using WeifenLuo.WinFormsUI.Docking;
using JALNENIA.SRV;


namespace JALNENIA.Forms
{
    public class RolesAllCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Protected static, so RolesWshCommand and RolesYshCommand reuse the same FormFindRoles as
        /// this command.
        /// </summary>
        protected static FormFindRoles m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_角色管理", "查询角色", "1", "查看");
        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                    m_instance = new FormFindRoles();
                // Filters are cleared on every access so conditions from an earlier command do not
                // pile up. Example: RolesWshCommand clears them, then adds State = "0", leaving
                // exactly one filter.
                m_instance.AddWhereList.Clear();
                m_instance.FindName = "LZ_Roles";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Roles";
                return m_instance;
            }
        }
    }


    public class RolesWshCommand : RolesAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                // The base getter creates or reuses the form, clears its filters and resets
                // FindName and the menu path before the State filter is added.
                m_instance = base.Instance as FormFindRoles;
                m_instance.AddWhereList.Add(new FindEntity("State", "0", FindEntityAction.Equal));
                return m_instance;
            }
        }
    }


    public class RolesYshCommand : RolesAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                m_instance = base.Instance as FormFindRoles;
                m_instance.AddWhereList.Add(new FindEntity("State", "1", FindEntityAction.Equal));
                return m_instance;
            }
        }
    }


    public class RolesViewCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Private static, yet the add commands use it too because they inherit this Instance
        /// getter, so viewing and adding share one FormEditRoles.
        /// </summary>
        private static FormEditRoles m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_角色管理", "查看角色", "1", "查看");
        
        /// <summary>
        /// 重载通用调用方法
        /// 本动作要求父对象是一个IListBase类的对象，Owner为命令列表对象
        /// </summary>
        public override void Run()
        {
            // Needs a list owner for the selected key; with any other owner, or no edit form, the
            // command returns without a message.
            IListBase listOwner = Owner as IListBase;
            IFormEdit docEdit = Instance as IFormEdit;
            if (null == docEdit || null == listOwner)
                return;
            
            // Asked of the form's RightInfo with this command's module code and name; an empty
            // result means the action is allowed.
            string msg = docEdit.RightInfo.HasRight(
                RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)  // 权限允许执行操作
            {
                string myDataId = listOwner.SelectedPK;
                
                docEdit.InitData();
                docEdit.CurrentModule = RightInfo;
                docEdit.ShowDoc();
                // The form is shown first, then the selected record is loaded in "view" mode, and
                // only then does UpdateData run.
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
                if(null == m_instance || m_instance.IsDisposed)
                {
                    m_instance = new FormEditRoles();
                }
                
                // 设置菜单位置，用于在查看权限与编辑权限间切换
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Roles/Info";
                
                // 命令所有者如果有变化以变化后为准
                if (m_instance.Owner != Owner && Owner is IListBase)
                    m_instance.Owner = Owner;
                    
                return m_instance;
            }
        }
    }


    public class RoleGrantCommand : TetherFormShowCommand
    {
        private static FormRoleGrant m_instance = null;
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_角色管理", "查看资源", "32", "管理");
        
        /// <summary>
        /// 重载通用调用方法
        /// 本动作要求父对象是一个IFormEdit类的对象，Owner为命令编辑对象
        /// </summary>
        public override void Run()
        {
            // Needs an edit form as owner; its PK becomes the grant form's FK and the key for
            // LoadDataFK, so records load by foreign key instead of primary key.
            IFormEdit parentEdit = Owner as IFormEdit;
            IFormEdit docEdit = Instance as IFormEdit;
            if (null == docEdit || null == parentEdit)
                return;
            
            string msg = docEdit.RightInfo.HasRight(
                RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)  // 权限允许执行操作
            {
                string myDataId = parentEdit.PK;
                
                docEdit.FK = parentEdit.PK;
                docEdit.InitData();
                docEdit.CurrentModule = RightInfo;
                docEdit.ShowDoc();
                docEdit.LoadDataFK(myDataId, "view");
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
                if(null == m_instance || m_instance.IsDisposed)
                {
                    m_instance = new FormRoleGrant();
                }
                
                return m_instance;
            }
        }
    }
    

    public class RolesNewCommand : RolesViewCommand
    {
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        /// <summary>
        /// Own static right for adding, while Instance stays inherited from RolesViewCommand.
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_角色管理", "新增角色", "2", "添加");
        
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
                // A fresh id from CommonSrv.GetID becomes the primary key passed to LoadDataPK, in
                // "view" mode as when viewing.
                string myDataId = CommonSrv.GetID();
                
                // 从主菜单新增的角色没有上级：不沿用共用窗口上次的外键
                docEdit.FK = "";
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
    public class RolesNewCommandEdit : RolesNewCommand
    {
        public override void Run()
        {
            // Needs an edit form as owner; the new role's FK is that owner's PK, unlike
            // RolesNewCommand, which clears it.
            IFormEdit parentEdit = Owner as IFormEdit;
            IFormEdit docEdit = Instance as IFormEdit;
            if (null == docEdit || null == parentEdit)
                return;
            
            string msg = docEdit.RightInfo.HasRight(
                RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)  // 权限允许执行操作
            {
                string myDataId = CommonSrv.GetID();
                
                docEdit.FK = parentEdit.PK;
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
    public class RolesNewCommandList : RolesNewCommand
    {
        public override void Run()
        {
            // Needs a list owner; the new role's FK is the key currently selected in that list.
            IListBase listOwner = Owner as IListBase;
            IFormEdit docEdit = Instance as IFormEdit;
            if (null == docEdit || null == listOwner)
                return;
            
            string msg = docEdit.RightInfo.HasRight(
                RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)  // 权限允许执行操作
            {
                string myDataId = CommonSrv.GetID();
                
                docEdit.FK = listOwner.SelectedPK;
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

    public class RolesListDelCommand : TetherFormListDelCommand
    {
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_角色管理", "删除角色", "4", "删除");
        /// <summary>
        /// True only when SRVRoles.Delete reports a positive count; 0 or a negative result counts
        /// as failure.
        /// </summary>
        protected override bool DoDelete(string id)
        {
            return (SRVRoles.Delete(id) > 0 ? true : false);
        }
  
    }
}
