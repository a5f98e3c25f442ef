using Base;

namespace JALNENIA.Forms
{
    public class UsersNewCommandList : UsersNewCommand
    {
        
        public override void Run()
        {
            //取得主要的对象
            IListBase list = this.Owner as IListBase;
            IFormEdit form = this.Instance as IFormEdit;
            // Both the owning list and the edit form are required; if either cast fails the
            // command silently does nothing.
            if (form == null || list == null) return;

            //判断是否有新增的权限
            string rightStr = form.RightInfo.HasRight(RightInfo.ModuleCode, RightInfo.ModuleName);
            // An empty string from HasRight means the right is granted; any other text is the
            // refusal message shown to the user.
            if ( rightStr == "")
            {
                //生成一个ID 作为 新增的对象 有Id 知道

                string fk = JALNENIA.SRV.CommonSrv.GetID();
                //设置新增Form 以 添加模式 显示
                form.FK = list.SelectedPK; //也许一个Command 就存在多个FK
                form.InitData();     //初始 界面（里面实际上绑定了多个IUCEdit 子界面
                form.CurrentModule = RightInfo;
                form.ShowDoc();     //显示 Form 窗口
                form.LoadDataPK(fk,"add"); //设置 Entity 到Form 界面
                form.UpdateData();   //改变界面状态
            }
            else
            {
                //没有权限 提示用户
                UCGUIHelper.MessageToUserError(rightStr);
            }
        }
    }
}
