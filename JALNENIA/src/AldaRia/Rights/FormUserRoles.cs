/*
 * Sets up a role-selection form on FormSelectRole and adds only an empty component container. When
 * the form is disposed explicitly, it releases that container and then hands disposal to the base
 * form.
 */
namespace AldaRia.Rights
{
	#region 引用命名空间
	using System.Windows.Forms;
	
	using ICSharpCode.Core;
	using JALNENIA.Forms;
	#endregion
    /// <summary>
    /// 用户角色选择窗体。
    /// </summary>
    public class FormUserRoles : FormSelectRole
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormUserRoles()
        {
            //
            // Windows 窗体设计支持所必需的
            //
            InitializeComponent();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container is released only on explicit disposal, because finalizer-driven calls
            // pass false. The null check covers a container that was never created.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // This call runs whether or not disposing is true, so the base form can always release
            // its own resources.
            base.Dispose( disposing );
        }


        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
