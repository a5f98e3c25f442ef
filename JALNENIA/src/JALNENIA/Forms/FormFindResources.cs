/*
 * Docked search form that places UCFindResources inside the find panel. The control's
 * found-changed event is forwarded to DoOnFoundChanged. Opening a result goes through a
 * ResourcesViewCommand. The control searches "User" while the form's own FindName is
 * "v_aj_sckb_all".
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;
using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    public class FormFindResources : FormFindBase
    {

        UCFindResources ucFindResources1;
        private System.ComponentModel.IContainer components;

        public FormFindResources()
        {
            //
            // Required for Windows Form Designer support
            //
            components = null;
            InitializeComponent();

            // This must follow InitializeComponent, because that is where ucFindResources1 is
            // created.
            this.UCFind = this.ucFindResources1;

            ucFindResources1.OnFoundChanged += new FoundChangedHandler(this.DoOnFoundChanged);

            // Each form gets its own view command, set in the constructor.
            this.ViewCommand = new ResourcesViewCommand();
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

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindResources1 = new JALNENIA.Forms.UCFindResources();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindResources1);
            this.pnlFind.Size = new System.Drawing.Size(808, 73);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 77);
            this.ucFindResources1.CommandId = "";
            this.ucFindResources1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindResources1.FindFields = "*";
            this.ucFindResources1.FindName = "User";
            this.ucFindResources1.Location = new System.Drawing.Point(0, 0);
            this.ucFindResources1.Name = "ucFindResources1";
            this.ucFindResources1.Size = new System.Drawing.Size(808, 73);
            this.ucFindResources1.TabIndex = 0;
        
            // 
            // FormFindResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";

            this.FindVisible = true;

            this.Name = "FormFindResources";
            this.TabText = "模块管理";
            this.Text = "模块管理";
            this.Title = "模块管理";
            this.ToolTipText = "模块管理";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
