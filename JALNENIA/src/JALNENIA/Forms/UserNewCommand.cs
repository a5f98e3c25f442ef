/*
 * Opens the user edit form shared with UserViewCommand so that a new user can be added, under the
 * user add right. Before initialising the form it gives the form a fresh key from the common
 * service and sets the list's selected key as FK. It then shows and loads the form, passing false
 * to LoadData where the view command passes true.
 */
using Base;
using System.Windows.Forms;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 新建用户信息命令
    /// </summary>
    public class UserNewCommand : UserViewCommand
    {
        private static RightInfo rightInfo
            = new BaseRightInfo("权限管理_用户管理", "新建整改单", "添加", "添加");
        
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        public override void Run()
        {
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
                string pk = list.SelectedPK;

                // A new key is requested on every run, before InitData, so each opening gets its
                // own key.
                Doc.PK = SRV.CommonSrv.GetID();
                Doc.FK = pk;

                Doc.InitData();
                Doc.CurrentModule = RightInfo;
                Doc.ShowDoc();
                // Loading uses the list's selected key, not the newly generated PK.
                Doc.LoadData(pk, "view", false);
                Doc.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(msg);
            }
        }
    }
}
