/*
 * Main window. On construction it records itself as the static instance, builds the dock panel,
 * menu strip and status bar, then fills the menu from the add-in tree path with itself as the
 * command owner. Login shows the modal login dialog and reports the signed-in user in the status
 * bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace Base
{
    /// <summary>
    /// 主窗口：主菜单（插件树 /Workbench/MainMenu）、停靠面板、状态栏
    /// 菜单命令的 Owner 为主窗口
    /// </summary>
    public class Workbench : Form
    {
        public const string MainMenuPath = "/Workbench/MainMenu";

        private static Workbench _instance;
        private MenuStrip mainMenu;
        private DockPanel dockPanel;
        private StatusStrip statusBar;
        private ToolStripStatusLabel lblStatus;

        public Workbench()
        {
            _instance = this;
            InitializeComponent();
            MenuService.AddItemsToMenu(mainMenu.Items, this, MainMenuPath);
        }

        private void InitializeComponent()
        {
            this.mainMenu = new MenuStrip();
            this.dockPanel = new DockPanel();
            this.statusBar = new StatusStrip();
            this.lblStatus = new ToolStripStatusLabel();
            this.SuspendLayout();
            // dockPanel
            this.dockPanel.Dock = DockStyle.Fill;
            this.dockPanel.DocumentStyle = DocumentStyle.DockingWindow;
            this.dockPanel.Theme = new DockTheme.PlainTheme();
            // statusBar
            this.statusBar.Items.Add(this.lblStatus);
            this.lblStatus.Text = "就绪";
            // Workbench
            this.ClientSize = new Size(1024, 700);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.mainMenu);
            this.Controls.Add(this.statusBar);
            this.MainMenuStrip = this.mainMenu;
            this.IsMdiContainer = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 主窗口实例
        /// </summary>
        public static Workbench Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 停靠面板，所有文档窗口显示在其中
        /// </summary>
        public DockPanel DockPanel
        {
            get { return dockPanel; }
        }

        /// <summary>
        /// 当前登录用户
        /// </summary>
        public IRight RightInfo
        {
            get { return RightManager.RightInfo; }
        }

        /// <summary>
        /// 登录（程序启动时及“重新登录”菜单）：显示登录窗口，通过后状态栏显示当前用户
        /// 返回是否登录成功；重试次数太多时关闭主窗口
        /// </summary>
        public bool Login()
        {
            DialogResult result;
            using (FormLogin form = new FormLogin())
            {
                // At startup the window is not yet visible, so the dialog has no owner; once the
                // window is shown, the window becomes the dialog's owner.
                result = this.Visible ? form.ShowDialog(this) : form.ShowDialog();
            }
            if (result == DialogResult.OK)
            {
                // The user name is read through RightManager.RightInfo, which has to be non-null
                // by the time the dialog returns OK.
                lblStatus.Text = "当前用户：" + RightInfo.UserName;
                return true;
            }
            // Abort closes the window only when it is visible; before the window is shown, Abort
            // just returns false, the same as Cancel.
            if (result == DialogResult.Abort && this.Visible)
            {
                this.Close();
            }
            return false;
        }
    }
}
