/*
 * Hosts one group edit control inside the base edit form. The constructor builds the layout,
 * registers the control in the base form's EditList and routes its action changes to the base
 * FirstEdit_ActionChanged handler. The id overload then sets the control's PK.
 */
using System.Windows.Forms;
using MelreNo.Forms.Common;
using Base.Forms;
using EvnoLix.Forms.Controls;

namespace EvnoLix.Forms
{
    #region 分组信息类
	/// <summary>
	/// 分组信息属性的编辑类Group
	/// </summary>
	public class FormEditGroup : FormEditAjBase
	{
        #region 控件自动生成代码
        private EvnoLix.Forms.Controls.UCEditGroup uCEditGroup1;
        private System.ComponentModel.IContainer components = null;
        #endregion
        
		/// <summary>
		/// Registers the edit control with the base form and follows its action changes.
		/// </summary>
		public FormEditGroup()
		{
            components = null;//这兔崽子是为了屏蔽下面的报错
			InitializeComponent();
            // Registration must follow InitializeComponent, which is where uCEditGroup1 is
            // created.
            base.EditList.Add(uCEditGroup1);
            uCEditGroup1.ActionChanged += FirstEdit_ActionChanged;
		}

		public FormEditGroup(string id)
			: this()
		{
			// The chained constructor has already created and registered the control by the time
			// PK is set.
			uCEditGroup1.PK = id;
		}

		//清理所有正在使用的资源。
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region 控件自动生成代码
        /// <summary>
        /// 构造窗体
        /// </summary>
        private void InitializeComponent()
        {
            this.uCEditGroup1 = new EvnoLix.Forms.Controls.UCEditGroup();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCEditGroup1
            // 
            this.uCEditGroup1.Action = MelreNo.Forms.Common.DataAction.Browse;
            this.uCEditGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditGroup1.FK = "";
            this.uCEditGroup1.HasData = false;
            this.uCEditGroup1.Location = new System.Drawing.Point(0, 48);
            this.uCEditGroup1.Name = "uCEditGroup1";
            this.uCEditGroup1.PK = "";
            this.uCEditGroup1.PKBindMode = false;
            this.uCEditGroup1.SAction = "Add";
            this.uCEditGroup1.Size = new System.Drawing.Size(671, 180);
            this.uCEditGroup1.TabIndex = 24;
            // 
            // FormEditGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditGroup1);
            this.Name = "FormEditGroup";
            this.TabText = "用户分组";
            this.Text = "用户分组";
            this.Title = "用户分组";
            this.ToolTipText = "用户分组";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditGroup1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
    #endregion
}
