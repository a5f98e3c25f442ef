/*
 * Deletes the row selected in the owning grid after a rights check and a yes/no confirmation. Run
 * treats the command's Owner as the grid, asks the grid's rights object about the subclass's
 * module, and calls DoDelete with the selected key. It refreshes the grid only on success and
 * reports every outcome, including success and cancel, through the error message box.
 */
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA
{
    /// <summary>
    /// 时事列表删除命令
    /// </summary>
    public abstract class BaseFormRightListDelCommand : BaseFormRightDisplayCommand
    {
        protected override DockContent Instance
        {
            get
            {
                return Owner as DockContent;
            }
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        public override void Run()
        {
            IGridSelect Doc = Instance as IGridSelect;
            if (null == Doc)
            {
                return;
            }

            string msg = Doc.RightInfo.HasRight(RightInfo.ModuleCode,
                    RightInfo.ModuleName);
            if ("" == msg)
            {
                if (MessageService.AskQuestion("删除以后无法恢复，您确定要删除吗？", "提示"))
                {
                    bool success = DoDelete(Doc.SelectedPK);
                    msg = success ? "删除成功！" : "删除失败！请稍候重试。";
                    if (success)
                    { 
                        Doc.UpdateData();
                    }
                }
                else
                {
                    msg = "用户取消删除！";
                }
                MessageService.ShowError(msg);
            }
            else
            {
                MessageService.ShowError(msg);
            }
        }

        /// <summary>
        /// The default reports failure, so a confirmed delete always shows the failure text unless
        /// a subclass overrides this.
        /// </summary>
        protected virtual bool DoDelete(string id)
        {
            return false;
        }
    }
}
