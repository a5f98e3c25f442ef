/*
 * Docked editor form for a user record. Both constructors register the single UCEditUser control
 * in EditList and hook its ActionChanged event; the id constructor also sets the control's PK.
 * Saving hands the control's entity list to the base DoSave, together with one extra SQL statement
 * that deletes the user's user_role rows. A separate button resets the stored password by direct
 * SQL after a confirmation and reports success when at least one row changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AldaRia;
using AldaRia.Forms;
using JALNENIA.DMN;
using ICSharpCode.Core;
using AldaRia.Dal;

using WeifenLuo.WinFormsUI.Docking;

namespace JALNENIA.Forms
{
    public class FormEditUser : FormEditExBase
    {
        private UCEditUser uCEditUser1;
        private System.Windows.Forms.Button btnResetPass;
        private System.Windows.Forms.Label label1;

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormEditUser()
        {
            //
            // WinForm 设计器支持所必需的
            //
            InitializeComponent();

            EditList.Add(uCEditUser1);

            uCEditUser1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
        }

        public FormEditUser(string id)
        {
            //
            // WinForm 设计器支持所必需的
            //
            InitializeComponent();

            EditList.Add(uCEditUser1);

            uCEditUser1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);

            // The handler is attached before PK is set, so any action change raised by assigning
            // PK already reaches FirstEdit_ActionChanged.
            uCEditUser1.PK = id;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.uCEditUser1 = new JALNENIA.Forms.UCEditUser();
            this.btnResetPass = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCEditUser1
            // 
            this.uCEditUser1.Action = JALNENIA.LZDataAction.None;
            this.uCEditUser1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditUser1.FK = "";
            this.uCEditUser1.HasData = false;
            this.uCEditUser1.Location = new System.Drawing.Point(0, 48);
            this.uCEditUser1.Name = "uCEditUser1";
            this.uCEditUser1.PK = "";
            this.uCEditUser1.PKBindMode = false;
            this.uCEditUser1.SAction = "Add";
            this.uCEditUser1.Size = new System.Drawing.Size(671, 180);
            this.uCEditUser1.TabIndex = 24;
            // 
            // btnResetPass
            // 
            this.btnResetPass.Location = new System.Drawing.Point(20, 175);
            this.btnResetPass.Name = "btnResetPass";
            this.btnResetPass.Size = new System.Drawing.Size(75, 44);
            this.btnResetPass.TabIndex = 25;
            this.btnResetPass.Text = "密码复位";
            this.btnResetPass.UseVisualStyleBackColor = true;
            this.btnResetPass.Click += new System.EventHandler(this.btnResetPass_Click);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(101, 188);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(265, 19);
            this.label1.TabIndex = 26;
            this.label1.Text = "注意：密码复位以后为“888888”";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FormEditUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnResetPass);
            this.Controls.Add(this.uCEditUser1);
            this.Name = "FormEditUser";
            this.TabText = "用户";
            this.Text = "用户";
            this.Title = "用户";
            this.ToolTipText = "用户";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditUser1, 0);
            this.Controls.SetChildIndex(this.btnResetPass, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The user id is quoted with each single quote doubled, so a'b becomes 'a''b', and a null
        /// PK becomes an empty id.
        /// </summary>
        protected override bool DoSave()
        {
            
            //添加新的用户角色
            List<string> ls= new List<string>();
            //删除已有的用户角色
            ls.Add(string.Format("delete from user_role where user_id = '{0}' ", (uCEditUser1.PK ?? "").Replace("'", "''")));

            // Returns whatever the base DoSave reports for the combined entity list and extra
            // statements.
            return DoSave(uCEditUser1.GetList(),ls);
        }

        private void btnResetPass_Click(object sender, EventArgs e)
        {
            if (UCGUIHelper.MessageQuestion("您确定要复位此用户的密码吗？", "密码复位") == DialogResult.OK)
            {
                // Uses the form's own PK rather than the editor control's, with quotes doubled and
                // null read as empty. The new password value is a fixed literal.
                string sql_resetpass = string.Format("update [User] set user_pwd = '{0}' where user_Id='{1}' ", "ISGMyneATSuhki", (PK ?? "").Replace("'", "''"));
                int lSql = JALNENIA.SRV.CommonSrv.ExecuteNonQuery(sql_resetpass);
                // ExecuteNonQuery returns the number of affected rows, so a result of 0 rows,
                // meaning no user matched the id, is reported as failure.
                UCGUIHelper.MessageToUser(string.Format("密码复位{0}！", lSql > 0 ? "成功" : "失败"));
            }
        }
    }
}
