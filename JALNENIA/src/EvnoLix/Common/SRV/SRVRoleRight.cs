/*
 * Writes role-to-right links into the role_right table. SaveOrUpdate queues an insert only for
 * each pair that Exists reports missing, and commits those inserts in one transaction. Only when
 * that commit returns 0 does it run a stored procedure with the role key and a pipe-delimited list
 * of every submitted right id, existing ones included. Save inserts every entry with no existence
 * check.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JALNENIA.DMN;
using AldaRia.Dal;
using JALNENIA.SRV;

namespace EvnoLix.Common.SRV
{
    /// <summary>
    /// 角色权限
    /// </summary>
    public static class SRVRoleRight
    {

        public static int SaveOrUpdate(List<DMNBase> dmnList, string id)
        {
            // Each right id is appended as "id|" after this leading pipe. Because the loop runs
            // from the end, ids 3 then 7 in the list give "|7|3|".
            StringBuilder sb = new StringBuilder("|", 500);//没找到的记录，删掉，PK等到要选择已经授权时何以区分再加入

            List<StringBuilder> sqlList = new List<StringBuilder>();
            List<List<Pair>> paraList = new List<List<Pair>>();

            for (int i = dmnList.Count - 1; i > -1; i--)
            {
                DMNRole_Right dmn = dmnList[i] as DMNRole_Right;
                if (dmn == null)
                {
                    continue;
                }
                sb.Append(string.Format("{0}|", dmn.Right_id));
                if (!Exists(dmn.Role_id, dmn.Right_id))
                {
                    sqlList.Add(new StringBuilder("insert into role_right(role_id, right_id) values(@role_id,@right_id)"));

                    List<Pair> parameters = new List<Pair>();
                    parameters.Add(new Pair("@role_id", dmn.Role_id));
                    parameters.Add(new Pair("@right_id", dmn.Right_id));
                    paraList.Add(parameters);
                }

            }
            int returnValue = SRVHelper.TransactionCommit(sqlList, paraList);
            if (returnValue == 0)
            {
                // The procedure gets the id argument, not each entry's Role_id, so the two must
                // match. Because returnValue is 0 here, the method returns the procedure's result.
                returnValue += CommonSrv.ExecuteNonQuery("exec dbo.dt_delunsel_Role_Rights @fk, @undellist", new Pair("@fk", id), new Pair("@undellist", sb.ToString()));
            }
          
            
            return returnValue;

        }

        public static bool Exists(string roleId, int rightId)
        {
            // The role id is embedded as a quoted literal with single quotes doubled, so a'b
            // becomes 'a''b', and a null role id becomes an empty string.
            return CommonSrv.ExecuteScalarInt(string.Format("select count(1) from role_right where [role_id] = '{0}' and right_id = {1}", (roleId ?? "").Replace("'", "''"), rightId)) > 0;
        }

        #region 初始用的
        public static int Save(List<DMNBase> dmnList)
        {
            int returnValue = 0;
            List<StringBuilder> sqlList = new List<StringBuilder>();
            List<List<Pair>> paraList = new List<List<Pair>>();

            foreach (DMNBase dmnBase in dmnList)
            {
                if (dmnBase == null)
                {
                    continue;
                }
                // Only null entries are skipped. Any other entry that is not a DMNRole_Right
                // yields null here, so every entry must be a DMNRole_Right.
                DMNRole_Right dmn = dmnBase as DMNRole_Right;
                StringBuilder sb = new StringBuilder("insert into role_right(role_id, right_id) values(@role_id,@right_id)");

                List<Pair> parameters = new List<Pair>();
                parameters.Add(new Pair("@role_id", dmn.Role_id));
                parameters.Add(new Pair("@right_id", dmn.Right_id));

                sqlList.Add(sb);
                paraList.Add(parameters);

            }
            try
            {
                returnValue = SRVHelper.TransactionCommit(sqlList, paraList);

            }
            catch (Exception)
            {
                returnValue = -1;
                throw;
            }
            return returnValue;
        }
        #endregion


    }
}
