/*
 * Search form for groups. It plugs UCFindGroup into the base find panel as UCFind and forwards its
 * found-changed events to the base handler. Double-clicking a result row runs a GroupViewCommand.
 * Setting AddWhere also pushes the resulting filter list into the search control.
 */
using System;
using System.Windows.Forms;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class FormFindGroup : FormFindBase
    {
        private UCFindGroup ucFindGroup1;
        private System.ComponentModel.IContainer components = null;

        public FormFindGroup()
            : base()
        {
            //
            // WinForm 设计器支持所必需的
            //
            InitializeComponent();

            UCFind = ucFindGroup1;

            ucFindGroup1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);

            dgResult.DoubleClick += new EventHandler(dgResult_DoubleClick);

        }

        void dgResult_DoubleClick(object sender, EventArgs e)
        {
           // A new command is built for each double-click and run with this form as its Owner.
           GroupViewCommand cmd = new GroupViewCommand();

           cmd.Owner = this;

           cmd.Run();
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
            this.ucFindGroup1 = new UCFindGroup();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindGroup1);
            // 
            // ucFindGroup1
            // 
            this.ucFindGroup1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindGroup1.FindName = "group";
            this.ucFindGroup1.Location = new System.Drawing.Point(0, 0);
            this.ucFindGroup1.Name = "ucFindGroup1";
            this.ucFindGroup1.Size = new System.Drawing.Size(808, 124);
            this.ucFindGroup1.TabIndex = 0;
            // 
            // FormFindGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindGroup";
            this.TabText = "分组查询";
            this.Text = "分组查询";
            this.Title = "分组查询";
            this.ToolTipText = "分组查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public override string AddWhere
        {
            set
            {
                base.AddWhere = value;
                // Clearing first makes each assignment replace the control's filters instead of
                // appending to them. The copy runs after the base setter, so it takes AddWhereList
                // as that setter leaves it.
                UCFind.AddWhere.Clear();
                UCFind.AddWhere.AddRange(AddWhereList);
            }
        }
    }
}
