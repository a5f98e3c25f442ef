using ICSharpCode.Core;
using Base;
using System.Windows.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using WeifenLuo.WinFormsUI.Docking;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class RightsWshCommand : RightsAllCommand
    {
        protected override DockContent Instance
        {
            get
            {
                // The base getter may hand back the existing shared form and clears its filter;
                // this one is set after it.
                m_instance = base.Instance as FormFindRights;
                m_instance.AddWhere = "and State = '0' ";

                return m_instance;
            }
        }

    }
}
