/*
 * Starts the desktop application. It loads the app config, then the resource file and add-in tree
 * from the program directory, sets up rights and builds the main workbench. A login runs before
 * the message loop starts. Unhandled UI-thread exceptions are shown as an error message instead of
 * ending the program.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Base;
using ICSharpCode.Core;

namespace JALNENIA
{
    static class Program
    {
        /// <summary>
        /// 程序入口：读取配置，加载插件树，创建主窗口，登录后运行
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This handler only sees exceptions raised while the message loop runs. Exceptions
            // from the loading steps in Main itself are not routed here.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            JALNENIA.SRV.AppConfig.LoadConfig();
            string path = AppDomain.CurrentDomain.BaseDirectory;
            // Both files are resolved against the executable's base directory, not the current
            // working directory.
            ResourceService.LoadFile(Path.Combine(path, ResourceService.DefaultFileName));
            AddInTree.Load(Path.Combine(path, "JALNENIA.addin"));
            RightManager.RightInfo = new TelveDor();
            Workbench wb = new Workbench();
            wb.Text = JALNENIA.SRV.AppConfig._AppName;
            // 首次登录取消则退出程序
            if (!wb.Login())
                return;
            Application.Run(wb);
        }

        /// <summary>
        /// 未处理的异常提示给用户，程序继续运行
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            MessageService.ShowError(e.Exception.Message);
        }
    }
}
