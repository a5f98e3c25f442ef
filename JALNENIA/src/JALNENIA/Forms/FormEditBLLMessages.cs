/*
 * Docked form that shows one message read-only, hosting UCEditBLLMessages as its edit control. The
 * toolbar is forced so that save, edit and audit stay off while delete stays on. A requested
 * action change is always replaced with AfterCommit. The reply button opens a modal send dialog
 * addressed to the message's Ruid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;
using JALNENIA.DMN;
using JALNENIA.SRV;
using Base;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class FormEditBLLMessages : FormEditExBase
    {

        #region controls
        private UCEditBLLMessages uCEditBLLMessages1;
        private System.Windows.Forms.Button btnReplay;
        private System.ComponentModel.IContainer components = null;
        #endregion

        public FormEditBLLMessages()
        {
            InitializeComponent();

            // Registers the control in EditList and routes its ActionChanged into the form's
            // handler.
            this.EditList.Add(this.uCEditBLLMessages1);

            uCEditBLLMessages1.ActionChanged += new DataActionChangedHandler(this.FirstEdit_ActionChanged);
           
  
        }
        public FormEditBLLMessages(string id)
            : this()
        {
            this.FirstEdit.PK = id;
           
        }

        /// <summary> 
        /// Clean up any resources being used.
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

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uCEditBLLMessages1 = new JALNENIA.Forms.UCEditBLLMessages();
            this.btnReplay = new System.Windows.Forms.Button();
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
            // uCEditBLLMessages1
            // 
            this.uCEditBLLMessages1.Action = JALNENIA.LZDataAction.View;
            this.uCEditBLLMessages1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditBLLMessages1.FK = "";
            this.uCEditBLLMessages1.HasData = false;
            this.uCEditBLLMessages1.Location = new System.Drawing.Point(0, 48);
            this.uCEditBLLMessages1.Name = "uCEditBLLMessages1";
            this.uCEditBLLMessages1.PK = "";
            this.uCEditBLLMessages1.PKBindMode = false;
            this.uCEditBLLMessages1.SAction = "Add";
            this.uCEditBLLMessages1.Size = new System.Drawing.Size(671, 245);
            this.uCEditBLLMessages1.State = "0";
            this.uCEditBLLMessages1.TabIndex = 21;
            // 
            // btnReplay
            // 
            this.btnReplay.Location = new System.Drawing.Point(504, 299);
            this.btnReplay.Name = "btnReplay";
            this.btnReplay.Size = new System.Drawing.Size(75, 39);
            this.btnReplay.TabIndex = 25;
            this.btnReplay.Text = "回  复";
            this.btnReplay.UseVisualStyleBackColor = true;
            this.btnReplay.Click += new System.EventHandler(this.btnReplay_Click);
            // 
            // FormEditBLLMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.btnReplay);
            this.Controls.Add(this.uCEditBLLMessages1);
            this.Name = "FormEditBLLMessages";
            this.TabText = "阅读短消息";
            this.Text = "阅读短消息";
            this.Title = "阅读短消息";
            this.ToolTipText = "阅读短消息";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditBLLMessages1, 0);
            this.Controls.SetChildIndex(this.btnReplay, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #region set bar state through datastate
        
        protected override void ChangeToolbarStates(LZDataAction action)
        {
            // The base sets states first, and these lines then override it for every action, so
            // the form can never save, edit or audit.
            base.ChangeToolbarStates(action);
            this.btnSave.Enabled = false;
            this.btnDel.Enabled = true;
            this.btnAudit.Enabled = false;
            this.btnEdit.Enabled = false;
        }
        #endregion

        #region implement
        public override void InitData()
        {
            this.btnSave.Enabled = false;
        }

        protected override bool DoDelete()
        {
            // The form closes only when the base delete succeeds, yet true is returned in both
            // cases.
            if (base.DoDelete()) base.Close();
            return true;
        }
        protected override void DoChangeAction(LZDataAction action)
        {
            // Whatever action is requested, the form is always moved to AfterCommit.
            base.DoChangeAction(LZDataAction.AfterCommit);
        }
        #endregion

        private void btnReplay_Click(object sender, EventArgs e)
        {
            // The Ruid gets a trailing comma, so a Ruid of 42 becomes "42,", and that string goes
            // to the send dialog's constructor.
            string ruid =this.uCEditBLLMessages1.Ruid.ToString()+",";
            FormSendMessages frm = new FormSendMessages(ruid);
            frm.ShowDialog();
        }
    }
}
