// Stand-in for the fingerprint reader (a device): no reader is attached, so every check reports no match.
using ICSharpCode.Core;

namespace BLBiokey
{
    /// <summary>
    /// 指纹验证命令（加载项路径 /Workbench/MainMenu/Loin/Zwcj）
    /// 调用前 Owner 为用户帐号，调用后 Owner 为是否验证通过（bool）
    /// 没有连接指纹仪，总是验证不通过
    /// </summary>
    public class ZwcjCommand : AbstractMenuCommand
    {
        public override void Run()
        {
            MessageService.ShowError("未连接指纹仪，指纹验证未通过！");
            Owner = false;
        }
    }
}
