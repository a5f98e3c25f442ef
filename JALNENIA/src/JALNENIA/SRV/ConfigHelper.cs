/*
 * Reads lookup data for the application and keeps a per-process cache. There are two independent
 * caches: LoadDictionary reads V_Dictionary by Parent_Name into dictionary, and LoadDictionary2
 * reads the dictionary table by oftype into dictionarys. Each records its loaded types in its own
 * list. A type is served from the cache only after a query has returned at least one row for it,
 * and cached rows are never refreshed or removed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace JALNENIA.SRV
{
    public class ConfigHelper
    {
        private static DataTable dictionary = null;
        private static DataTable dictionarys = null;
 
        /// <summary>
        /// Types whose rows are already held in dictionary; membership here is what makes
        /// LoadDictionary skip the database.
        /// </summary>
        private static List<string> loadTypes = new List<string>();
        private static List<string> loadTypes2 = new List<string>();

        /// <summary>
        /// Runs a query on AutoFieldSize through CommonSrv.ExecuteQuery and returns the table it
        /// gives back.
        /// </summary>
        public static DataTable LoadFieldsShowWidth(string tableName)
        {
            DataTable result = null;
            string sql = string.Format("select * from AutoFieldSize", tableName);
            result = CommonSrv.ExecuteQuery(sql);
            return result;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted literal in both the SQL text
        /// and the DataTable.Select filter; for example, a'b becomes a''b. Null becomes an empty
        /// string.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        public static DataTable LoadDictionary(string oftype)
        {
            DataTable result = null;
            if (loadTypes.Contains(oftype))
            {
                // Clone copies only the schema, so the caller gets a new table with the matching
                // rows imported into it rather than the shared cache.
                result = dictionary.Clone();
                DataRow[] drs;
                drs = dictionary.Select(string.Format("Parent_Name = '{0}'", EscapeQuotes(oftype)), "sort");
                foreach (DataRow dr in drs)
                {
                    DataRow newdr = dr;
                    result.ImportRow(newdr);
                }
                return result;
            }
            string strsql = string.Format("select * from V_Dictionary where Parent_Name = '{0}' order by sort", EscapeQuotes(oftype));

            result = CommonSrv.ExecuteQuery(strsql);
            // A null or empty result is returned but not cached, so the same type is queried again
            // on the next call.
            if (result != null && result.Rows.Count > 0)
            {
                if (dictionary == null)
                {
                    // Copy keeps the cache separate from the table returned to the caller; rows
                    // for later types are appended one by one.
                    dictionary = result.Copy();
                }
                else
                {
                    foreach (DataRow item in result.Rows)
                    {
                        DataRow dr = item;
                        dictionary.ImportRow(dr);
                    }
                }
                if (!loadTypes.Contains(oftype))
                {
                    loadTypes.Add(oftype);
                }
            }
            return result;
        }

        public static DataTable LoadDictionary2(string oftype)
        {
            DataTable result = null;
            if (loadTypes2.Contains(oftype))
            {
                // Same caching scheme as LoadDictionary, keyed on oftype and backed by dictionarys
                // and loadTypes2.
                result = dictionarys.Clone();
                DataRow[] drs;
                drs = dictionarys.Select(string.Format("oftype = '{0}'", EscapeQuotes(oftype)), "sort");
                foreach (DataRow dr in drs)
                {
                    DataRow newdr = dr;
                    result.ImportRow(newdr);
                }
                return result;
            }
            string strsql = string.Format("select * from dictionary where oftype = '{0}' order by sort", EscapeQuotes(oftype));

            result = CommonSrv.ExecuteQuery(strsql);
            if (result != null && result.Rows.Count > 0)
            {
                if (dictionarys == null)
                {
                    dictionarys = result.Copy();
                }
                else
                {
                    foreach (DataRow item in result.Rows)
                    {
                        DataRow dr = item;
                        dictionarys.ImportRow(dr);
                    }
                }
                if (!loadTypes2.Contains(oftype))
                {
                    loadTypes2.Add(oftype);
                }
            }
            return result;
        }
    }
}
