/*
 * Opens the record selected in the owning list in one edit form, which all instances of this
 * command and its subclasses share.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.Core;
using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class RightsViewCommand : BaseFormRightDisplayCommand
    {
        /// <summary>
        /// Static, so every command reuses one form; a new one is created only after the old one is
        /// disposed.
        /// </summary>
        private static FormEditRights m_instance = null;

        static BaseRightInfo rightInfo = new BaseRightInfo("权限管理_权限管理", "查看权限", "查看", "查看");

        protected override RightInfo RightInfo
        {
            get { return rightInfo; }
        }


        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed)
                {
                    m_instance = new FormEditRights();
                }
                return m_instance;
            }
        }


        public override void Run()
        {
            IListBase listBase = this.Owner as IListBase;
            IFormEdit form = this.Instance as IFormEdit;
            // Returns silently when the owner is not a list or the form does not implement
            // IFormEdit.
            if (form == null || listBase == null) return;

            string vaildRight = form.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == vaildRight)
            {
                // The list's selected primary key becomes the record id, loaded in view mode after
                // the form is initialised and shown.
                String id = listBase.SelectedPK;
                form.InitData();
                form.CurrentModule = RightInfo;
                form.ShowDoc();
                form.LoadData(id, "view", true);
                form.UpdateData();
            }
            else
            {
                // A non-empty HasRight result is the refusal text, shown instead of opening the
                // form.
                vaildRight.MessageToUserError();
            }

        }
    }
}
