/*
 * Search panel for roles: GetData turns the name and region inputs, plus hidden description and
 * sort items, into FindEntity conditions appended to the base list. InitData binds the region
 * combo's items, and the base's find and Excel buttons are moved to sit beside the inputs.
 */
using System;
using System.Collections.Generic;
using JALNENIA.DMN;
using JALNENIA.SRV;
using Base;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Data;
using ICSharpCode.Core;
using AldaRia.Forms;
namespace JALNENIA.Forms
{
    /// <summary>
    /// Search panel for roles; FindName "Role" is set before InitializeComponent.
    /// </summary>
    public class UCFindRole : UCFindBase
    {
        private UCDataItem ucRole_name;
        /// <summary>
        /// Unlike the other items, AutoValidated is false and its RegexText needs 1 to 50
        /// characters rather than 0 to 50.
        /// </summary>
        private UCDataComboBox ucRole_szdq;
        private UCDataItem ucRole_description;
        /// <summary>
        /// Hidden and placed at the same spot as ucRole_name; it accepts digits only.
        /// </summary>
        private UCDataItem ucSort;

        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UCFindRole()
        {
            FindName = "Role";
            //
            // Windows 窗体设计支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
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


        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucRole_name = new AldaRia.Forms.UCDataItem();
            this.ucRole_szdq = new AldaRia.Forms.UCDataComboBox();
            this.ucRole_description = new AldaRia.Forms.UCDataItem();
            this.ucSort = new AldaRia.Forms.UCDataItem();
            this.SuspendLayout();
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(485, 22);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(404, 22);
            // 
            // ucRole_name
            // 
            this.ucRole_name.AutoValidated = true;
            this.ucRole_name.DataSource = null;
            this.ucRole_name.DefaultText = "";
            this.ucRole_name.Empty = true;
            this.ucRole_name.LabelText = "角色名称";
            this.ucRole_name.LabelWidth = 54;
            this.ucRole_name.Location = new System.Drawing.Point(20, 33);
            this.ucRole_name.Name = "ucRole_name";
            this.ucRole_name.Need = false;
            this.ucRole_name.ReadOnly = false;
            this.ucRole_name.RegexMessage = "角色名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucRole_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucRole_name.Size = new System.Drawing.Size(178, 21);
            this.ucRole_name.TabIndex = 1;
            this.ucRole_name.Value = "";
            // 
            // ucRole_szdq
            // 
            this.ucRole_szdq.AutoValidated = false;
            this.ucRole_szdq.DataName = "";
            this.ucRole_szdq.DataSource = null;
            this.ucRole_szdq.DefaultText = "";
            this.ucRole_szdq.DisplayMember = "";
            this.ucRole_szdq.Empty = true;
            this.ucRole_szdq.LabelText = "所在地区";
            this.ucRole_szdq.LabelWidth = 54;
            this.ucRole_szdq.Location = new System.Drawing.Point(210, 33);
            this.ucRole_szdq.Name = "ucRole_szdq";
            this.ucRole_szdq.Need = false;
            this.ucRole_szdq.ReadOnly = false;
            this.ucRole_szdq.RegexMessage = "所在地区输入无效，请重新输入！\r\n长度在50内！";
            this.ucRole_szdq.RegexText = "^[\\s\\S]{1,50}$";
            this.ucRole_szdq.SelectedIndex = -1;
            this.ucRole_szdq.SelectedValue = null;
            this.ucRole_szdq.Size = new System.Drawing.Size(188, 21);
            this.ucRole_szdq.TabIndex = 2;
            this.ucRole_szdq.Value = "";
            this.ucRole_szdq.ValueMember = "";
            // 
            // ucRole_description
            // 
            this.ucRole_description.AutoValidated = true;
            this.ucRole_description.DataSource = null;
            this.ucRole_description.DefaultText = "";
            this.ucRole_description.Empty = false;
            this.ucRole_description.LabelText = "角色描述";
            this.ucRole_description.LabelWidth = 54;
            this.ucRole_description.Location = new System.Drawing.Point(210, 33);
            this.ucRole_description.Name = "ucRole_description";
            this.ucRole_description.Need = false;
            this.ucRole_description.ReadOnly = false;
            this.ucRole_description.RegexMessage = "角色描述输入无效，请重新输入！\r\n长度在255内！";
            this.ucRole_description.RegexText = "^[\\s\\S]{0,255}$";
            this.ucRole_description.Size = new System.Drawing.Size(178, 21);
            this.ucRole_description.TabIndex = 3;
            this.ucRole_description.Value = "";
            this.ucRole_description.Visible = false;
            // 
            // ucSort
            // 
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = true;
            this.ucSort.LabelText = "排序值";
            this.ucSort.LabelWidth = 42;
            this.ucSort.Location = new System.Drawing.Point(20, 33);
            this.ucSort.Name = "ucSort";
            this.ucSort.Need = false;
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序值输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = "^\\d+$";
            this.ucSort.Size = new System.Drawing.Size(178, 21);
            this.ucSort.TabIndex = 4;
            this.ucSort.Value = "";
            this.ucSort.Visible = false;
            // 
            // UCFindRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucRole_name);
            this.Controls.Add(this.ucRole_szdq);
            this.Controls.Add(this.ucSort);
            this.Controls.Add(this.ucRole_description);
            this.Name = "UCFindRole";
            this.Size = new System.Drawing.Size(800, 90);
            this.Controls.SetChildIndex(this.ucRole_description, 0);
            this.Controls.SetChildIndex(this.ucSort, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.Controls.SetChildIndex(this.ucRole_szdq, 0);
            this.Controls.SetChildIndex(this.ucRole_name, 0);
            this.ResumeLayout(false);
        }
        #endregion


        /// <summary>
        /// Adds one condition per non-blank field on top of the base list; a field holding only
        /// spaces is skipped. The value is passed untrimmed.
        /// </summary>
        protected override List<FindEntity> GetData()
        {
            // Conditions from the base come first and the ones below are appended to that same
            // list.
            List<FindEntity> plstParam = base.GetData();
            if (this.ucRole_name.Text.Trim() != "")
            {
                plstParam.Add(new FindEntity("Role_name", this.ucRole_name.Text));
            }
            if (this.ucRole_szdq.Text.Trim() != "")
            {
                plstParam.Add(new FindEntity("Role_szdq", this.ucRole_szdq.Text));
            }
            // The description and sort fields are hidden, so these two conditions only apply if
            // their text is set in code.
            if (this.ucRole_description.Text.Trim() != "")
            {
                plstParam.Add(new FindEntity("Role_description", this.ucRole_description.Text));
            }
            if (this.ucSort.Text.Trim() != "")
            {
                // Sort is sent as its raw text, not parsed to a number.
                plstParam.Add(new FindEntity("Sort", this.ucSort.Text));
            }
            return plstParam;
        }

        /// <summary>
        /// 初始化控件上的下拉
        /// </summary>
        public override void InitData()
        {
            // Binds the region combo's choices by the category label; the designer code leaves its
            // DataSource null.
            UCGUIHelper.BindComboBox("所在地区", ucRole_szdq);
        }
    }
}
