/*
 * Menu command for seal filing management that opens FormGzbaSC as a modal dialog for the current
 * user.
 */
using Base;

namespace JALNENIA.Forms
{
    public class GzbaCommand : BaseFormRightDisplayCommand
    {
        private static RightInfo rightInfo
            = new BaseRightInfo("系统管理_公章备案管理", "系统管理_公章备案管理", "管理", "管理");

        protected override Base.RightInfo RightInfo
        {
            get { return rightInfo; }
        }
      
        /// <summary>
        /// 运行
        /// </summary>
        public override void Run()
        {
            // The dialog gets the user id of the current right context.
            string userId = RightManager.RightInfo.UserId;
            FormGzbaSC SCForm = new FormGzbaSC(userId);
            SCForm.ShowDialog();
        }


        /// <summary>
        /// No docked instance is returned, because Run shows its own dialog.
        /// </summary>
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get { return null; }
        }
    }
}
