/*
 * Search window for "LZ_Dictionary" records. A UCFindDictionary fills the find panel, its result
 * changes feed the base form's DoOnFoundChanged, and DictionaryViewCommand is installed as the
 * view command.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AldaRia;
using Base;

namespace JALNENIA.Forms
{
    public class FormFindDictionary : FormFindBase
    {
        private UCFindDictionary ucFindDictionary1;
        private System.ComponentModel.IContainer components = null;

        public FormFindDictionary()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates ucFindDictionary1; before that call
            // the field is null.
            this.UCFind = ucFindDictionary1;
            ucFindDictionary1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);

            this.ViewCommand = new DictionaryViewCommand();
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
            this.pnlFind.Size = new System.Drawing.Size(808, 75);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 79);
            // 
            // ucFindDictionary1
            // 
            this.ucFindDictionary1.CommandId = "";
            this.ucFindDictionary1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindDictionary1.FindFields = "*";
            this.ucFindDictionary1.FindName = "User";
            this.ucFindDictionary1.Location = new System.Drawing.Point(0, 0);
            this.ucFindDictionary1.Name = "ucFindDictionary1";
            this.ucFindDictionary1.Size = new System.Drawing.Size(808, 75);
            this.ucFindDictionary1.TabIndex = 0;
            // 
            // FormFindDictionary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Dictionary";
            this.FindVisible = true;
            this.Name = "FormFindDictionary";
            this.TabText = "数据字典查询";
            this.Text = "数据字典查询";
            this.Title = "数据字典查询";
            this.ToolTipText = "数据字典查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
