/*
 * Defines a 683 by 600 window whose only child is a bold red label placed by InitializeComponent.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AldaRia.Rights.Forms
{
    public class FormWorkflow : Form
    {
        
        private IContainer components = null;

        public FormWorkflow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases the designer container only when disposing is true, then lets the base form
        /// release its controls.
        /// </summary>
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
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(338, 241);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 600);
            this.Controls.Add(this.label1);
            this.Name = "FormWorkflow";
            this.Text = "FormWorkflow";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label1;
    }
}
