/*
 * Single-select dialog over "LZ_Dictionary" that shows entries by Name, with the find panel's
 * Excel button hidden and result changes routed to DoOnFoundChanged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AldaRia;
using Base;

namespace JALNENIA.Forms
{
    public class FormSSelDictionary : FormSelectOne
    {
        private UCFindDictionary ucFindDictionary1;
        private System.ComponentModel.IContainer components = null;

        public FormSSelDictionary()
        {
            InitializeComponent();

            this.DisplayMember = "Name";
            // Code rather than Id is the value, so callers receive the dictionary code.
            this.ValueMember = "Code";

            this.ucFindDictionary1.BTNExcelVisible = false;

            ucFindDictionary1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            this.UCFind = ucFindDictionary1;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucFindDictionary1 = new UCFindDictionary();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindDictionary1);
            // 
            // ucFindDictionary1
            // 
            this.ucFindDictionary1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindDictionary1.FindName = "LZ_Dictionary";
            this.ucFindDictionary1.Location = new System.Drawing.Point(0, 0);
            this.ucFindDictionary1.Name = "ucFindUser1";
            this.ucFindDictionary1.Size = new System.Drawing.Size(808, 124);
            this.ucFindDictionary1.TabIndex = 0;
            // 
            // FormSSelDictionary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Dictionary";
            this.Name = "FormSSelDictionary";
            this.Text = "数据字典单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
