/*
 * Opens the shared rights edit form, inherited from the view command, for a new record. If the
 * right check passes, the form is initialised, shown and loaded with id "0" in view mode;
 * otherwise the check's message is shown.
 */
using System;
using ICSharpCode.Core;
using Base;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class RightsNewCommand : RightsViewCommand
    {
        static BaseRightInfo rightInfo = new BaseRightInfo("权限管理_权限管理", "新增权限", "添加", "添加");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }

        public override void Run()
        {
            IFormEdit form = this.Instance as IFormEdit;
            if (form == null) return;
            // An empty result means the right is granted; any other text is the refusal shown to
            // the user.
            String vaildRight = form.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == vaildRight)
            {
                // The fixed id "0" replaces a list selection, so no list owner is needed here.
                String id = "0";
                form.InitData();
                form.CurrentModule = RightInfo;
                form.ShowDoc();
                form.LoadData(id, "view", true);
                form.UpdateData();
            }
            else
            {
                vaildRight.MessageToUserError();
            }
        }
    }
}
