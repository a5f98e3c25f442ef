/*
 * Starts a new user record in the same shared FormEditUser that UserViewCommand uses, checked
 * against its own add right.
 */
using System.Windows.Forms;
using Base.Forms;
using MelreNo.Forms.Common;
using EvnoLix.Common;
using EvnoLix.Common.SRV;

namespace EvnoLix.Forms
{
    public class UserNewCommand : UserViewCommand
    {

        #region IAJCommand 成员
        protected override Base.RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        private static Base.RightInfo rightInfo =
    new Base.BaseRightInfo(
    "权限管理_用户管理", "新建整改单", "添加", "添加");
        #endregion

        public override void Run()
        {
            IListBase listFrame = this.Owner as IListBase;
            IAjFormEdit frame = this.Instance as IAjFormEdit;
            if (frame == null || listFrame == null)
                return;

            string s = frame.RightInfo.HasRight(this.RightInfo.ModuleCode, this.RightInfo.ModuleName);
            // HasRight returns an empty string when access is granted and a message otherwise. The
            // new key and the FK from the list's selected row are set before InitData. LoadData
            // then receives that FK with false, where UserViewCommand passes the selected id with
            // true.
            if ("" == s)
            {
                string fk = listFrame.SelectedPK;

                frame.PK = CommonSrv.GetID();
                frame.FK = fk;

                frame.InitData();
                frame.CurrentModule = this.RightInfo;
                frame.LoadData(fk, "view", false);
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
