/*
 * Two abstract command bases. ToolFormDisplayCommand exposes a subclass's Instance as an
 * IFormDisplay and shows it in the Workbench dock panel on Run. TetherFormViewCommand extends
 * TetherFormShowCommand: after the base initialization succeeds it captures the document as an
 * IFormEdit and the owner as a list or edit form, and before each update it loads dataId in "view"
 * mode.
 */
using WeifenLuo.WinFormsUI.Docking;
using ICSharpCode.Core;
using Base;

namespace JALNENIA
{
    public abstract class ToolFormDisplayCommand : AbstractMenuCommand, IFormDisplay
    {
        #region IFormDisplay 成员

        protected abstract DockContent Instance
        {
            get;
        }
        public string PersistString
        {
            get
            {
                // Full type name of whatever Instance returns, read through the getter each time.
                return Instance.GetType().ToString();
            }
        }
        public DockContent DockContent
        {
            get { return Instance; }
        }
        #endregion

        #region 实现AbstractMenuCommand
        public override void Run()
        {
            Workbench wb = Workbench.Instance;
            Instance.Show(wb.DockPanel);
        }
        #endregion
    }


    public abstract class TetherFormViewCommand : TetherFormShowCommand
    {
        protected string dataId = "";
        protected IFormEdit docEdit = null;
        protected IFormEdit editOwner = null;
        protected IListBase listOwner = null;

        /// <summary>
        /// 判断一个对象是否为命令的所有者
        /// </summary>
        /// <param name="owner">一个对象</param>
        /// <returns></returns>
        protected bool CheckOwner(object owner)
        {
            // Shows an error and returns false for a null owner; any other object passes.
            bool hasError = (null == owner);
            if (hasError)
            {
                MessageService.ShowError("命令所有者数据错误！");
            }
            return !hasError;
        }

        protected override void DoRun()
        {
            if (DoRunInit())
            {
                base.DoRun();
            }
        }
        /// <summary>
        /// Succeeds only when the base check passes and the document is an IFormEdit; listOwner and
        /// editOwner may stay null.
        /// </summary>
        protected override bool DoRunInit()
        {
            bool check = base.DoRunInit();
            if (check)
            {
                docEdit = docInstance as IFormEdit;
                listOwner = Owner as IListBase;
                editOwner = Owner as IFormEdit;
                if (null == docEdit) { check = false; }
                else { check = true; }
            }
            return check;
        }

        protected override void DoBeforeUpdate()
        {
            base.DoBeforeUpdate();
            DoLoadData();
        }
        protected override void DoAfterUpdate()
        {
            base.DoAfterUpdate();
        }
        protected virtual void DoLoadData()
        {
            // Uses whatever a subclass assigned to dataId, otherwise its initial empty string.
            docEdit.LoadDataPK(dataId, "view");
        }
    }

}
