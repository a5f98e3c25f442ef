/*
 * Opens the shared rights search form with its list limited to rows whose State is '1'.
 */
using ICSharpCode.Core;
using Base;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;
namespace JALNENIA.Forms
{
    public class RightsYshCommand : RightsAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                // Sets the audited-state filter on the shared form.
                m_instance = base.Instance as FormFindRights;
                // This must come after base.Instance, whose getter resets AddWhere to empty on
                // every access.
                m_instance.AddWhere = "and State = '1' ";
                return m_instance;
            }
        }

    }
}
