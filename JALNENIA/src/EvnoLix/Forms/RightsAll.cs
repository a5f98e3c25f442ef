/*
 * Commands that open the rights forms. RightsAllCommand and its two subclasses share one static
 * FormFindRights and reconfigure it on every Instance access; the subclasses then add a State
 * filter of '0' or '1'. RightsViewCommand and RightsNewCommand share one static FormEditRights.
 * When the permission check returns an empty string, they initialize, show, load and update that
 * form; otherwise they show the returned text as an error. RightsListDelCommand deletes a Rights
 * row by its Right_Id.
 */
using System.Windows.Forms;
using Base;
using Base.Forms;
using ICSharpCode.Core;
using MelreNo.Forms.Common;
using EvnoLix.Common;
using EvnoLix.Common.SRV;
using AldaRia.Dal;

namespace EvnoLix.Forms
{
    public class RightsAllCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// Protected and static, so the unfiltered command and both filtered subclasses all reuse
        /// and reconfigure this same form.
        /// </summary>
        protected static FormFindRights m_instance = null;
        private static RightInfo rightInfo = new BaseRightInfo("用户模块_权限管理", "查询权限", "查看", "查看");
        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get {
                // Rebuilt when missing or disposed. The view command is replaced only if it is not
                // already a RightsViewCommand.
                if (m_instance == null || m_instance.IsDisposed)
                    m_instance = new FormFindRights();
                if (m_instance.ViewCommand as RightsViewCommand == null)
                    m_instance.ViewCommand = new RightsViewCommand();
                m_instance.FindName = "Rights";
                m_instance.ContentMenuPath = "/Workbench/MainPopMenu/Right";
                // Clearing the filter here means that opening the unfiltered list after a filtered
                // one drops the State condition.
                m_instance.AddWhere = "";
                return m_instance;
            }
        }
    }
    //待审核的
    public class RightsWshCommand : RightsAllCommand
    {
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                // The filter is set on the shared form and stays there. The base getter clears
                // AddWhere on each access.
                m_instance = base.Instance as FormFindRights;
                m_instance.AddWhere = "and State = '0' ";
                return m_instance;
            }
        }
    }
    //已经审核的
    public class RightsYshCommand : RightsAllCommand
    {
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                // Same pattern as RightsWshCommand, with State '1'.
                m_instance = base.Instance as FormFindRights;
                m_instance.AddWhere = "and State = '1' ";
                return m_instance;
            }
        }
    }

    #region 以下是编辑列表用到的类
    /// <summary>
    /// 查看详细修改权限
    /// </summary>
    public class RightsViewCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// Private and static. RightsNewCommand inherits Instance, so viewing and adding share this
        /// one edit form.
        /// </summary>
        private static FormEditRights m_instance = null;
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_权限管理", "查看权限", "查看", "查看");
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
                {
                    m_instance = new FormEditRights();
                }
                return m_instance;
            }
        }

        public override void Run()
        {
            IListBase fblist = Owner as IListBase;
            IAjFormEdit iFormEdit = Instance as IAjFormEdit;
            if (iFormEdit == null || fblist == null) return;
            // HasRight returns an empty string when access is permitted; otherwise it returns the
            // message that the else branch shows to the user.
            string strRightState = iFormEdit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == strRightState)
            {
                // The key comes from the owner's current selection, so Run does nothing unless
                // Owner is a list.
                string strPK = ((IListSelect)fblist).SelectedPK;
                // The order is InitData, then CurrentModule, then ShowDoc, then LoadData, then
                // UpdateData. RightsNewCommand uses the same order.
                iFormEdit.InitData();
                iFormEdit.CurrentModule = RightInfo;
                iFormEdit.ShowDoc();
                iFormEdit.LoadData(strPK, "view", true);
                iFormEdit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(strRightState);
            }
        }



    }

    /// <summary>
    /// 新增权限
    /// </summary>
    public class RightsNewCommand : RightsViewCommand
    {
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_权限管理", "新增权限", "添加", "添加");
        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }
        /// <summary>
        /// Unlike the view command, this needs no owner list: it loads key "0" instead of a
        /// selection, with the same mode and call order.
        /// </summary>
        public override void Run()
        {
            IAjFormEdit iFormEdit = Instance as IAjFormEdit;
            if (iFormEdit == null) return;
            string strRightState = iFormEdit.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == strRightState)
            {
                string strPK = "0";
                iFormEdit.InitData();
                iFormEdit.CurrentModule = RightInfo;
                iFormEdit.ShowDoc();
                iFormEdit.LoadData(strPK, "view", true);
                iFormEdit.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(strRightState);
            }
        }
    }


    /// <summary>
    /// 删除权限列表里的记录，不下排记录
    /// </summary>
    public class RightsListDelCommand : BaseFormRightListDelCommand
    {
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_角色管理", "删除权限记录", "删除", "删除");
        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            } 
        }

        protected override bool DoDelete(string id)
        {
            // The table name is a fixed string and the id is passed as a parameter. Success means
            // at least one row was deleted.
            string sql = string.Format("delete from {0} where Right_Id = @id", "Rights");
            int ret = CommonSrv.ExecuteNonQuery(sql, new Pair("@id", id));
            return ret > 0;
        }
    }
    #endregion
}
