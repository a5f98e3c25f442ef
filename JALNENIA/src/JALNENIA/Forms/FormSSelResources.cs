/*
 * Single-select dialog over "LZ_Resources". A UCFindResources panel supplies rows shown by Name,
 * with its Excel button hidden and its result changes routed to DoOnFoundChanged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AldaRia;
using Base;

namespace JALNENIA.Forms
{
    public class FormSSelResources : FormSelectOne
    {
        private UCFindResources ucFindResources1;
        private System.ComponentModel.IContainer components = null;

        public FormSSelResources()
        {
            InitializeComponent();

            this.DisplayMember = "Name";
            // Id is the returned value, unlike the dictionary selector, which returns Code.
            this.ValueMember = "Id";

            this.ucFindResources1.BTNExcelVisible = false;

            ucFindResources1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            this.UCFind = ucFindResources1;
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
            this.ucFindResources1 = new UCFindResources();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindResources1);
            // 
            // ucFindResources1
            // 
            this.ucFindResources1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindResources1.FindName = "LZ_Resources";
            this.ucFindResources1.Location = new System.Drawing.Point(0, 0);
            this.ucFindResources1.Name = "ucFindUser1";
            this.ucFindResources1.Size = new System.Drawing.Size(808, 124);
            this.ucFindResources1.TabIndex = 0;
            // 
            // FormSSelResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Resources";
            this.Name = "FormSSelResources";
            this.Text = "资源单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
