/*
 * Editor panel for named records: a group box filling the control holds name, comment, and creator
 * and editor account and date fields, each checked by its own regex. The fields are protected
 * internal so subclasses and same-assembly code can bind or relabel them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using AldaRia.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 带记录名（角色表，探头表）的编辑窗体
    /// </summary>
    public class UCEditNamed : JALNENIA.Forms.UCEditBase
    {
        #region 构造

        public UCEditNamed()
        {
            InitializeComponent();
        }

        #endregion

        #region 窗体控件
        #region auto

        protected internal AldaRia.Forms.UCDataItem ucCreateId;
        protected internal AldaRia.Forms.UCDataDateTime ucCreateDate;
        protected internal GroupBox gbClient;
        protected internal AldaRia.Forms.UCDataItem ucEditId;
        protected internal AldaRia.Forms.UCDataDateTime ucEditDate;
        /// <summary>
        /// Required field; its regex accepts 1 to 50 characters of any kind, so an empty name fails
        /// validation.
        /// </summary>
        protected internal AldaRia.Forms.UCDataItem ucName;
        /// <summary>
        /// Optional field; the regex allows 0 to 200 characters.
        /// </summary>
        protected internal AldaRia.Forms.UCDataItem ucComment;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #endregion

        #region 事件处理

        #region (auto) 对象资源释放、及控件初始化事件 - 系统自动生成，不需要修改

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only when disposing, then lets the base class dispose
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEditNamed));
            this.ucCreateId = new AldaRia.Forms.UCDataItem();
            this.ucCreateDate = new AldaRia.Forms.UCDataDateTime();
            this.gbClient = new System.Windows.Forms.GroupBox();
            this.ucName = new AldaRia.Forms.UCDataItem();
            this.ucComment = new AldaRia.Forms.UCDataItem();
            this.ucEditId = new AldaRia.Forms.UCDataItem();
            this.ucEditDate = new AldaRia.Forms.UCDataDateTime();
            this.gbClient.SuspendLayout();
            this.SuspendLayout();

            // ucCreateId
            // 
            this.ucCreateId.AutoValidated = true;
            this.ucCreateId.DataSource = null;
            this.ucCreateId.DefaultText = "";
            this.ucCreateId.Empty = false;
            this.ucCreateId.LabelText = "创建帐号";
            this.ucCreateId.LabelWidth = 54;
            this.ucCreateId.Location = new System.Drawing.Point(22, 69);
            this.ucCreateId.Name = "ucCreateId";
            this.ucCreateId.Need = false;
            this.ucCreateId.ReadOnly = false;
            this.ucCreateId.RegexMessage = "创建帐号输入无效，请重新输入！\r\n长度在50内！";
            this.ucCreateId.RegexText = "^[\\s\\S]{0,50}$";
            this.ucCreateId.Size = new System.Drawing.Size(178, 21);
            this.ucCreateId.TabIndex = 3;
            this.ucCreateId.Value = "";

            // ucCreateDate
            // 
            this.ucCreateDate.AutoValidated = true;
            this.ucCreateDate.DataSource = null;
            this.ucCreateDate.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.NullString;
            this.ucCreateDate.DefaultText = "";
            this.ucCreateDate.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucCreateDate.Empty = true;
            this.ucCreateDate.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucCreateDate.LabelText = "创建日期";
            this.ucCreateDate.LabelWidth = 54;
            this.ucCreateDate.Location = new System.Drawing.Point(216, 67);
            this.ucCreateDate.Name = "ucCreateDate";
            this.ucCreateDate.Need = false;
            this.ucCreateDate.ReadOnly = false;
            this.ucCreateDate.RegexMessage = "创建日期输入无效，请重新输入！";
            this.ucCreateDate.RegexText = resources.GetString("ucCreateDate.RegexText");
            this.ucCreateDate.Size = new System.Drawing.Size(178, 21);
            this.ucCreateDate.TabIndex = 4;
            this.ucCreateDate.Value = "";
            // gbClient
            // 
            this.gbClient.Controls.Add(this.ucName);
            this.gbClient.Controls.Add(this.ucComment);
            this.gbClient.Controls.Add(this.ucCreateId);
            this.gbClient.Controls.Add(this.ucCreateDate);
            this.gbClient.Controls.Add(this.ucEditId);
            this.gbClient.Controls.Add(this.ucEditDate);
            this.gbClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbClient.Location = new System.Drawing.Point(0, 0);
            this.gbClient.Name = "gbClient";
            this.gbClient.Size = new System.Drawing.Size(595, 126);
            this.gbClient.TabIndex = 10;
            this.gbClient.TabStop = false;
            this.gbClient.Text = "角色";

            // ucName
            // 
            this.ucName.AutoValidated = true;
            this.ucName.DataSource = null;
            this.ucName.DefaultText = "";
            this.ucName.Empty = false;
            this.ucName.LabelText = "名称";
            this.ucName.LabelWidth = 30;
            this.ucName.Location = new System.Drawing.Point(22, 40);
            this.ucName.Name = "ucName";
            this.ucName.Need = true;
            this.ucName.ReadOnly = false;
            this.ucName.RegexMessage = "名称输入无效，请重新输入！\r\n长度在50内！";
            this.ucName.RegexText = "^[\\s\\S]{1,50}$";
            this.ucName.Size = new System.Drawing.Size(188, 21);
            this.ucName.TabIndex = 7;
            this.ucName.Value = "";

            // ucComment
            // 
            this.ucComment.AutoValidated = true;
            this.ucComment.DataSource = null;
            this.ucComment.DefaultText = "";
            this.ucComment.Empty = false;
            this.ucComment.LabelText = "说明";
            this.ucComment.LabelWidth = 30;
            this.ucComment.Location = new System.Drawing.Point(216, 40);
            this.ucComment.Name = "ucComment";
            this.ucComment.Need = false;
            this.ucComment.ReadOnly = false;
            this.ucComment.RegexMessage = "说明输入无效，请重新输入！\r\n长度在200内！";
            this.ucComment.RegexText = "^[\\s\\S]{0,200}$";
            this.ucComment.Size = new System.Drawing.Size(375, 21);
            this.ucComment.TabIndex = 8;
            this.ucComment.Value = "";

            // ucEditId
            // 
            this.ucEditId.AutoValidated = true;
            this.ucEditId.DataSource = null;
            this.ucEditId.DefaultText = "";
            this.ucEditId.Empty = false;
            this.ucEditId.LabelText = "操作帐号";
            this.ucEditId.LabelWidth = 54;
            this.ucEditId.Location = new System.Drawing.Point(22, 96);
            this.ucEditId.Name = "ucEditId";
            this.ucEditId.Need = false;
            this.ucEditId.ReadOnly = false;
            this.ucEditId.RegexMessage = "操作帐号输入无效，请重新输入！\r\n长度在50内！";
            this.ucEditId.RegexText = "^[\\s\\S]{0,50}$";
            this.ucEditId.Size = new System.Drawing.Size(178, 21);
            this.ucEditId.TabIndex = 5;
            this.ucEditId.Value = "";

            // ucEditDate
            // 
            this.ucEditDate.AutoValidated = true;
            this.ucEditDate.DataSource = null;
            this.ucEditDate.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.NullString;
            this.ucEditDate.DefaultText = "";
            this.ucEditDate.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucEditDate.Empty = true;
            this.ucEditDate.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucEditDate.LabelText = "修改日期";
            this.ucEditDate.LabelWidth = 54;
            this.ucEditDate.Location = new System.Drawing.Point(216, 96);
            this.ucEditDate.Name = "ucEditDate";
            this.ucEditDate.Need = false;
            this.ucEditDate.ReadOnly = false;
            this.ucEditDate.RegexMessage = "修改日期输入无效，请重新输入！";
            this.ucEditDate.RegexText = resources.GetString("ucEditDate.RegexText");
            this.ucEditDate.Size = new System.Drawing.Size(178, 21);
            this.ucEditDate.TabIndex = 6;
            this.ucEditDate.Value = "";
            // 
            // UCEditNamed
            // 
            this.Controls.Add(this.gbClient);
            this.Name = "UCEditNamed";
            this.Size = new System.Drawing.Size(595, 126);
            this.gbClient.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        #endregion
    }
}
