/*
 * A menu command that opens FormGzbaSH as a modal dialog when it runs, and supplies its permission
 * entry through a single static RightInfo that all instances share.
 */
using System.Windows.Forms;
using Base;
using JALNENIA;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class GzbaSHCommand : BaseFormRightDisplayCommand
    {
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_公章备案审核", "系统管理_公章备案审核", "管理", "管理");

        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }

        public override void Run()
        {
            string LoginedUserId = RightManager.RightInfo.UserId;
            FormGzbaSH f = new FormGzbaSH();
            f.ShowDialog();
        }

        /// <summary>
        /// No dockable content is returned; Run shows its form modally instead.
        /// </summary>
        protected override WeifenLuo.WinFormsUI.Docking.DockContent Instance
        {
            get
            {
                return null;
            }

        }


    } 

}
