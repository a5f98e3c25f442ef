/*
 * Hosts one UCEditDictionary docked at the top of the base edit form, adds it to EditList, and
 * routes its action and audit-state events to the base form's FirstEdit_ActionChanged and
 * DoAuditStateChanged handlers. The id constructor runs the parameterless one first, then sets
 * FirstEdit.PK. AllowChangeParent only forwards its value to the inner control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JALNENIA.SRV;
using ICSharpCode.Core.WinForms;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// Dictionary entry editor that places one UCEditDictionary inside the edit frame of the base
    /// form.
    /// </summary>
    public class FormEditDictionary : FormEditExBase
    {
        UCEditDictionary uCEditDictionary1;
        
        IContainer components = null;

        public FormEditDictionary()
        {
            InitializeComponent();
            // Registering the control in EditList and subscribing to ActionChanged happen only in
            // the parameterless constructor.
            EditList.Add(uCEditDictionary1);
            uCEditDictionary1.ActionChanged += new DataActionChangedHandler(FirstEdit_ActionChanged);
            uCEditDictionary1.AuditStateChanged += new AuditChangedHandler(DoAuditStateChanged);
        }

        /// <summary>
        /// Chaining to this() means the control is already built, registered and subscribed before
        /// FirstEdit.PK is assigned.
        /// </summary>
        public FormEditDictionary(String id)
            : this()
        {
            //加数据
            FirstEdit.PK = id;
        }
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
        private void InitializeComponent()
        {
            this.uCEditDictionary1 = new UCEditDictionary();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // uCEditDictionary1
            // 
            this.uCEditDictionary1.Action = LZDataAction.Add;
            this.uCEditDictionary1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uCEditDictionary1.FK = "";
            this.uCEditDictionary1.HasData = false;
            this.uCEditDictionary1.Location = new System.Drawing.Point(0, 48);
            this.uCEditDictionary1.Name = "uCEditDictionary1";
            this.uCEditDictionary1.PK = "";
            this.uCEditDictionary1.PKBindMode = false;
            this.uCEditDictionary1.SAction = "Add";
            this.uCEditDictionary1.Size = new System.Drawing.Size(671, 110);
            this.uCEditDictionary1.State = "0";
            this.uCEditDictionary1.TabIndex = 21;
            // 
            // FormEditDictionary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(671, 416);
            this.Controls.Add(this.uCEditDictionary1);
            this.Name = "FormEditDictionary";
            this.TabText = "数据字典";
            this.Text = "数据字典";
            this.Title = "数据字典";
            this.ToolTipText = "数据字典";
            this.Controls.SetChildIndex(this.pnlBottom, 0);
            this.Controls.SetChildIndex(this.uCEditDictionary1, 0);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Write-only property that passes through to the inner control.
        /// </summary>
        public Boolean AllowChangeParent
        {
            set { this.uCEditDictionary1.AllowChangeParent = value; }
        }
    }
}
