/*
 * A query control over the source named "v_zb_BLL_Qry". GetData adds optional sender, content and
 * type conditions to the base list, always restricts the receiver to the current user, and filters
 * status by the read/unread radio choice. DoSearch records the read choice in isReadOK before the
 * base search runs. The receiver input is hidden and never read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    public class UCFindBLLMessages : UCFindBase
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private AldaRia.Forms.UCDataItem ucSender;
        private AldaRia.Forms.UCDataItem ucReceiver;
        private AldaRia.Forms.UCDataItem ucType;
        private Panel panel1;
        private RadioButton rd2;
        private RadioButton rd1;
        private AldaRia.Forms.UCDataItem ucContent;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by DoSearch: true when the "已阅" option was checked at the time of the last search.
        /// </summary>
        public bool isReadOK;

        public UCFindBLLMessages()
        {
            // FindName is assigned before InitializeComponent, so the query source is fixed when
            // the control is constructed.
            this.FindName = "v_zb_BLL_Qry";
            InitializeComponent();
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucSender = new AldaRia.Forms.UCDataItem();
            this.ucReceiver = new AldaRia.Forms.UCDataItem();
            this.ucType = new AldaRia.Forms.UCDataItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rd2 = new System.Windows.Forms.RadioButton();
            this.rd1 = new System.Windows.Forms.RadioButton();
            this.ucContent = new AldaRia.Forms.UCDataItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(724, 19);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(636, 19);
            // 
            // ucSender
            // 
            this.ucSender.AutoValidated = true;
            this.ucSender.DataSource = null;
            this.ucSender.DefaultText = "";
            this.ucSender.Empty = true;
            this.ucSender.IsValid = false;
            this.ucSender.LabelText = "发送人";
            this.ucSender.LabelWidth = 42;
            this.ucSender.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucSender.Location = new System.Drawing.Point(21, 19);
            this.ucSender.Name = "ucSender";
            this.ucSender.Need = false;
            this.ucSender.ReadOnly = false;
            this.ucSender.RegexMessage = "发送人输入无效，请重新输入！\r\n长度在100内！";
            this.ucSender.RegexText = "^[\\s\\S]{0,100}$";
            this.ucSender.Size = new System.Drawing.Size(178, 21);
            this.ucSender.TabIndex = 1;
            this.ucSender.Value = "";
            // 
            // ucReceiver
            // 
            this.ucReceiver.AutoValidated = true;
            this.ucReceiver.DataSource = null;
            this.ucReceiver.DefaultText = "";
            this.ucReceiver.Empty = true;
            this.ucReceiver.IsValid = false;
            this.ucReceiver.LabelText = "接收人";
            this.ucReceiver.LabelWidth = 42;
            this.ucReceiver.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucReceiver.Location = new System.Drawing.Point(421, 71);
            this.ucReceiver.Name = "ucReceiver";
            this.ucReceiver.Need = false;
            this.ucReceiver.ReadOnly = false;
            this.ucReceiver.RegexMessage = "接收人输入无效，请重新输入！\r\n长度在100内！";
            this.ucReceiver.RegexText = "^[\\s\\S]{0,100}$";
            this.ucReceiver.Size = new System.Drawing.Size(178, 21);
            this.ucReceiver.TabIndex = 2;
            this.ucReceiver.Value = "";
            this.ucReceiver.Visible = false;
            // 
            // ucType
            // 
            this.ucType.AutoValidated = true;
            this.ucType.DataSource = null;
            this.ucType.DefaultText = "";
            this.ucType.Empty = true;
            this.ucType.IsValid = false;
            this.ucType.LabelText = "类型";
            this.ucType.LabelWidth = 30;
            this.ucType.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucType.Location = new System.Drawing.Point(217, 19);
            this.ucType.Name = "ucType";
            this.ucType.Need = false;
            this.ucType.ReadOnly = false;
            this.ucType.RegexMessage = "类型输入无效，请重新输入！\r\n长度在50内！";
            this.ucType.RegexText = "^[\\s\\S]{0,50}$";
            this.ucType.Size = new System.Drawing.Size(178, 21);
            this.ucType.TabIndex = 4;
            this.ucType.Value = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rd2);
            this.panel1.Controls.Add(this.rd1);
            this.panel1.Location = new System.Drawing.Point(21, 46);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 21);
            this.panel1.TabIndex = 333;
            // 
            // rd2
            // 
            this.rd2.AutoSize = true;
            this.rd2.Location = new System.Drawing.Point(111, 3);
            this.rd2.Name = "rd2";
            this.rd2.Size = new System.Drawing.Size(47, 16);
            this.rd2.TabIndex = 329;
            this.rd2.Text = "已阅";
            this.rd2.UseVisualStyleBackColor = true;
            // 
            // rd1
            // 
            this.rd1.AutoSize = true;
            this.rd1.Checked = true;
            this.rd1.Location = new System.Drawing.Point(27, 3);
            this.rd1.Name = "rd1";
            this.rd1.Size = new System.Drawing.Size(47, 16);
            this.rd1.TabIndex = 328;
            this.rd1.TabStop = true;
            this.rd1.Text = "未阅";
            this.rd1.UseVisualStyleBackColor = true;
            // 
            // ucContent
            // 
            this.ucContent.AutoValidated = true;
            this.ucContent.DataSource = null;
            this.ucContent.DefaultText = "";
            this.ucContent.Empty = true;
            this.ucContent.IsValid = false;
            this.ucContent.LabelText = "内容";
            this.ucContent.LabelWidth = 30;
            this.ucContent.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucContent.Location = new System.Drawing.Point(421, 19);
            this.ucContent.Name = "ucContent";
            this.ucContent.Need = false;
            this.ucContent.ReadOnly = false;
            this.ucContent.RegexMessage = "类型输入无效，请重新输入！\r\n长度在50内！";
            this.ucContent.RegexText = "^[\\s\\S]{0,50}$";
            this.ucContent.Size = new System.Drawing.Size(178, 21);
            this.ucContent.TabIndex = 334;
            this.ucContent.Value = "";
            // 
            // UCFindBLLMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucContent);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucSender);
            this.Controls.Add(this.ucType);
            this.Controls.Add(this.ucReceiver);
            this.Name = "UCFindBLLMessages";
            this.Size = new System.Drawing.Size(799, 95);
            this.Controls.SetChildIndex(this.ucReceiver, 0);
            this.Controls.SetChildIndex(this.ucType, 0);
            this.Controls.SetChildIndex(this.ucSender, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.ucContent, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected override List<FindEntity> GetData()
        {
            List<FindEntity> list = base.GetData();

            // Inputs that are blank or whitespace-only add no condition; non-blank values are
            // passed untrimmed.
            if (ucSender.Text.Trim() != "")
            {
                list.Add(new FindEntity("Sender", ucSender.Text));
            }

            // The receiver condition is always added from RightManager's current user id, so
            // results are limited to that user's messages whatever the hidden receiver input
            // holds.
            list.Add(new FindEntity("Receiver", RightManager.RightInfo.UserId.ToString()));

            if (ucContent.Text.Trim() != "")
            {
                list.Add(new FindEntity("Content", ucContent.Text));
            }
            if (ucType.Text.Trim() != "")
            {
                list.Add(new FindEntity("Type", ucType.Text));
            }
           
            // rd1 and rd2 share panel1, so they are mutually exclusive, and rd1 starts checked.
            // The unread option adds Status = 0 and the read option adds Status = 1.
            if (rd1.Checked)
            {
                list.Add(new FindEntity("Status", "0", FindEntityAction.Equal));
            }
            if (rd2.Checked)
            {
                list.Add(new FindEntity("Status", "1", FindEntityAction.Equal));
            }

            return list;
        }

        //用于初始化查询列表数据
        public override void InitData()
        {
        }

        public override void DoSearch()
        {
            // The choice is captured before base.DoSearch, so isReadOK matches the status filter
            // used by this search.
            isReadOK = rd2.Checked;
            base.DoSearch();
        }
    }
}
