/*
 * Opens the role edit form shared with RoleViewCommand so that a new role can be added, under its
 * own add right. Like the view command it checks the right, then initialises, shows, loads and
 * updates the form. It differs in setting the list's selected key as the form's FK before InitData
 * and in passing false rather than true to LoadData.
 */
using Base;
using System.Windows.Forms;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 新建角色信息命令
    /// </summary>
    public class RoleNewCommand : RoleViewCommand
    {
        private static RightInfo rightInfo
            = new BaseRightInfo("权限管理_角色管理", "新建整改单", "添加", "添加");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        public override void Run()
        {
            IListBase list = Owner as IListBase;
            IFormEdit Doc = Instance as IFormEdit;
            // Returns with no message if the owner is not a list or the form is not an edit form.
            if (null == Doc || null == list)
                return;

            string msg = Doc.RightInfo.HasRight(RightInfo.ModuleCode,
                RightInfo.ModuleName);
            if ("" == msg)
            {
                string pk = list.SelectedPK;

                // FK must be set before InitData, which follows.
                Doc.FK = pk;

                Doc.InitData();
                Doc.CurrentModule = RightInfo;
                Doc.ShowDoc();
                // Loads with the list's selected key, the same value just stored in FK.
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
