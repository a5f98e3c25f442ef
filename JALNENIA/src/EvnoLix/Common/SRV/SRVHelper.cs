/*
 * Gives this assembly transactional SQL execution through the command object and configuration
 * held in private static fields of JALNENIA.SRV.CommonSrv. The static constructor reads both
 * fields once through reflection. TransactionCommit turns builder-based SQL and parameter lists
 * into arrays for one cmd.TransactionCommit call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using AldaRia.Dal;

namespace EvnoLix.Common.SRV
{
    internal class SRVHelper
    {
        private static AldaRia.Dal.ICommands cmd = null;
        private static AldaRia.Dal.ConfigSet config = null;

        static SRVHelper()
        {
            FieldInfo fi = null;
            Type t = typeof(JALNENIA.SRV.CommonSrv);
             
            // GetField returns null when CommonSrv itself declares no private static field of this
            // name, and GetValue would then throw inside the type initializer.
            fi = t.GetField("cmd", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
            cmd = fi.GetValue(null) as ICommands;

            fi = t.GetField("config", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
            config = fi.GetValue(null) as ConfigSet;
        }

        internal static int TransactionCommit(List<StringBuilder> cmdList, List<List<Pair>> pairList)
        {
            int r = 0;
            
            try
            {
                string[] sqls = new string[cmdList.Count];
                Pair[][] pairs = new Pair[cmdList.Count][];
                

                // Statement i is paired with parameter list i, so pairList needs at least as many
                // entries as cmdList. An empty cmdList sends two empty arrays.
                for (int i = 0; i < cmdList.Count; i++)
                {
                    pairs[i] = pairList[i].ToArray();
                    sqls[i] = cmdList[i].ToString();
                }

                r = cmd.TransactionCommit(config, sqls, pairs);
            }
            catch
            {
                r = -1;

                throw;
            }
            
            return r;
        }

    }
}
