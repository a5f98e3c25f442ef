/*
 * Builds the search conditions for roles from the search panel's input fields, and fills the
 * region drop-down. GetData starts from the base class's list of conditions and adds one
 * FindEntity for each field the user filled in; InitData binds the region choices to the combo
 * box.
 */
using System;
using MelreNo.Forms.Common;

namespace EvnoLix.Forms.Controls
{
    using System.Collections.Generic;
    using EvnoLix.Common;
    using EvnoLix.Common.SRV;

    public partial class UCFindRole : Base.Forms.UCAjFindBase
    {

        protected override List<FindEntity> GetData()
        {
            List<FindEntity> wheres = base.GetData();

            // A field counts as filled only when it is non-blank after trimming, but the untrimmed
            // text is what goes into the condition.
            if (this.ucRole_name.Text.Trim() != "")
            {
                wheres.Add(new FindEntity("Role_name", this.ucRole_name.Text));
            }
            if (this.ucRole_szdq.Text.Trim() != "")
            {
                wheres.Add(new FindEntity("Role_szdq", this.ucRole_szdq.Text));
            }
            if (this.ucRole_description.Text.Trim() != "")
            {
                wheres.Add(new FindEntity("Role_description", this.ucRole_description.Text));
            }
            if (this.ucSort.Text.Trim() != "")
            {
                wheres.Add(new FindEntity("Sort", this.ucSort.Text));
            }
            return wheres;
        }

        public override void InitData()
        {

            UCGUIHelper.BindComboBox("所在地区", ucRole_szdq);
        }
    }
}
