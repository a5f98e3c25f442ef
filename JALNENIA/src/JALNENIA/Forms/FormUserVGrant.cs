/*
 * Window for a user's valid grants that hosts one UCEditUserVGrant filling the client area, wired
 * to FirstEdit_ActionChanged and added to EditList. For each action the base sets toolbar states
 * first, then every tool button is disabled, so the toolbar stays off whatever the action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Base;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 用户有效授权
    /// </summary>
    public class FormUserVGrant : FormEditExBase
    {
        
        public FormUserVGrant()
            :base()
        {
            InitializeComponent();

            ucEditUserVGrant1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            EditList.Add(ucEditUserVGrant1);
        }
        
        #region 重载继承类

        /// <summary>
        /// Only calls the base; this form adds no initialization of its own.
        /// </summary>
        public override void InitData()
        {
            base.InitData();
        }
        /// <summary>
        /// Disabling runs after the base call, so whatever the base sets for the action, all
        /// buttons end disabled.
        /// </summary>
        protected override void ChangeToolbarStates(LZDataAction action)
        {
            base.ChangeToolbarStates(action);
            
            DisableAllToolButton();
        } 
        #endregion 重载继承类
        #region 成员变量定义
        private UCEditUserVGrant ucEditUserVGrant1;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion 成员变量定义
        #region 定义dispose函数
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
	    #endregion
        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucEditUserVGrant1 = new JALNENIA.Forms.UCEditUserVGrant();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucEditUserVGrant1
            // 
            this.ucEditUserVGrant1.Action = ((JALNENIA.LZDataAction)(LZDataAction.None));
            this.ucEditUserVGrant1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEditUserVGrant1.FK = "";
            this.ucEditUserVGrant1.HasData = false;
            this.ucEditUserVGrant1.Location = new System.Drawing.Point(0, 48);
            this.ucEditUserVGrant1.Name = "ucEditUserVGrant1";
            this.ucEditUserVGrant1.PK = "";
            this.ucEditUserVGrant1.PKBindMode = false;
            this.ucEditUserVGrant1.SAction = "Add";
            this.ucEditUserVGrant1.Size = new System.Drawing.Size(671, 368);
            this.ucEditUserVGrant1.State = "0";
            this.ucEditUserVGrant1.TabIndex = 26;
            // 
            // FormUserVGrant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.ucEditUserVGrant1);
            this.Name = "FormUserVGrant";
            this.TabText = "用户有效授权";
            this.Text = "用户有效授权";
            this.Title = "用户有效授权";
            this.ToolTipText = "用户有效授权";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.ucEditUserVGrant1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows 窗体设计器生成的代码
    }
}
