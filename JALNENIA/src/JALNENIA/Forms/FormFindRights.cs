/*
 * Search form for permission records. UCFindRights becomes the base form's UCFind, and its
 * found-changed events go to the base handler. The result grid gets a context menu built from the
 * "/Workbench/MainPopMenu/Right" path. AddWhere is mirrored into the search control, and
 * SelectedPK reads the key from the Right_Id column.
 */
using System;
using ICSharpCode.Core;
using AldaRia.Forms;
namespace JALNENIA.Forms
{
    public class FormFindRights : FormFindBase
    {
        private UCFindRights ucFindRights1;
        private System.ComponentModel.IContainer components = null;

        public FormFindRights()
            : base()
        {
            //
            // WinForm 设计器支持所必需的
            //
            InitializeComponent();

            UCFind = ucFindRights1;

            ucFindRights1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);

            dgResult.DoubleClick += new EventHandler(dgResult_DoubleClick);

            dgResult.ContextMenuStrip = MenuService.CreateContextMenu(this, "/Workbench/MainPopMenu/Right");
        }

        void dgResult_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindRights1 = new UCFindRights();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindRights1);
            // 
            // ucFindRights1
            // 
            this.ucFindRights1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindRights1.FindName = "User";
            this.ucFindRights1.Location = new System.Drawing.Point(0, 0);
            this.ucFindRights1.Name = "ucFindUser1";
            this.ucFindRights1.Size = new System.Drawing.Size(808, 124);
            this.ucFindRights1.TabIndex = 0;
            // 
            // FormFindRights
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.Name = "FormFindRights";
            this.TabText = "权限查询";
            this.Text = "权限查询";
            this.Title = "权限查询";
            this.ToolTipText = "权限查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public override string AddWhere
        {
            set
            {
                base.AddWhere = value;
                // Clearing first makes each assignment replace the control's filters rather than
                // add to them.
                UCFind.AddWhere.Clear();
                UCFind.AddWhere.AddRange(AddWhereList);
            }
        }

        public override string SelectedPK
        {
            get
            {
                // Reading SelectedPK has a side effect: it blanks FK every time before returning
                // the selected row's Right_Id value.
                FK = "";
                return SelectedValue("Right_Id");
            }
        }
    }
}
