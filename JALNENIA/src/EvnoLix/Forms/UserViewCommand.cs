/*
 * Shows the user selected in a list in a FormEditUser, after checking the view right in rightInfo.
 */
using Base.Forms;
using WeifenLuo.WinFormsUI.Docking;
using EvnoLix.Common;
using ICSharpCode.Core;

namespace EvnoLix.Forms
{
    public class UserViewCommand : BaseFormRightDisplayCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        private static Base.RightInfo rightInfo =
               new Base.BaseRightInfo(
               "权限管理_用户管理", "权限管理_用户管理", "查看", "查看");

        /// <summary>
        /// One static form is shared by every UserViewCommand and by UserNewCommand, which inherits
        /// this Instance. A disposed form is recreated on the next access.
        /// </summary>
        private static FormEditUser m_instance = null;

        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditUser();
                }
                return m_instance;
            }
        }

        public override void Run()
        {
            IListBase listFrame = this.Owner as IListBase;
            IAjFormEdit frame = this.Instance as IAjFormEdit;
            // Run does nothing unless its Owner is an IListBase and the form is an IAjFormEdit.
            // When HasRight returns an empty string, the form is initialised, loaded with the
            // selected PK in view mode, shown and updated in that order. Any other returned text
            // goes to UCGUIHelper.MessageToUserError.
            if(frame ==null||listFrame==null)
                return ;
            
            string s = frame.RightInfo.HasRight(this.RightInfo.ModuleCode, this.RightInfo.ModuleName);
            if ("" == s)
            {
                string id = listFrame.SelectedPK;

                frame.InitData();
                frame.CurrentModule = this.RightInfo;
                frame.LoadData(id, "view",true);
                frame.ShowDoc();
                frame.UpdateData();

            }
            else
            {
                UCGUIHelper.MessageToUserError(s);
            }
        }
    }
}
