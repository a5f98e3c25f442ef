// Stand-in for SharpDevelop's ICSharpCode.Core add-in core (not served as a package): only the members this program calls.
namespace ICSharpCode.Core
{
    /// <summary>菜单命令：由加载项树按类名创建，设置 Owner 后调用 Run。</summary>
    public interface ICommand
    {
        object Owner { get; set; }
        void Run();
    }

    public abstract class AbstractCommand : ICommand
    {
        private object owner;

        public virtual object Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        public abstract void Run();
    }

    public abstract class AbstractMenuCommand : AbstractCommand
    {
    }
}
