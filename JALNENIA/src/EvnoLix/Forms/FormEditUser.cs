/*
 * Hosts a user edit control and a password reset button inside the base edit form. Both
 * constructors build the layout, register the control in EditList, route its action changes to the
 * base handler and turn on list saving. A save therefore runs SaveList, which passes the control's
 * list and PK to SRVUsers. After confirmation, the reset button overwrites the stored password for
 * the form's PK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelreNo.Forms.Common;
using Base.Forms;
using EvnoLix.Forms.Controls;
using AldaRia.Dal;
using EvnoLix.Common;
using EvnoLix.Common.SRV;

namespace EvnoLix.Forms
{
    #region 用户信息类
	/// <summary>
	/// 用户信息属性的编辑类Users
	/// </summary>
	public class FormEditUser : FormEditAjBase
	{
        #region 控件自动生成代码
        private EvnoLix.Forms.Controls.UCEditUser uCEditUser1;
        private Button btnResetPass;
        private Label label1;
        private System.ComponentModel.IContainer components = null;
        #endregion
        
		public FormEditUser()
		{
			components = null;//这兔崽子是为了屏蔽下面的报错
            
            InitializeComponent();
            // This must come after InitializeComponent, which is where uCEditUser1 is created.
            base.EditList.Add(uCEditUser1);
            uCEditUser1.ActionChanged += new UCEditBase.DataActionChanged(FirstEdit_ActionChanged);
            // Set so that saving goes through the list-based SaveList override below.
            SaveDataIsList = true;
		}

		/// <summary>
		/// This repeats the default constructor's steps instead of chaining to it, so a change to
		/// either setup must be made in both.
		/// </summary>
		public FormEditUser(string id)
		{
			InitializeComponent();		
            base.EditList.Add(uCEditUser1);
            uCEditUser1.ActionChanged += new UCEditBase.DataActionChanged(FirstEdit_ActionChanged);
            SaveDataIsList = true;
			uCEditUser1.PK = id;
		}

		//清理所有正在使用的资源。
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit Dispose, not from a finalizer, while the
			// base form is disposed in both cases.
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
            this.uCEditUser1 = new EvnoLix.Forms.Controls.UCEditUser();
            this.btnResetPass = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCEditUser1
            // 
            this.uCEditUser1.Action = MelreNo.Forms.Common.DataAction.Browse;
            this.uCEditUser1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditUser1.FK = "";
            this.uCEditUser1.HasData = false;
            this.uCEditUser1.Location = new System.Drawing.Point(0, 48);
            this.uCEditUser1.Name = "uCEditUser1";
            this.uCEditUser1.PK = "";
            this.uCEditUser1.PKBindMode = false;
            this.uCEditUser1.SAction = "Add";
            this.uCEditUser1.Size = new System.Drawing.Size(671, 270);
            this.uCEditUser1.TabIndex = 24;
            // 
            // btnResetPass
            // 
            this.btnResetPass.Location = new System.Drawing.Point(20, 260);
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
            this.label1.Location = new System.Drawing.Point(101, 275);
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


        #region IAjForm用户接口
		protected override  int SaveList()
		{
            List<DMNBase> list = uCEditUser1.GetList();
			// Saves the user control's entries, keyed by the user control's PK.
			return SRVUsers.SaveOrUpdate(list,this.uCEditUser1.PK);
		}

        #endregion

        /// <summary>
        /// Acts only after the user confirms. It writes a fixed value into user_pwd for this form's
        /// PK and reports success only when a row changed.
        /// </summary>
        private void btnResetPass_Click(object sender, EventArgs e)
        {
            // Any answer other than OK leaves the stored password as it is.
            if (UCGUIHelper.MessageQuestion("您确定要复位此用户的密码吗？", "密码复位") == System.Windows.Forms.DialogResult.OK)
            { 
                string sql = "update [User] set user_pwd = 'ISGMyneATSuhki' where user_Id=@user_id ";
                // The user id is passed as a parameter, and the password value is a fixed literal.
                int ret = CommonSrv.ExecuteNonQuery(sql, new Pair("@user_id", this.PK));
                // ret is the affected row count, so an id that matches no user is reported as a
                // failure.
                UCGUIHelper.MessageToUser(string.Format("密码复位{0}！", (ret > 0 ? "成功" : "失败")));
            }
        }
	}
    #endregion
}
