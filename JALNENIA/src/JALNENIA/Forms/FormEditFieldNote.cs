/*
 * An edit window hosting one field-note editing control, docked to the top. The constructors build
 * the layout, register that control and route its data-action and audit-state events to the form's
 * inherited handlers; Dispose frees the designer container before the base cleanup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace JALNENIA.Forms
{
	/// <summary>
	/// 字段注释编辑窗口
	/// </summary>
	public class FormEditFieldNote : FormEditExBase
	{
        public FormEditFieldNote()
        {
            InitializeComponent();
            // Registering the control in EditList makes it FirstEdit, which the id constructor
            // relies on.
            EditList.Add(uCEditFieldNote1);

            // Without these subscriptions the form would not react when the control's action or
            // audit state changes.
            uCEditFieldNote1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            uCEditFieldNote1.AuditStateChanged += new AuditChangedHandler(DoAuditStateChanged);
        }
        public FormEditFieldNote(string id)
            : this()
        {
            // The id constructor only sets the key; the record is not loaded here.
            FirstEdit.PK = id;
        }

		#region Dispose和Component Designer generated code
		
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Components are released only on an explicit Dispose, not during finalization.
            if (disposing)
            {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent() 
		{
            this.uCEditFieldNote1 = new JALNENIA.Forms.UCEditFieldNote();
            this.SuspendLayout();
            // 
            // uCEditFieldNote1
            // 
            this.uCEditFieldNote1.Action = ((JALNENIA.LZDataAction)(LZDataAction.None));
            this.uCEditFieldNote1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditFieldNote1.Location = new System.Drawing.Point(0, 0);
            this.uCEditFieldNote1.Name = "uCEditFieldNote1";
            this.uCEditFieldNote1.PK = "";
            this.uCEditFieldNote1.Size = new System.Drawing.Size(671, 180);
            this.uCEditFieldNote1.TabIndex = 21;
            // 
            // FormEditFieldNote
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditFieldNote1);
            this.Name = "FormEditFieldNote";
            this.TabText = "字段注释";
            this.Text = "字段注释";
            this.Title = "字段注释";
            this.ToolTipText = "字段注释";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditFieldNote1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion


        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
	    #region 成员定义

        JALNENIA.Forms.UCEditFieldNote uCEditFieldNote1;
        #endregion
	}
}
