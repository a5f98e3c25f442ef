/*
 * Menu command that opens the FormConfingue window modally and waits until the user closes it.
 */
using Base;
using ICSharpCode.Core;
using WeifenLuo.WinFormsUI.Docking;
using JALNENIA.Forms;

namespace JALNENIA
{
    public class ConfigSetCommand : AbstractMenuCommand
    {
        public override void Run()
        {
           
            FormConfingue fc = new FormConfingue();
            fc.ShowDialog();
        }
       
    }
}
