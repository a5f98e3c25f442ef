/*
 * Opens the user edit form to view the user selected in the owning list, gated by the user view
 * right. Run is overridden completely, so the base class's DoRunInit, DoRun and hooks play no part
 * here. The key comes from the Owner list, and the form is initialised, shown, loaded and updated
 * in that order.
 */
using Base;
using System.Windows.Forms;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 显示查看用户信息编辑命令
    /// </summary>
    public class UserViewCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// Shared through the inherited Instance getter with UserNewCommand and recreated only
        /// after it is disposed.
        /// </summary>
        private static FormEditUser m_instance = null;

        private static RightInfo rightInfo
            = new BaseRightInfo("权限管理_用户管理", "权限管理_用户管理", "查看", "查看");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        protected override DockContent Instance
        {
            get
            {
                if (null == m_instance || m_instance.IsDisposed)
                {
                    m_instance = new FormEditUser();
                }

                return m_instance;
            }
        }

        public override void Run()
        {
            // Owner must be a list and Instance an edit form; if either is not, the command
            // returns with no message.
            IListBase list = Owner as IListBase;
            IFormEdit Doc = Instance as IFormEdit;
            if (null == Doc || null == list)
            {
                return;
            }

            string msg = Doc.RightInfo.HasRight(RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)
            {
                // The key is read only after the right is confirmed.
                string pk = list.SelectedPK;

                // InitData comes before CurrentModule is set, the reverse of the base DoRun order.
                Doc.InitData();
                Doc.CurrentModule = RightInfo;
                Doc.ShowDoc();
                // Runs after ShowDoc and before UpdateData, passing true where UserNewCommand
                // passes false.
                Doc.LoadData(pk, "view", true);
                Doc.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(msg);
            }
        }
    }
}
