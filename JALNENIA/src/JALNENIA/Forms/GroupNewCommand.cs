/*
 * Reuses GroupViewCommand's shared FormEditGroup but checks the add right. Unlike the view
 * command, it copies the selected list key into the form's FK and passes false as LoadData's last
 * argument.
 */
using ICSharpCode.Core;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;
using AldaRia.Dal;
using JALNENIA.Forms;
namespace JALNENIA.Forms
{
    public class GroupNewCommand : GroupViewCommand
    {
        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }
        // 权限管理
        private static Base.RightInfo rightInfo = new Base.BaseRightInfo("权限管理_分组管理", "新建整改单", "添加", "添加");

        public override void Run()
        {
            Base.IListBase list = Owner as Base.IListBase;
            Base.IFormEdit f = Instance as Base.IFormEdit;
            // Returns silently when the owner is not a list or the instance is not an edit form.
            if (f == null || list == null) return;
            // An empty message means the right is granted; any other text is shown as an error.
            string msg = f.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == msg)
            {
                string id = list.SelectedPK;
                // FK is set before InitData and the load, and it holds the same key that LoadData
                // receives.
                f.FK = id;
                f.InitData();
                f.CurrentModule = RightInfo;
                f.ShowDoc();
                f.LoadData(id, "view", false);
                f.UpdateData();//由第一个标签页编辑视图的数据更新所影响的数据
            }
            else
            {
                UCGUIHelper.MessageToUserError(msg);
            }
        }
    }
}
