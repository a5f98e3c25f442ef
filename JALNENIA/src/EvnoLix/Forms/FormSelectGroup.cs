/*
 * A group selection dialog built on FormSelectOne, with a UCFindGroup panel in its find area.
 * DoOnLinkClick is a static handler for a UCDataItemLink. It opens the dialog modally with the
 * link's current text. When the user confirms, it writes the chosen row's role_name into the
 * link's Text and the row's Id into its Tag.
 */
namespace EvnoLix.Forms
{
    using System;
    using System.Windows.Forms;
    using MelreNo.Forms.Common;
    using Base.Forms;
    using System.Collections.Generic;
    public partial class FormSelectGroup : FormSelectOne
    {
        #region Windows 窗体设计器生成的代码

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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindGroup1 = new EvnoLix.Forms.Controls.UCFindGroup();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Size = new System.Drawing.Size(739, 48);
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindGroup1);
            this.pnlFind.Size = new System.Drawing.Size(739, 60);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 60);
            this.lblResult.Size = new System.Drawing.Size(739, 24);
            // 
            // ucFindGroup1
            // 
            this.ucFindGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindGroup1.FindName = "[group]";
            this.ucFindGroup1.Location = new System.Drawing.Point(0, 0);
            this.ucFindGroup1.Name = "ucFindGroup1";
            this.ucFindGroup1.Size = new System.Drawing.Size(739, 60);
            this.ucFindGroup1.TabIndex = 0;
            // 
            // FormSelectGroup
            // 
            this.ClientSize = new System.Drawing.Size(739, 349);
            this.Name = "FormSelectGroup";
            this.Load += new System.EventHandler(this.FormSelectGroup_Load);
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        private EvnoLix.Forms.Controls.UCFindGroup ucFindGroup1;

        private string currentSelectedText;
    
    
        /// <summary>
        /// Runs the parameterless constructor first, so the designer controls exist, then keeps the
        /// caller's current text.
        /// </summary>
        public FormSelectGroup(string currentSel)
            : this()
        {
            currentSelectedText = currentSel;
        }
        /// <summary>
        /// Does nothing unless the sender is a UCDataItemLink.
        /// </summary>
        public static void DoOnLinkClick(object sender, EventArgs e)
        {
            UCDataItemLink cmd = sender as UCDataItemLink;
            if (cmd == null) return;
            FormSelectGroup form = new FormSelectGroup(cmd.Text);
            IAJUCEditBase ucEdit = null;
            if (cmd.ParentForm is IAJUCEditBase)
            {
                ucEdit = cmd.ParentForm as IAJUCEditBase;
            }

            // If the dialog is cancelled, the link keeps its text and tag.
            if (DialogResult.OK == form.ShowDialog())
            {
                KeyValuePair<string, string> kvp = form.GetSelectedText("role_name", "Id");
                // A null key leaves the link's Text and Tag unchanged; only a found row overwrites
                // both.
                if (kvp.Key != null)
                {
                    cmd.Text = kvp.Key;
                    cmd.Tag = kvp.Value;

                }
            }
        }

        private void FormSelectGroup_Load(object sender, EventArgs e)
        {

        }
    }
}
