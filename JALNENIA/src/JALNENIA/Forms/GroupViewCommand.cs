/*
 * Opens the group edit form for the row selected in the owning list, after checking the view right
 * through the form's own RightInfo. The form comes from a single static field, rebuilt once
 * disposed, and GroupNewCommand reaches it through Instance as well. Run resets the form with
 * InitData, shows it, loads the key in view mode and then calls UpdateData.
 */
using ICSharpCode.Core;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;
using AldaRia.Dal;
using JALNENIA.Forms;
namespace JALNENIA.Forms
{
    public class GroupViewCommand : BaseFormRightDisplayCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        #region 实例化接口
        /// <summary>
        /// Private static, so every instance of this command and of its subclasses reuses one form.
        /// </summary>
        private static FormEditGroup m_instance = null;
        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditGroup();
                }
                return m_instance;
            }
        }
        #endregion

        public override void Run()
        {
            Base.IListBase list = Owner as Base.IListBase;
            Base.IFormEdit f = Instance as Base.IFormEdit;
            // Nothing happens when the owner is not a list or the instance is not an edit form.
            if (f == null || list == null) return;
            // The form's RightInfo checks this command's module code and name; an empty string
            // means access is allowed.
            string msg = f.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == msg)
            {
                string id = list.SelectedPK;
                // The same form is reused, so InitData runs before each load.
                f.InitData();
                f.CurrentModule = RightInfo;
                f.ShowDoc();
                f.LoadData(id, "view", true);
                f.UpdateData();
            }
            else
            {
                // On a denied right the form is neither shown nor loaded.
                UCGUIHelper.MessageToUserError(msg);
            }
        }

        // 权限管理
        private static Base.RightInfo rightInfo = new Base.BaseRightInfo("权限管理_分组管理", "权限管理_分组管理", "查看","查看");

    }
}
