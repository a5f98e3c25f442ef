/*
 * A user search form whose search control is ucFindUser1; the control's found events go to the
 * base handler DoOnFoundChanged. Double-clicking a result row runs UserViewCommand with this form
 * as owner. SelectedPK reads the current grid row and, as it does so, also sets FK.
 */
using JALNENIA.SRV;
using JALNENIA.DMN;
using System.Windows.Forms;
using AldaRia.Forms;
using System;
using System.Collections.Generic;
using ICSharpCode.Core;
namespace JALNENIA.Forms
{
    public partial class FormFindUser : FormFindBase
    {
        public FormFindUser()
        {
            InitializeComponent();
            UCFind = this.ucFindUser1;
            ucFindUser1.OnFoundChanged += this.DoOnFoundChanged;
            dgResult.DoubleClick += new EventHandler(dgResult_DoubleClick);
        }
        private void dgResult_DoubleClick(object sender, EventArgs e)
        {
            UserViewCommand cmd = new UserViewCommand();
            cmd.Owner = this;
            cmd.Run();
        }

        public override string AddWhere
        {
            set
            {
                // After the base stores the value, the search control's AddWhere is rebuilt from
                // AddWhereList, so the filters it uses match the form's.
                base.AddWhere = value;
                this.UCFind.AddWhere.Clear();
                UCFind.AddWhere.AddRange(this.AddWhereList);
            }
        }

        public override string SelectedPK
        {
            get
            {
                // Reading SelectedPK changes state: FK is set to the row's Group_Id before User_Id
                // is returned.
                FK = UCGUIHelper.GetColumnByName(dgResult, "Group_Id");
                return UCGUIHelper.GetColumnByName(dgResult, "User_Id");
            }
        }
    }
}
