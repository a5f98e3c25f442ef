/*
 * Menu commands that open dockable forms in the workbench dock panel. The base command shows
 * whatever form a subclass supplies through Instance. TetherFormShowCommand first checks the
 * user's module right through the form's own RightInfo, then drives the form through InitData,
 * ShowDoc and UpdateData, with hook methods between the steps. TetherFormListDelCommand works on
 * the form that owns it, asks for confirmation and deletes the grid's selected key.
 */
using ICSharpCode.Core;
namespace JALNENIA
{
    using Base;
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// 展示功能基类
    /// </summary>
    public abstract class BaseFormDisplayCommand : AbstractMenuCommand, IFormDisplay
    {
        /// <summary>
        /// Read each time the form is needed, so an implementation may create, reuse or reconfigure
        /// the form on every access.
        /// </summary>
        protected abstract DockContent Instance { get; }
        #region IPersistString 成员

        /// <summary>
        /// 获取窗口“延继至下次打开”要保存的定制字符串
        /// </summary>
        public string PersistString { get { return GetType().ToString(); } }

        #endregion

        #region IFormDisplay 成员

        /// <summary>
        /// 获取 NTD 实例
        /// </summary>
        public DockContent DockContent
        {
            get { return Instance; }
        }
        #endregion

        public override void Run()
        {
            // Showing the form in the workbench's dock panel docks it there; this base version
            // runs no rights check.
            Instance.Show(Workbench.Instance.DockPanel);
        }
    }

    public abstract class TetherFormShowCommand : BaseFormDisplayCommand
    {
        /// <summary>
        /// The module code and name are passed to HasRight, and the same object is set as the
        /// form's CurrentModule before the form loads data.
        /// </summary>
        protected abstract RightInfo RightInfo { get; }
        protected IFormDoc docInstance = null;

        public override void Run()
        {
            if (!DoRunInit()) return;
            // HasRight returns an empty string when the right is granted; any other text is the
            // reason, which is shown as an error and nothing is opened.
            string hasright = docInstance.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == hasright)
            {
                DoRun();
            }
            else
            {
                MessageService.ShowError(hasright);
            }
        }

        protected virtual bool DoRunInit()
        {
            // Run stops without a message when the form does not implement IFormDoc; otherwise
            // docInstance is kept for DoRun.
            docInstance = Instance as IFormDoc;
            if (docInstance == null)
            {
                return false;
            }

            return true;
        }

        protected virtual void DoRun()
        {
            // The order is fixed: the module is set before InitData, and the form is shown before
            // UpdateData fills it. Each hook runs at its own point in this sequence, so a subclass
            // can adjust the form there.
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
        { }

        protected virtual void DoBeforeShow()
        { }

        protected virtual void DoBeforeUpdate()
        { }

        protected virtual void DoAfterUpdate()
        { }
    }

    /// <summary>
    /// 列表删除功能基类
    /// </summary>
    public abstract class TetherFormListDelCommand : TetherFormShowCommand
    {
        protected override DockContent Instance
        {
            // Owner is the form the menu command was invoked from, so the delete acts on that
            // existing form rather than creating one.
            get { return Owner as DockContent; }
        }

        public override void Run()
        {
            IGridSelect grid = Instance as IGridSelect;
            if (grid == null) return;
            // The right is checked against the grid's RightInfo. Once it passes, exactly one
            // message is shown: success, failure or cancellation.
            string message = grid.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            if ("" == message)
            {
                if (MessageService.AskQuestion("删除以后无法恢复，您确定要删除吗？", "提示"))
                {
                    // Only a successful delete refreshes the grid. The default DoDelete returns
                    // false, so a subclass that does not override it always reports failure.
                    bool deleted = DoDelete(grid.SelectedPK);
                    message = deleted ? "删除成功！" : "删除失败！请稍候重试。";
                    if (deleted)
                    {
                        grid.UpdateData();
                    }
                }
                else
                {
                    message = "用户取消删除！";
                }
                MessageService.ShowMessage(message);
            }
            else
            {
                MessageService.ShowError(message);
            }
        }

        protected virtual bool DoDelete(string id)
        {
            return false;
        }
    }
}
