/*
 * Edit window for one group record: it hosts a single UCEditGroups control, registers it in the
 * base EditList and forwards its action and audit-state events to the base handlers. Opening with
 * an id sets the primary key to load. Both save paths take the control's model and pass its
 * flattened list with the current user id to CommonSrv.GetLoginInfo. They then save the model
 * through SRVGroups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using JALNENIA.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 分组
    /// </summary>
    public class FormEditGroups : FormEditExBase
    {
        /// <summary>
        /// 设计器必须的方法
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private UCEditGroups uCEditGroups1;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormEditGroups()
        {
            // The control only exists after InitializeComponent, so registering it and wiring its
            // events must come after.
            InitializeComponent();
            EditList.Add(uCEditGroups1);
            uCEditGroups1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            uCEditGroups1.AuditStateChanged += new AuditChangedHandler(DoAuditStateChanged);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="id">主键</param>
        public FormEditGroups(string id)
            : this()
        {
            // Runs after this(), so the editor is already built and registered when the key is
            // assigned.
            FirstEdit.PK = id;
        }

        /// <summary>
        /// 清理任何资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// Designer layout; the two SetChildIndex calls at the end leave the editor at index 0 and
        /// pnlBottom at 1, so pnlBottom is docked before the Top-docked editor takes its share of
        /// the client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.uCEditGroups1 = new JALNENIA.Forms.UCEditGroups();
            this.SuspendLayout();
            // 
            // uCEditGroups1
            // 
            this.uCEditGroups1.Action = JALNENIA.LZDataAction.AddOrEdit;
            this.uCEditGroups1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditGroups1.Location = new System.Drawing.Point(0, 0);
            this.uCEditGroups1.Name = "uCEditGroups1";
            this.uCEditGroups1.PK = "";
            this.uCEditGroups1.Size = new System.Drawing.Size(671, 180);
            this.uCEditGroups1.TabIndex = 21;
            // 
            // FormEditGroups
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditGroups1);
            this.Name = "FormEditGroups";
            this.TabText = "分组";
            this.Text = "分组";
            this.Title = "分组";
            this.ToolTipText = "分组";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditGroups1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// 添加时的保存
        /// </summary>
        /// <returns>0不成功,1成功</returns>
        protected override int AddSave()
        {
            DMNGroups dmn = uCEditGroups1.Model;
            System.Collections.Generic.List<IIdentifiedBase> list = dmn.ToArray();
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVGroups.Save(dmn);
        }

        /// <summary>
        /// 修改时保存
        /// </summary>
        /// <returns>0不成功,1成功</returns>
        protected override int EditSave()
        {
            // Same steps as AddSave; SRVGroups.Save is given the model itself, not the list handed
            // to GetLoginInfo.
            DMNGroups dmn = uCEditGroups1.Model;
            System.Collections.Generic.List<IIdentifiedBase> list = dmn.ToArray();
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVGroups.Save(dmn);
        }

    }
}
