/*
 * Resource picker built on FormSelectMulti: an embedded UCFindResources searches "LZ_Resources",
 * and the form shows each result by Name and returns its Id. The constructor hides the control's
 * Excel button, routes its found-changed event to the base handler and hands it to the base as
 * UCFind. The overload also takes the comma-separated ids that start out selected.
 */
using JALNENIA;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 资源单选窗口
    /// </summary>
    public class FormMSelResources : FormSelectMulti
    {
        private UCFindResources ucFindResources1;
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// 资源单选窗口
        /// </summary>
        public FormMSelResources()
        {
            InitializeComponent();
            this.DisplayMember = "Name";
            this.ValueMember = "Id";
            ucFindResources1.BTNExcelVisible = false;
            ucFindResources1.OnFoundChanged +=new FoundChangedHandler(DoOnFoundChanged);
            UCFind = ucFindResources1;
        }

        /// <summary>
        /// 资源单选窗口
        /// </summary>
        /// <param name="currentSelected">当前选中的资源Id，用逗号分隔</param>
        public FormMSelResources(string currentSelected) : this()
        {
            this.currentSelectList = currentSelected;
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
            this.ucFindResources1 = new JALNENIA.Forms.UCFindResources();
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
            // FormMSelResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "LZ_Resources";
            this.Name = "FormMSelResources";
            this.Text = "资源单选";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
