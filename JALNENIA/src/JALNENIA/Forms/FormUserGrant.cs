/*
 * Edit form for a user's grants that hosts one UCEditUserGrant registered in EditList. Adding and
 * editing save the same way: the control's list is passed with RightInfo.UserId through
 * CommonSrv.GetLoginInfo, then handed with this.FK to SRVUsers.Grant, whose result is returned.
 */
using System.Collections.Generic;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 用户授权：左边允许，右边禁止（UCEditUserGrant），保存时经 SRVUsers.Grant 写入 LZ_User_Res、LZ_User_Res_Dis
    /// </summary>
    public class FormUserGrant : FormEditExBase
    {
        private UCEditUserGrant ucEditUserGrant1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 类属性设计器支持所必须的方法-不要使用代码编辑器修改
        /// <summary>
        /// The final SetChildIndex calls leave ucEditUserGrant1 at index 0 with pnlBottom behind
        /// it, so the bottom panel docks first and the Fill control takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucEditUserGrant1 = new JALNENIA.Forms.UCEditUserGrant();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucEditUserGrant1
            // 
            this.ucEditUserGrant1.Action = JALNENIA.LZDataAction.AddOrEdit;
            this.ucEditUserGrant1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEditUserGrant1.FK = "";
            this.ucEditUserGrant1.HasData = false;
            this.ucEditUserGrant1.Location = new System.Drawing.Point(0, 48);
            this.ucEditUserGrant1.Name = "ucEditUserGrant1";
            this.ucEditUserGrant1.PK = "";
            this.ucEditUserGrant1.PKBindMode = false;
            this.ucEditUserGrant1.SAction = "Add";
            this.ucEditUserGrant1.Size = new System.Drawing.Size(671, 368);
            this.ucEditUserGrant1.State = "0";
            this.ucEditUserGrant1.TabIndex = 25;
            // 
            // FormUserGrant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.ucEditUserGrant1);
            this.Name = "FormUserGrant";
            this.TabText = "用户授权";
            this.Text = "用户授权";
            this.Title = "用户授权";
            this.ToolTipText = "用户授权";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.ucEditUserGrant1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        public FormUserGrant()
        {
            InitializeComponent();
            ucEditUserGrant1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            EditList.Add(ucEditUserGrant1);
            WorkMode = AppWorkMode.SD;
        }

        /// <summary>
        /// 授权只能整体保存，删除与继续新增不可用
        /// </summary>
        protected override void ChangeToolbarStates(LZDataAction action)
        {
            // The base states are applied first, then delete and re-add are switched off again on
            // every action change.
            base.ChangeToolbarStates(action);
            this.btnDel.Enabled = false;
            this.btnReAdd.Enabled = false;
        }

        /// <summary>
        /// 添加时的保存
        /// </summary>
        /// <returns>0不成功,1成功</returns>
        protected override int AddSave()
        {
            List<IIdentifiedBase> list = ucEditUserGrant1.GetList();
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVUsers.Grant(list, this.FK);
        }

        /// <summary>
        /// 修改时保存
        /// </summary>
        /// <returns>0不成功,1成功</returns>
        protected override int EditSave()
        {
            List<IIdentifiedBase> list = ucEditUserGrant1.GetList();
            CommonSrv.GetLoginInfo(list, RightInfo.UserId);
            return SRVUsers.Grant(list, this.FK);
        }
    }
}
