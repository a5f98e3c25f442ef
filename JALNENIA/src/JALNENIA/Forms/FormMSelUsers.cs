/*
 * Multi-select dialog over "LZ_Users". A UCFindUsers panel supplies the rows, each shown by CName
 * and identified by Id, with the panel's Excel button hidden.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AldaRia;
using Base;

namespace JALNENIA.Forms
{
    public class FormMSelUsers : FormSelectMulti
    {
        private UCFindUsers ucFindUsers1;
        private System.ComponentModel.IContainer components = null;

        public FormMSelUsers()
        {
            InitializeComponent();

            this.DisplayMember = "CName";
            this.ValueMember = "Id";

            this.ucFindUsers1.BTNExcelVisible = false;

            ucFindUsers1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            this.UCFind = ucFindUsers1;
        }
        /// <summary>
        /// Takes the caller's current selection text and stores it in currentSelectList for the
        /// base form; UCEditGroups passes its group-user field here.
        /// </summary>
        public FormMSelUsers(string currentSelected)
            : this()
        {
            this.currentSelectList = currentSelected;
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
            this.ucFindUsers1 = new UCFindUsers();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindUsers1);
            // 
            // ucFindUsers1
            // 
            this.ucFindUsers1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindUsers1.FindName = "LZ_Users";
            this.ucFindUsers1.Location = new System.Drawing.Point(0, 0);
            this.ucFindUsers1.Name = "ucFindUser1";
            this.ucFindUsers1.Size = new System.Drawing.Size(808, 124);
            this.ucFindUsers1.TabIndex = 0;
            // 
            // FormMSelUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Users";
            this.Name = "FormMSelUsers";
            this.Text = "用户单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
