/*
 * Search form for roles, built on FormFindBase with a UCFindRole control as its search panel.
 * Results from the control's OnFoundChanged event go to the base handler. Double-clicking the
 * result grid runs a RoleViewCommand whose Owner is this form, so the command opens the role
 * selected here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AldaRia;
using JALNENIA.DMN;
using ICSharpCode.Core;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 查找角色信息表单
    /// </summary>
    public partial class FormFindRole : FormFindBase
    {
        /// <summary>
        /// 查找角色信息表单
        /// </summary>
        public FormFindRole()
        {
            InitializeComponent();
            // Assigned before the event hookups so that the base form works with this control.
            this.UCFind = ucFindRole1;

            ucFindRole1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);

            dgResult.DoubleClick += new EventHandler(dgResult_DoubleClick);
        }

        private void dgResult_DoubleClick(object sender, EventArgs e)
        {
            RoleViewCommand cmd = new RoleViewCommand();
            cmd.Owner = this;
            cmd.Run();
        }

        /// <summary>
        /// 额外的查询条件
        /// </summary>
        public override string AddWhere
        {
            set
            {
                base.AddWhere = value;
                // Clearing first makes the control's conditions mirror this form's AddWhereList
                // instead of adding to earlier ones.
                this.UCFind.AddWhere.Clear();
                this.UCFind.AddWhere.AddRange(this.AddWhereList);
            }
        }

        /// <summary>
        /// 选择的主键
        /// </summary>
        public override string SelectedPK
        {
            get
            {
                return base.SelectedPK;
            }
        }
    }
}
