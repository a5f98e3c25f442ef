/*
 * The user search panel. It extends the base criteria with one FindEntity for each non-blank
 * field: user name, group, Chinese name, region and level.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.Core;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public partial class UCFindUser :UCFindBase
    {
        public UCFindUser()
        {
            // Set before InitializeComponent; FormFindUser's designer sets the same value again.
            this.FindName = "User";
            InitializeComponent();
        }

        protected override System.Collections.Generic.List<FindEntity> GetData()
        {
            System.Collections.Generic.List<FindEntity> row_list = base.GetData();

            // Whitespace-only input is skipped, and any other text is passed as typed, without
            // trimming.
            if (ucUser_name.Text.Trim() != "")
            {
                row_list.Add(new FindEntity("User_name", ucUser_name.Text));
            }
            if (ucGroup_id.Text.Trim() != "")
            {
                // The control labelled as group number is filed under the Group_Name key, not
                // under an id column.
                row_list.Add(new FindEntity("Group_Name", ucGroup_id.Text));
            }
            if (ucCn_name.Text.Trim() != "")
            {
                row_list.Add(new FindEntity("Cn_name", ucCn_name.Text));
            }
            if (ucSzdq.Text.Trim() != "")
            {
                row_list.Add(new FindEntity("Szdq", ucSzdq.Text));
            }
            if (ucUser_level.Text.Trim() != "")
            {
                // The control checks that the level is made of digits only, but here its text is
                // added as typed whenever it is not blank.
                row_list.Add(new FindEntity("User_level", ucUser_level.Text));
            }
            return row_list;
        }
        /// <summary>
        /// Nothing to prepare.
        /// </summary>
        public override void InitData()
        {
        }
    }
}
