/*
 * Edits one user record through a single hosted user control, whose Model feeds every save, audit
 * and delete step. On add and edit saves the model is first copied into a DMNJZXFBMMGL record and
 * written to a second table; an exception there only shows an error box, and the user row is still
 * saved through SRVUsers.Save, whose result is returned. Audit flips the user's State between "1"
 * and "0", and the model and audit event change only when the database update succeeds. The file
 * also declares DMNUserVRes, a user-resource entity that adds a resource code and compares by Id
 * alone.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
using JALNENIA;
using BL.DMN;
using AldaRia.Dal;

namespace JALNENIA.Forms
{
    /// <summary>
    /// The button panel, EditList, FirstEdit and the save, audit and delete hooks overridden below
    /// are all inherited.
    /// </summary>
    public class FormEditUsers : FormEditExBase
    {
        private UCEditUsers uCEditUsers1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public FormEditUsers()
        {
            // Must run first: it creates uCEditUsers1, so registering the control or hooking its
            // events before this call would throw a NullReferenceException.
            InitializeComponent();
            // The parameterless constructor registers the user control and its action handler;
            // the constructor taking an id runs it first.
            this.EditList.Add(uCEditUsers1);
            // Action changes and audit state changes of the control go to handlers inherited from
            // the base form.
            uCEditUsers1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            uCEditUsers1.AuditStateChanged += new AuditChangedHandler(DoAuditStateChanged);
        }

        public FormEditUsers(string id)
            : this()
        {
            // PK is set on the inherited FirstEdit only after this() has created and registered
            // the control.
            FirstEdit.PK = id;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is disposed only when it is non-null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.uCEditUsers1 = new JALNENIA.Forms.UCEditUsers();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            //
            // btnPrint
            //
            this.btnPrint.Location = new System.Drawing.Point(381, 0);
            //
            // btnEdit
            //
            this.btnEdit.Location = new System.Drawing.Point(326, 0);
            //
            // btnNew
            //
            this.btnNew.Location = new System.Drawing.Point(165, 0);
            //
            // btnDel
            //
            this.btnDel.Location = new System.Drawing.Point(491, 0);
            //
            // btnAudit
            //
            this.btnAudit.Location = new System.Drawing.Point(436, 0);
            //
            // btnGetBack
            //
            this.btnGetBack.Location = new System.Drawing.Point(546, 0);
            //
            // pnlBottom
            //
            this.pnlBottom.Size = new System.Drawing.Size(734, 44);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(666, 0);
            this.uCEditUsers1.Action = LZDataAction.Default;
            this.uCEditUsers1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditUsers1.FK = "";
            this.uCEditUsers1.HasData = false;
            this.uCEditUsers1.Location = new System.Drawing.Point(0, 48);
            this.uCEditUsers1.Name = "uCEditUsers1";
            this.uCEditUsers1.PK = "";
            this.uCEditUsers1.PKBindMode = false;
            this.uCEditUsers1.SAction = "Add";
            this.uCEditUsers1.Size = new System.Drawing.Size(734, 210);
            this.uCEditUsers1.State = "0";
            this.uCEditUsers1.TabIndex = 21;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular,
                                                      System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(72, 243);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(562, 15);
            this.label1.TabIndex = 24;
            this.label1.Text = "添加代理机构用户请到“竞争性发包用户管理”模块中，然后在这里设置用户权限。";
            this.label1.Visible = false;
            //
            // FormEditUsers
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(734, 416);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uCEditUsers1);
            this.Name = "FormEditUsers";
            this.TabText = "用户";
            this.Text = "用户";
            this.Title = "用户";
            this.ToolTipText = "用户";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditUsers1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// First the model is snapshot with SRVUsers.ToArray and passed with the current user id to
        /// CommonSrv.GetLoginInfo, then the mapped second-table record is written, then the
        /// user-type input is locked and the user is saved. The value returned is SRVUsers.Save's
        /// result alone, so a failed second-table write does not change it.
        /// </summary>
        protected override int AddSave()
        {
            var utempinfo = SRVUsers.ToArray(uCEditUsers1.Model);
            DMNUsers users = uCEditUsers1.Model;
            CommonSrv.GetLoginInfo(utempinfo, RightInfo.UserId);
            try
            {
                //保存到竞争性发包用户管理表中
                BaseBLL.Save(SaveOrUpdatejzxfbmmgl(users));
            }
            catch (Exception)
            {
                // The exception is swallowed after this message and execution continues to the
                // user save below.
                MessageBox.Show("竞争性发包用户保存失败！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // yhlxEnable(false) runs whether or not the second-table write succeeded.
            uCEditUsers1.yhlxEnable(false);
            return SRVUsers.Save(users);
        }


        /// <summary>
        /// 数据转换成竞争性发包用户
        /// </summary>
        /// <param name="users"></param>
        /// <returns></returns>
        private DMNJZXFBMMGL SaveOrUpdatejzxfbmmgl(DMNUsers users)
        {
            // Each call draws a new Id from CommonSrv.GetID, so the mapped record never carries
            // the user's own Id; the edit path passes this fresh Id to UpdateJZXFBUser as well.
            var dmn = new DMNJZXFBMMGL {Id = CommonSrv.GetID()};

            dmn.Yhlx = users.Type;

            dmn.Yhxm = users.CName;

            dmn.Yhbh = users.Code;

            dmn.Sfzhm = users.UserCardId;

            dmn.Yddh = users.MPhone;

            dmn.Dwbh = users.CompanyCode;

            // Dwdh and Yddh both receive users.MPhone.
            dmn.Dwdh = users.MPhone;

            dmn.Szdw = users.Company;
            dmn.Szmm = users.Password;
            dmn.Blrq = users.CreateDate;
            // CreateId feeds Operater, Loginid and Loginname alike, and CreateDate feeds both Blrq
            // and Createdate.
            dmn.Operater = users.CreateId;
            //用户的状态
            dmn.State = users.State;
            dmn.Loginid = users.CreateId;
            dmn.Loginname = users.CreateId;
            dmn.Createdate = users.CreateDate;
            return dmn;
        }

        /// <summary>
        /// Same flow as AddSave, except that the second-table record goes through UpdateJZXFBUser
        /// instead of BaseBLL.Save, and the model is read after GetLoginInfo has run.
        /// </summary>
        protected override int EditSave()
        {
            var utempinfo = SRVUsers.ToArray(uCEditUsers1.Model);
            CommonSrv.GetLoginInfo(utempinfo, RightInfo.UserId);
            DMNUsers users = uCEditUsers1.Model;

            try
            {
                //更新竞争性发包用户管理表
                BL.DMN.JZSFBBLL.UpdateJZXFBUser(SaveOrUpdatejzxfbmmgl(users));
            }
            catch (Exception)
            {
                MessageBox.Show("竞争性发包用户保存失败！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            uCEditUsers1.yhlxEnable(false);
            return SRVUsers.Save(users);
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="id"></param>
        /// <param name="saction"></param>
        /// <param name="pkBindMode"></param>
        protected override void LoadData(string id, string saction, bool pkBindMode)
        {

            // Base loading runs first so the control holds the record before its enabled state is
            // set.
            base.LoadData(id, saction, pkBindMode);
            // HasRight returns an empty string when the right is granted, which is also how the
            // field-note commands' Run methods read it. The control is therefore editable only for
            // holders of right "32" in the current module.
            this.uCEditUsers1.isEnabled(RightInfo.HasRight(CurrentModule.ModuleCode, CurrentModule.ModuleName, "32",
                                                           "管理").Equals(""));
        }

        /// <summary>
        /// //审核用户
        /// </summary>
        /// <returns></returns>
        protected override bool DoAudit()
        {
            string i="";
            var users = uCEditUsers1.Model;
            // Toggle: State "1" becomes "0"; any other value, including null, becomes "1".
            if (users.State == "1")
            {
                i = "0";
                Message = "取消审核！";
            }
            else
            {
                i = "1";
                Message = "审核成功！";
            }

            // Only after a successful database update are the in-memory State, DialogResult and
            // audit event changed; on failure the model keeps its old State.
            if (JZSFBBLL.UpdateLz_UserState(i, users.Id))
            {
                DialogResult = DialogResult.OK;
                users.State = i;
                DoAuditStateChanged(this, new AuditEventArgs(i));
                return true;
            }
            Message = "审核失败！";
            return false;
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        /// <returns>成功或失败</returns>
        protected override bool DoDelete()
        {
            // The user's Code, not its Id, keys the stored-procedure delete. A non-empty Id only
            // gates the call, a null Code is sent as an empty string, and true is returned
            // whatever the procedure affects.
            var users = uCEditUsers1.GetData() as DMNUsers;

            if (users.Id != "")
            {
                string strSql = @"EXEC [dbo].dt_del_lzusers @code";
                CommonSrv.ExecuteNonQuery(strSql, new Pair("@code", users.Code ?? ""));
                return true;
            }
            return false;
        }
    }
}

namespace JALNENIA.DMN
{
    /// <summary>
    /// Mapped to LZ_User_VRes with the composite key User_Id+Res_Id named in the attribute, while
    /// equality below uses only Id.
    /// </summary>
    [Serializable]
    [JALNENIA.Class("LZ_User_VRes", "User_Id+Res_Id")]
    public class DMNUserVRes : DMNUserRes, System.IEquatable<DMNUserVRes>
    {
        #region Persistent

        private string _resCode;
        /// <summary>
        /// Persisted as a string in the Res_Code column.
        /// </summary>
        [JALNENIA.Property("Res_Code", JALNENIA.PersistentType.String)]
        public virtual string ResCode
        {
            get { return _resCode; }
            set { _resCode = value; }
        }


        #endregion

        #region Methods
         public DMNUserVRes()
        {
        }

         /// <summary>
         /// All three values are handed to the DMNUserRes constructor; this class adds no further
         /// state here.
         /// </summary>
         public DMNUserVRes(string userId, string resId, int resOperate)
             :base(userId,resId,resOperate)
         {
         }


        /// <summary>
        /// 获取所有子实体
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<IIdentifiedBase> ToArray()
        {
            // Returns the base list unchanged, because the HasLoaded branch adds no child
            // entities.
            var list = base.ToArray();
            if (HasLoaded)
            {
              
            }
            return list;
        }
        #endregion

        #region overridable methods
        #region equatable


        #region hashcode

        /// <summary>
        ///  生成hash　code
        /// </summary>
        public override int GetHashCode()
        {
            // 27 ^ 57 is 34, so the result is 34 XOR Id.GetHashCode(); equal Ids give equal
            // hashes, matching both Equals overloads.
            int hashcode = 57;
            hashcode = 27 ^ hashcode ^ Id.GetHashCode();
            return hashcode;
        }

        #endregion
        #region equals

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            // Requires the exact runtime type, so a subclass instance with the same Id is not
            // equal through this overload.
            if (obj == null || obj.GetType() != this.GetType()) return false;
            var that = (DMNUserVRes)obj;
            return that != null && Id == that.Id;
        }
        /// <summary>
        /// Unlike Equals(object), this overload skips the runtime type check, so any non-null
        /// DMNUserVRes with the same Id, subclass included, compares equal.
        /// </summary>
        public virtual bool Equals(DMNUserVRes obj)
        {
            if (obj == this)
                return true;
            if (obj == null ) return false;
            return Id == obj.Id;
        }
        #endregion
        #endregion



        #endregion
    }
}
