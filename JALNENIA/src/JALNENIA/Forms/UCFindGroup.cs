/*
 * The group search panel. It starts from the base criteria and adds one FindEntity, keyed by
 * column name, for each search field that is not blank.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ICSharpCode.Core;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public partial class UCFindGroup :UCFindBase
    {
        public UCFindGroup()
        {
            // FindName is set before InitializeComponent, and the designer does not set it
            // afterwards.
            this.FindName = "[group]";
            InitializeComponent();
        }

        protected override System.Collections.Generic.List<FindEntity> GetData()
        {
            System.Collections.Generic.List<FindEntity> row_list = base.GetData();

            // Text that is blank or only whitespace is skipped; any other text is added untrimmed,
            // so "  a " is sent as "  a ". The designer hides ucParentgroup, ucBz and ucSort.
            if (ucGroup_name.Text.Trim() != "")
            {
                row_list.Add(new FindEntity("Group_name", ucGroup_name.Text));
            }
            if (ucParentgroup.Text.Trim() != "")
            {
                row_list.Add(new FindEntity("Parentgroup", ucParentgroup.Text));
            }
            if (ucBz.Text.Trim() != "")
            {
                row_list.Add(new FindEntity("Bz", ucBz.Text));
            }
            if (ucSort.Text.Trim() != "")
            {
                row_list.Add(new FindEntity("Sort", ucSort.Text));
            }
            return row_list;
        }
        /// <summary>
        /// Nothing to prepare; the override leaves the panel as it is.
        /// </summary>
        public override void InitData()
        {
        }
    }
}
