/*
 * Hosts the user search form: it puts a UCFindUser panel into the base form's find area and
 * registers it as the form's search control. It also passes on the panel's found-changed event and
 * handles double-clicks on the result grid. Double-clicking a row runs UserViewCommand with this
 * form as its owner. Extra conditions assigned through AddWhere are copied into the search panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EvnoLix.Common;
using MelreNo.Forms.Common;
using EvnoLix.Common.SRV;
using ICSharpCode.Core;
using Base.Forms;


namespace EvnoLix.Forms
{
    public class FormFindUser : FormFindBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormFindUser()
            : base()
        {
          

            InitializeComponent();
            // Must come after InitializeComponent, which creates ucFindUser1; placed earlier,
            // UCFind would be set to null and the handler hookup below would throw.
            base.UCFind = ucFindUser1;
            ucFindUser1.OnFoundChanged += new MelreNo.Forms.Common.UCFindBase.FoundChanged(DoOnFoundChanged);
            this.dgResult.DoubleClick += new EventHandler(dgResult_DoubleClick);
           
           
        }

        private void dgResult_DoubleClick(object sender, EventArgs e)
        {
            UserViewCommand cmd = new UserViewCommand();
            cmd.Owner = this;
            cmd.Run();
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindUser1 = new EvnoLix.Forms.Controls.UCFindUser();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindUser1);
            // 
            // ucFindUser1
            // 
            this.ucFindUser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucFindUser1.FindName = "User";
            this.ucFindUser1.Location = new System.Drawing.Point(0, 0);
            this.ucFindUser1.Name = "ucFindUser1";
            this.ucFindUser1.Size = new System.Drawing.Size(808, 124);
            this.ucFindUser1.TabIndex = 0;
            // 
            // FormFindUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_aj_sckb_all";
            this.FindVisible = true;
            this.Name = "FormFindUser";
            this.TabText = "用户查询";
            this.Text = "用户查询";
            this.Title = "用户查询";
            this.ToolTipText = "用户查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows 窗体设计器生成的代码

        

        private System.ComponentModel.IContainer components;

        private EvnoLix.Forms.Controls.UCFindUser ucFindUser1;

        public override string AddWhere
        {
            set
            {
                base.AddWhere = value;
                // Clearing before AddRange replaces the panel's conditions on each assignment
                // rather than piling them up.
                base.UCFind.AddWhere.Clear();
                base.UCFind.AddWhere.AddRange(this.AddWhereList);
            }
        }
        public override string SelectedPK
        {
            get
            {
                // Reading SelectedPK also sets FK from the current row's Group_Id column, so a
                // caller gets the user id and its group from one read.
                FK = UCGUIHelper.GetColumnByName(dgResult, "Group_Id");
                return UCGUIHelper.GetColumnByName(dgResult, "User_Id");
            }
        }
    }
}
