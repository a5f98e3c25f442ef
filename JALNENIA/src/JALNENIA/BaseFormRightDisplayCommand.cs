/*
 * Runs a document-showing command only when the current user holds the right that the subclass
 * names. Run resolves the target document through DoRunInit and asks that document's own rights
 * object to check the command's module. If the right is held, DoRun drives the document through
 * init, show and update, with a hook method between each step; otherwise the returned message is
 * shown as an error.
 */
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA
{
    /// <summary>
    /// 带权限的查看显示命令
    /// </summary>
    public abstract class BaseFormRightDisplayCommand : BaseFormDisplayCommand
    {
        /// <summary>
        /// Set by DoRunInit; DoRun and the hooks assume it is non-null.
        /// </summary>
        protected IFormDoc docInstance = null;

        protected abstract RightInfo RightInfo
        {
            get;
        }

        public override void Run()
        {
            if (!DoRunInit())
                return;

            // An empty message means the right is held; any other text is the reason for refusal.
            string msg = docInstance.RightInfo.HasRight(RightInfo.ModuleCode,
                    RightInfo.ModuleName);
            if ("" == msg)
            {
                DoRun();
            }
            else
            {
                MessageService.ShowError(msg);
            }
        }

        /// <summary>
        /// Hides rather than overrides the base method, so only calls made through this type reach
        /// it; when Instance is not an IFormDoc, Run ends without any message.
        /// </summary>
        protected new virtual bool DoRunInit()
        {
            docInstance = Instance as IFormDoc;
            if (null == docInstance)
            {
                return false;
            }

            return true;
        }

        protected virtual void DoRun()
        {
            // CurrentModule is set first so that InitData and later steps already see the
            // command's right.
            docInstance.CurrentModule = RightInfo;
            DoBeforeInit();
            docInstance.InitData();
            DoBeforeShow();
            docInstance.ShowDoc();
            DoBeforeUpdate();
            docInstance.UpdateData();
            DoAfterUpdate();
        }

        protected virtual void DoBeforeInit()
        {
        }

        protected virtual void DoBeforeShow()
        {
        }

        protected virtual void DoBeforeUpdate()
        { 
        }

        protected virtual void DoAfterUpdate()
        { 
        }
    }
}
