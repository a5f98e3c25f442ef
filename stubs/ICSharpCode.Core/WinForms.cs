// Stand-in for SharpDevelop's ICSharpCode.Core add-in core (not served as a package): only the members this program calls.
// 程序只引用这个命名空间（using ICSharpCode.Core.WinForms;），不使用其中的类型。
namespace ICSharpCode.Core.WinForms
{
    internal static class NamespaceMarker
    {
    }
}
