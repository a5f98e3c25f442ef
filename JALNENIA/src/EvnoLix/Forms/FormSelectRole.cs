/*
 * Multi-select dialog for roles built on FormSelectMulti, which is seeded with the text of the
 * current selection. GetList shows it modally and returns the chosen DMNRole objects on OK, else
 * null. DoOnLinkClick opens it from a link field, takes the key from the parent edit form, writes
 * the chosen names and Ids back into the link, and saves when the dialog asks for it. DoSaveList
 * turns the checked rows into user-role pairs.
 */
using System;
using System.Collections.Generic;
using EvnoLix.Common;
using EvnoLix.Common.DMN;
using System.Data;
using System.Windows.Forms;
using EvnoLix.Common.SRV;
using Base.Forms;

namespace EvnoLix.Forms
{
    /// <summary>
    /// 选择角色窗口类
    /// </summary>
    public partial class FormSelectRole : FormSelectMulti
    {
        /// <summary>
        /// Chains to the parameterless constructor, which builds the controls, and then keeps the
        /// text of the current selection.
        /// </summary>
        public FormSelectRole(string currentSel)
            : this()
        {
            this.currentSelectList = currentSel;
        }

        protected override IEnumerable<DMNBase> GetSelectList(DataRow[] rows)
        {
            // Each selected row becomes a DMNRole object.
            return CommonSrv.DataRows2DMNList(rows, typeof(DMNRole));
        }

        public static List<DMNBase> GetList(string currentSel)
        {
            FormSelectRole role = new FormSelectRole(currentSel);
            DialogResult ret = role.ShowDialog();

            if (DialogResult.OK == ret)
            {
                return role.SelectList;
            }
            else
            {
                // Any result other than OK, such as a cancel or a closed window, gives null rather
                // than an empty list.
                return null;
            }
        }

        /// <summary>
        /// 单击连接按钮时发生的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void DoOnLinkClick(object sender, EventArgs e)
        {
            // Ignores senders that are not a UCDataItemLink.
            MelreNo.Forms.Common.UCDataItemLink txt = sender as MelreNo.Forms.Common.UCDataItemLink;
            if (txt == null) return;
            FormSelectRole formSel = new FormSelectRole(txt.Text);
            // FK is set only when the parent form implements IAJUCEditBase, so the later save
            // knows which record the roles belong to.
            if (txt.ParentForm is IAJUCEditBase)
            {
                IAJUCEditBase uc = txt.ParentForm as IAJUCEditBase;
                formSel.FK = uc.PK;
            }
            DialogResult ret = formSel.ShowDialog();
            if (DialogResult.OK == ret)
            {
                // Reads role names as the key and Ids as the value; a null key means nothing was
                // chosen, so the link keeps its text and tag.
                KeyValuePair<string, string> dicItem = formSel.GetSelectedText("role_name", "Id");
                if (dicItem.Key != null)
                {
                    txt.Text = dicItem.Key;
                    txt.Tag = dicItem.Value;
                    if (formSel.IsSave) formSel.DoSaveList();
                }
            }
        }

        public override bool DoSaveList()
        {
            // The base save runs before the role list is built.
            base.DoSaveList();
            List<DMNBase> dmnList = new List<DMNBase>();

            DataTable dt = dgResult.DataSource as DataTable;
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                // Only rows whose check column is true become DMNUser_Role pairs, with FK as user
                // code and the row Id as role code.
                DataRow[] rows = dt.Select("colCheck = true");
                foreach (DataRow dr in rows)
                {
                    DMNUser_Role role = new DMNUser_Role();
                    role.User_id = FK;
                    role.Role_id = dr["Id"].ToString();
                    dmnList.Add(role);
                }
            }
            bool ret = false;
            try
            {
                int result = -1;
                ret = result > 0;
                if (ret) UCGUIHelper.MessageToUser("保存用户角色数据成功。");
                else UCGUIHelper.MessageToUserError("保存用户角色数据失败！");
            }
            catch (Exception ex)
            {
                // An exception is shown as an error message, and the method returns false.
                UCGUIHelper.MessageToUserError(ex.Message);
            }
            return ret;
        }

        #region 设计器生成的方法
        private System.ComponentModel.IContainer components;

        private EvnoLix.Forms.Controls.UCFindRole ucFindRole1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary> 
        private void InitializeComponent()
        {
            this.ucFindRole1 = new EvnoLix.Forms.Controls.UCFindRole();
            this.pnlBottom.SuspendLayout();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Visible = true;
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindRole1);
            this.pnlFind.Size = new System.Drawing.Size(596, 69);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 69);
            // 
            // ucFindRole1
            // 
            this.ucFindRole1.Dock = DockStyle.Fill;
            this.ucFindRole1.FindName = "Role";
            this.ucFindRole1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRole1.Name = "ucFindRole1";
            this.ucFindRole1.Size = new System.Drawing.Size(596, 69);
            this.ucFindRole1.TabIndex = 0;
            // 
            // FormSelectRole
            // 
            this.ClientSize = new System.Drawing.Size(596, 349);
            this.Name = "FormSelectRole";
            this.Text = "选择角色";
            this.pnlBottom.ResumeLayout(false);
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
