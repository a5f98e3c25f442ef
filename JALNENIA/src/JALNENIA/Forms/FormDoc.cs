/*
 * Base class for dockable document windows whose two data hooks, InitData and UpdateData, do
 * nothing until a subclass overrides them; ShowDoc places the window in the workbench dock panel.
 * Title keeps the caption and the dock tab text in step. ContentMenuPath builds one context menu
 * that is shared by the window body and its tab. RightInfo is not stored: each read returns
 * RightManager.RightInfo.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 停靠文档基类：菜单命令依次设置 CurrentModule，调用 InitData、ShowDoc、UpdateData
    /// </summary>
    public class FormDoc : DockContent, IFormDoc
    {
        private string _title = "";
        private RightInfo _currentModule;
        private string _contentMenuPath = "";

        /// <summary>
        /// 标题：同时作为窗口标题和停靠标签的文字
        /// </summary>
        [Description("窗口标题")]
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                Text = value;
                TabText = value;
            }
        }

        /// <summary>
        /// 打开本窗口的命令所对应的功能模块（按钮权限按此模块判断）
        /// </summary>
        [Browsable(false)]
        public RightInfo CurrentModule
        {
            get { return _currentModule; }
            set { _currentModule = value; }
        }

        /// <summary>
        /// 当前登录用户的权限
        /// </summary>
        [Browsable(false)]
        public IRight RightInfo
        {
            get { return RightManager.RightInfo; }
        }

        /// <summary>
        /// 右键菜单在插件树中的路径；菜单命令的 Owner 为本窗口
        /// </summary>
        [Description("右键菜单路径")]
        public string ContentMenuPath
        {
            get { return _contentMenuPath; }
            set
            {
                _contentMenuPath = value;
                // A null or empty path removes both menus. Any other path builds a new menu from
                // the add-in tree with this window as its owner, and it does so again on every
                // set.
                ContextMenuStrip menu = string.IsNullOrEmpty(value) ? null : MenuService.CreateContextMenu(this, value);
                ContextMenuStrip = menu;
                TabPageContextMenuStrip = menu;
            }
        }

        /// <summary>
        /// 初始化数据（显示之前调用）
        /// </summary>
        public virtual void InitData()
        {
        }

        /// <summary>
        /// 在主窗口的停靠面板中显示
        /// </summary>
        public virtual void ShowDoc()
        {
            // Needs Workbench.Instance and its DockPanel to exist before ShowDoc is called.
            Show(Workbench.Instance.DockPanel);
        }

        /// <summary>
        /// 刷新数据（显示之后调用）
        /// </summary>
        public virtual void UpdateData()
        {
        }
    }
}
