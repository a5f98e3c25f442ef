/*
 * Edit window for find-field records that hosts one UCEditFindFields editor, adds it to EditList
 * and routes its ActionChanged to FirstEdit_ActionChanged. Saving takes the editor data from
 * GetData and hands it to SRVFindFields: Save for new records, Update for edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ActionForClass = JALNENIA.SRV.SRVFindFields;

namespace JALNENIA.Forms
{
	/// <summary>
	/// 查询字段列表编辑窗口
	/// </summary>
	public class FormEditFindFields : FormEditExBase
	{
        public FormEditFindFields()
        {
            InitializeComponent();
            EditList.Add(uCEditFindFields1);

            uCEditFindFields1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
        }
        /// <summary>
        /// Chains to the default constructor first, so the editor exists and is registered before
        /// FirstEdit.PK receives the id.
        /// </summary>
        public FormEditFindFields(string id)
            : this()
        {
            FirstEdit.PK = id;
        }

		#region Dispose和Component Designer generated code
		
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            this.uCEditFindFields1 = new JALNENIA.Forms.UCEditFindFields();
            this.SuspendLayout();
            // 
            // uCEditFindFields1
            // 
            this.uCEditFindFields1.Action = ((JALNENIA.LZDataAction)(LZDataAction.None));
            this.uCEditFindFields1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditFindFields1.Location = new System.Drawing.Point(0, 0);
            this.uCEditFindFields1.Name = "uCEditFindFields1";
            this.uCEditFindFields1.PK = "";
            this.uCEditFindFields1.Size = new System.Drawing.Size(671, 180);
            this.uCEditFindFields1.TabIndex = 21;
            // 
            // FormEditFindFields
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditFindFields1);
            this.Name = "FormEditFindFields";
            this.TabText = "查询字段列表";
            this.Text = "查询字段列表";
            this.Title = "查询字段列表";
            this.ToolTipText = "查询字段列表";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditFindFields1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion

        #region 实现通用所需方法
        protected override int AddSave()
        {
            // The as cast yields null when GetData returns another type, and that null goes to the
            // service; its int result is returned unchanged.
            return ActionForClass.Save(GetData() as DMN.DMNFindFields);
        }
        protected override int EditSave()
        {
            return ActionForClass.Update(GetData() as DMN.DMNFindFields);
        }
        #endregion 实现通用所需方法

        private System.ComponentModel.IContainer components = null;
        #region 成员定义
        private UCEditFindFields uCEditFindFields1;
        #endregion 成员定义
	}
}
