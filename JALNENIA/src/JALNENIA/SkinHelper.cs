/*
 * Skin settings read from AppConfig; the static constructor runs AppConfig.LoadConfig once, before
 * either property is first used.
 */
using System;
using System.Windows.Forms;
using JALNENIA;
using WeifenLuo.WinFormsUI.Docking;
using ICSharpCode.Core;

namespace JALNENIA
{
    public class SkinHelper
    {
        static SkinHelper()
        {
            JALNENIA.SRV.AppConfig.LoadConfig();
        }

        public static bool AllowSkin
        {
            // Boolean.Parse throws unless the text is "True" or "False".
            get { return Boolean.Parse(JALNENIA.SRV.AppConfig._ShowSkin); }
           
        }
        public static string SkinFile
        {
            get { return JALNENIA.SRV.AppConfig._SkinFileName; }
        }
    }
}
