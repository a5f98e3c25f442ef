/*
 * Adds a role through the same shared FormEditRole that RoleViewCommand uses, but checks its own
 * right. The owning list's selected key is passed both as the form's FK and to LoadData. LoadData
 * gets false as its last argument, where the view command passes true.
 */
using Base.Forms;
using WeifenLuo.WinFormsUI.Docking;
using ICSharpCode.Core;
using EvnoLix.Forms;
using System.Windows.Forms;
using MelreNo.Forms.Common;
using EvnoLix.Common;

namespace EvnoLix.Forms
{
    /// <summary>
    /// 添加角色
    /// </summary>
    public class RoleNewCommand : RoleViewCommand
    {
        /// <summary>
        /// 模块名称
        /// </summary>
        private static RightInfo rightInfo = new BaseRightInfo("权限管理_角色管理", "新建整改单", "添加", "添加");
        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        public override void Run()
        {
            IListBase list = this.Owner as IListBase;
            IAjFormEdit from = this.Instance as IAjFormEdit;
            // Returns silently unless the owner is a list and the shared instance is an editable
            // form.
            if (from == null || list == null) return;

            string retVal = from.RightInfo.HasRight(this.RightInfo.ModuleCode, this.RightInfo.ModuleName);
            // An empty string from HasRight means the right is granted; any other text is shown to
            // the user as the error.
            if ("" == retVal)
            {
                string pk = list.SelectedPK;
                from.FK = pk;
                ((IAjFormDoc)from).InitData();
                from.CurrentModule = RightInfo;
                from.LoadData(pk, "view", false);
                ((IAjFormDoc)from).ShowDoc();
                from.UpdateData();
            }
            else
            {
                UCGUIHelper.MessageToUserError(retVal);
            }
        }
    }
}
