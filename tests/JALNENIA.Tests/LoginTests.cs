/*
 * Drives login, right checks, password change, the settings dialog and the exception command
 * through the real login form and main menu of a workbench. xUnit builds a new LoginTests for each
 * test, so the constructor loads the add-in, installs a fresh right-info object and shows the
 * workbench. Dispose closes the workbench and deletes every user, role, link and log row whose key
 * starts with that instance's tag. AddClerk seeds one user with a known password whose role holds
 * a single resource, and TryLogin fills the login form and collects the message boxes that pop up.
 * The settings test compiles and runs a separate driver program, because the config file that gets
 * written belongs to the running executable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AldaRia.Dal;
using Base;
using JALNENIA.Forms;
using JALNENIA.SRV;
using Xunit;
using static JALNENIA.Tests.TestSupport;

namespace JALNENIA.Tests
{
    /// <summary>
    /// 登录、权限检查、修改密码、系统设置与异常测试：经登录窗口与主菜单运行；
    /// 测试用户和角色以唯一前缀开头，结束时删除。
    /// </summary>
    public class LoginTests : IDisposable
    {
        /// <summary>
        /// Unique per test instance: "lg" plus the first 10 hex digits of a new GUID, e.g.
        /// lg3f9a0c12be. Every seeded id starts with it, so Dispose can delete by a LIKE prefix
        /// without touching other rows.
        /// </summary>
        private readonly string tag = "lg" + Guid.NewGuid().ToString("N").Substring(0, 10);
        private readonly Workbench wb;

        public LoginTests()
        {
            LoadAddIn();
            // A new instance per test keeps one test's login from carrying into the next;
            // EmptyCodeAndWrongPasswordAreRefused checks that UserId is still empty after refused
            // logins.
            RightManager.RightInfo = new TelveDor();
            wb = ShowWorkbench();
        }

        public void Dispose()
        {
            CloseWorkbench(wb);
            // Link rows (user-role, user-resource) go before the users, and role-resource links
            // before the roles, so no row is left pointing at a deleted user or role; the log rows
            // written by the tag's logins go last.
            CommonSrv.ExecuteNonQuery("delete from LZ_User_Role where User_Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_User_VRes where User_Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Users where Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Role_Res where Role_Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Roles where Id like @p", new Pair("@p", tag + "%"));
            CommonSrv.ExecuteNonQuery("delete from LZ_Log where Loginid like @p", new Pair("@p", tag + "%"));
        }

        /// <summary>建一个用户（密码 pw），其角色只能查看用户管理</summary>
        private string AddClerk()
        {
            // The suffixes are fixed, so a second AddClerk call in the same test would insert the
            // same ids again.
            string code = tag + "_u";
            string role = tag + "_r";
            CommonSrv.ExecuteNonQuery("insert into LZ_Roles (Id, Code, Name, State) values (@id, @id, @id, '1')", new Pair("@id", role));
            // This is the only resource the role gets; ModuleWithoutTheRightIsRefused depends on
            // the role having nothing else.
            CommonSrv.ExecuteNonQuery("insert into LZ_Role_Res (Role_Id, Res_Id, Res_Operate) values (@id, 'RES_4001', 1)", new Pair("@id", role));
            // The password is stored through SRVUsers.EncryptPwd rather than as plain text, so it
            // is in the same form that login and CheckUser compare against "pw".
            CommonSrv.ExecuteNonQuery(
                "insert into LZ_Users (Id, Code, Name, Password, CName, Type, Disabled, State) values (@id, @id, '办事员', @pwd, '办事员', '', '否', '1')",
                new Pair("@id", code), new Pair("@pwd", SRVUsers.EncryptPwd("pw")));
            AddRoleMember(role, code);
            return code;
        }

        /// <summary>在登录窗口中输入帐号、密码并按“登录”，返回弹出的提示和窗口结果</summary>
        private static List<string> TryLogin(FormLogin form, string userId, string password)
        {
            Find<TextBox>(form, "txtUserId").Text = userId;
            Find<TextBox>(form, "txtPassword").Text = password;
            // The click runs inside RunWithModals so any prompt the button raises is captured
            // instead of blocking the test; a successful login shows up as an empty list plus
            // DialogResult.OK.
            return UsersUi.RunWithModals(() => Click(form, "btnOk"), null);
        }

        [Fact]
        public void AdminLogsInThroughTheLoginDialog()
        {
            bool loggedIn = false;
            // wb.Login shows the login dialog modally, so the fields are filled in the handler
            // that RunWithModals calls for that dialog, not after Login returns.
            UsersUi.RunWithModals(() => loggedIn = wb.Login(), form =>
            {
                Find<TextBox>(form, "txtUserId").Text = "admin";
                Find<TextBox>(form, "txtPassword").Text = "admin";
                Click(form, "btnOk");
            });

            Assert.True(loggedIn);
            Assert.Equal("admin", wb.RightInfo.UserId);
            // HasRight returns an empty string when the right is granted and non-empty text
            // otherwise, as the clerk test checks with NotEqual.
            Assert.Equal("", wb.RightInfo.HasRight("系统管理_用户管理", "用户管理"));
        }

        [Fact]
        public void EmptyCodeAndWrongPasswordAreRefused()
        {
            // Shown non-modally, so pressing OK leaves the form open and its DialogResult can be
            // read after each attempt.
            using (FormLogin form = new FormLogin())
            {
                form.Show();
                // The empty account is tried first; the second attempt uses the real admin account
                // with a wrong password, so only the password can make it fail.
                Assert.Contains("用户帐号不能为空！", TryLogin(form, "", "admin"));
                Assert.Contains("用户帐号或密码输入错误！", TryLogin(form, "admin", "not-the-password"));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal("", wb.RightInfo.UserId);
            }
        }

        [Fact]
        public void ModuleWithoutTheRightIsRefused()
        {
            string clerk = AddClerk();
            // Logs the clerk in directly, skipping the dialog, so the menu checks below run with
            // the clerk's rights.
            RightManager.RightInfo.Login(clerk, clerk, "pw");

            // The refusal arrives as a message box, and no role-list window is opened as a
            // document.
            List<string> messages = UsersUi.RunWithModals(() => MainMenuItem(wb, "Rights", "Roles", "RolesAll").PerformClick(), null);
            Assert.Contains("您没有该模块的权限", messages);
            Assert.Null(Document<FormFindRoles>(wb));

            MainMenuItem(wb, "Rights", "Users").PerformClick();
            Assert.NotNull(Document<FormFindUsers>(wb));
            // The user list opens, but the add operation ("2", 添加) on the same module is refused
            // with non-empty text.
            Assert.NotEqual("", wb.RightInfo.HasRight("系统管理_用户管理", "用户管理", "2", "添加"));
        }

        [Fact]
        public void ChangePasswordChecksTheOldOneAndTheNewOneLogsIn()
        {
            string clerk = AddClerk();
            RightManager.RightInfo.Login(clerk, clerk, "pw");
            List<string> messages = new List<string>();

            // Both attempts run in one dialog session: after the wrong old password the same form
            // is still used with the new passwords filled in, so only the old password changes
            // before the second OK.
            messages.AddRange(UsersUi.RunWithModals(() => MainMenuItem(wb, "System", "ChangePass").PerformClick(), form =>
            {
                Find<TextBox>(form, "txtOldPass").Text = "wrong";
                Find<TextBox>(form, "txtNewPass1").Text = "pw2";
                Find<TextBox>(form, "txtNewPass2").Text = "pw2";
                Click(form, "btnOk");
                Find<TextBox>(form, "txtOldPass").Text = "pw";
                Click(form, "btnOk");
            }));

            Assert.Contains("原密码输入错误！", messages);
            Assert.Contains("修改密码成功！", messages);
            // CheckUser gives 0 for the old password here and 1 once it is set back, showing the
            // change really reached the database.
            Assert.Equal(0, SRVUsers.CheckUser(clerk, "pw"));
            using (FormLogin form = new FormLogin())
            {
                form.Show();
                // An empty message list together with DialogResult.OK means the new password pw2
                // was accepted; the login also sets the workbench's UserId to the clerk.
                Assert.Empty(TryLogin(form, clerk, "pw2"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Assert.Equal(clerk, wb.RightInfo.UserId);
            // Sets the plain password back to pw, and the following CheckUser confirms that
            // ChangePassword takes plain text.
            SRVUsers.ChangePassword(clerk, "pw");
            Assert.Equal(1, SRVUsers.CheckUser(clerk, "pw"));
        }

        /// <summary>
        /// 设置窗口经 AppConfig.SaveConfig 写入 Application.ExecutablePath + ".config"，即启动进程的程序的配置文件；
        /// 测试进程的程序是测试平台的公用程序，所以在临时目录中编译一个小程序（与 JALNENIA.exe 同目录，配置文件为
        /// JALNENIA.exe.config 的副本），由它像主菜单一样运行 ConfigSetCommand，改程序标题后按“确定”。
        /// </summary>
        [Fact]
        public void SettingsDialogWritesTheConfigFile()
        {
            // The folder holding the Workbench assembly; its files and JALNENIA.exe.config are
            // copied next to the driver so the driver runs against the same program.
            string exeDir = Path.GetDirectoryName(typeof(Workbench).Assembly.Location);
            string dir = Path.Combine(Path.GetTempPath(), "JALNENIA.Tests." + tag);
            // The tag in the folder name keeps runs apart; the finally block removes the folder
            // even when an assertion fails.
            Directory.CreateDirectory(dir);
            try
            {
                foreach (string file in Directory.GetFiles(exeDir))
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
                string driver = Path.Combine(dir, "SettingsDriver.exe");
                // The driver's config starts as a copy of JALNENIA.exe.config, because AppConfig
                // writes to the running program's path plus ".config".
                File.Copy(Path.Combine(exeDir, "JALNENIA.exe.config"), driver + ".config");
                CompileDriver(dir, driver);

                // Runs the driver under mono with the tag as its only argument, which the driver
                // types in as the new title.
                System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + driver + "\" " + tag);
                start.UseShellExecute = false;
                start.WorkingDirectory = dir;
                using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(start))
                {
                    // Waits up to 120000 ms (two minutes), so a hung dialog fails the test instead
                    // of blocking forever.
                    Assert.True(process.WaitForExit(120000));
                    Assert.Equal(0, process.ExitCode);
                }

                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(driver + ".config");
                Assert.Equal(tag, AppSetting(doc, "AppTitle"));
                // 没有改动的数据库连接按读入的值写回
                System.Xml.XmlDocument original = new System.Xml.XmlDocument();
                original.Load(Path.Combine(exeDir, "JALNENIA.exe.config"));
                Assert.Equal(AppSetting(original, "MainConnectionString"), AppSetting(doc, "MainConnectionString"));
                Assert.Equal(AppSetting(original, "DbHelperProvider"), AppSetting(doc, "DbHelperProvider"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private static string AppSetting(System.Xml.XmlDocument doc, string key)
        {
            // The XPath takes the value attribute of the appSettings add element with the given
            // key; a missing key makes SelectSingleNode return null, and .Value then throws,
            // failing the test.
            return doc.SelectSingleNode("//configuration/appSettings/add[@key='" + key + "']/@value").Value;
        }

        private static void CompileDriver(string dir, string output)
        {
            // In the driver, a 100 ms timer ticks on the UI thread while ConfigSetCommand shows
            // its modal dialog. Message boxes are closed by setting DialogResult to OK. The
            // FormConfingue dialog is marked through Tag so it is handled only once, and the title
            // is typed and OK pressed via BeginInvoke, outside the Tick handler. Open forms are
            // copied to a list first because closing forms changes Application.OpenForms.
            const string source = @"
using System;
using System.Collections.Generic;
using System.Windows.Forms;
static class SettingsDriver
{
    [STAThread]
    static int Main(string[] args)
    {
        JALNENIA.SRV.AppConfig.LoadConfig();
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate
        {
            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms) forms.Add(f);
            foreach (Form f in forms)
            {
                if (f.GetType().Name == ""MessageBoxForm"") { f.DialogResult = DialogResult.OK; continue; }
                if (f.Name != ""FormConfingue"" || f.Tag != null) continue;
                Form dialog = f;
                dialog.Tag = dialog;
                dialog.BeginInvoke((MethodInvoker)delegate
                {
                    dialog.Controls.Find(""txtAppTitle"", true)[0].Text = args[0];
                    ((Button)dialog.Controls.Find(""btnOk"", true)[0]).PerformClick();
                });
            }
        };
        timer.Start();
        new JALNENIA.ConfigSetCommand().Run();
        return 0;
    }
}";
            // References the copies of JALNENIA.exe and ICSharpCode.Core.dll in the temp folder,
            // so the driver loads them from its own directory.
            System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters(new string[]
            {
                "System.dll", "System.Windows.Forms.dll",
                Path.Combine(dir, "JALNENIA.exe"), Path.Combine(dir, "ICSharpCode.Core.dll")
            }, output);
            options.GenerateExecutable = true;
            using (Microsoft.CSharp.CSharpCodeProvider compiler = new Microsoft.CSharp.CSharpCodeProvider())
            {
                System.CodeDom.Compiler.CompilerResults results = compiler.CompileAssemblyFromSource(options, source);
                // Any error that is not a warning fails the test with the compiler's message.
                foreach (System.CodeDom.Compiler.CompilerError error in results.Errors)
                    Assert.True(error.IsWarning, error.ToString());
            }
        }

        [Fact]
        public void ExceptionTestCommandThrowsItsMessage()
        {
            // The menu item's exception propagates out of PerformClick, so Assert.Throws receives
            // it with its exact message.
            Exception e = Assert.Throws<Exception>(() => MainMenuItem(wb, "System", "ExceptionTest").PerformClick());
            Assert.Equal("异常测试命令！", e.Message);
        }
    }
}
