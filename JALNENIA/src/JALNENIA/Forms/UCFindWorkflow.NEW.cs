/*
 * Runs workflow list searches for the current user. DoSearch picks a service query by FindName and
 * stores the table in found. Search then turns the numeric status columns into text columns and
 * raises the found-changed event. A timer set to 30 seconds repeats the to-be-handled query while
 * the parent form's caption is the inbox title. Errors from DoSearch are shown to the user, while
 * Search rethrows them to its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Base;
using Base.Forms;
using JALNENIA.SRV;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 工作流查询对象
    /// </summary>
    public partial class UCFindWorkflow : UCFindBase
    {
        public UCFindWorkflow()
        {
            InitializeComponent();
        }




        /// <summary>
        /// Returns the base class result unchanged.
        /// </summary>
        protected override List<FindEntity> GetData()
        {
            List<FindEntity> fe = base.GetData();
            return fe;
        }

        /// <summary>
        /// 开始查询
        /// </summary>
        public override void DoSearch()
        {
            try
            {
                // The parent form must implement IFormFind, since it supplies the user id; without
                // it no query runs and found keeps its old value.
                IFormFind IFormFind = this.ParentForm as IFormFind;
                if (IFormFind == null) return;
                // Any FindName not listed, including an empty one, falls through to the same
                // handled-messages query as "handled".
                switch (FindName)
                {
                    case "draft":
                        found = SRVWorkflow.FindMessagesUnsent(IFormFind.RightInfo.UserId, ucKey.Text.Trim());
                        break;
                    case "receive_to_be_handle":
                        found = SRVWorkflow.ListNodeToBeHandle(IFormFind.RightInfo.UserId, "",ucKey.Text.Trim());
                        break;
                    case "send_not_finish":
                        found = SRVWorkflow.FindMessagesBySender(IFormFind.RightInfo.UserId,1,ucKey.Text.Trim());
                        break;
                    case "handled":
                        found = SRVWorkflow.FindMessagesHandled(IFormFind.RightInfo.UserId, ucKey.Text.Trim());
                        break;
                    default:
                        found = SRVWorkflow.FindMessagesHandled(IFormFind.RightInfo.UserId, ucKey.Text.Trim());
                        break;
                }
                 
                // Called after every branch, so the status conversion and the event always follow
                // a query, even one that returned null.
                Search();
       
            }
            catch (Exception e)
            {
                UCGUIHelper.MessageToUserError(e.Message);
            }
            finally
            {

            }
        }

        private void Search()
        {
            try
            {
                // A null result ends here, so no event is raised and listeners keep the previous
                // table.
                if (found == null) return;
                List<string> columnName = new List<string>();
                // Names are upper-cased so the Contains checks below match in any letter case; the
                // later column lookups by name rely on DataTable resolving names
                // case-insensitively.
                foreach (DataColumn dc in found.Columns)
                {
                    columnName.Add(dc.ColumnName.ToUpper());
                }
                // With no rows, messagestatus is only swapped for an empty messagestatus1 column,
                // so an empty result has the same column names as a filled one.
                if (found == null || found.Rows.Count == 0)
                {
                    
                        if(columnName.Contains("messagestatus".ToUpper()))
                        {
                            found.Columns.Remove("messagestatus");
                            found.Columns.Add("messagestatus1");
                        }
                }
                else
                {

                    //添加状态字段
                    if (columnName.Contains("Status".ToUpper()))
                    {
                        // Filled from Status in the loop below; a Status other than 1 or 2 leaves
                        // finishStatus DBNull.
                        found.Columns.Add("finishStatus", typeof(String));
                    }


                    if (columnName.Contains("messagestatus".ToUpper()))
                    {
                        found.Columns.Add("messagestatus1", typeof(String));
                    }

                    //将数值的状态转为汉字
                    for (int i = 0; i < found.Rows.Count; i++)
                    {
                        if (columnName.Contains("Status".ToUpper()))
                        {
                            if (found.Rows[i]["Status"].ToString() == "1")
                            {
                                found.Rows[i]["finishStatus"] = "未阅读";
                            }
                            else if (found.Rows[i]["Status"].ToString() == "2")
                            {
                                found.Rows[i]["finishStatus"] = "处理中";
                            }

                        }

                        if (columnName.Contains("messagestatus".ToUpper()))
                        {
                            // Message status 0 and 1 both map to the in-progress text and 2 to the
                            // completed text; any other value leaves messagestatus1 empty.
                            if (found.Rows[i]["messagestatus"].ToString() == "1" || found.Rows[i]["messagestatus"].ToString() == "0")
                            {
                                found.Rows[i]["messagestatus1"] = "处理中";
                            }
                            else if (found.Rows[i]["messagestatus"].ToString() == "2")
                            {
                                found.Rows[i]["messagestatus1"] = "已完成";
                            }

                        }
                    }
                    //隐去数值状态
                    if (columnName.Contains("Status".ToUpper()))
                    {
                        // The numeric columns are removed only after the loop, because the loop
                        // still reads them.
                        found.Columns.Remove("Status");
                    }

                    if (columnName.Contains("messagestatus".ToUpper()))
                    {
                        found.Columns.Remove("messagestatus");

                    }
                }



                // Listeners get the rewritten table; for example a row with Status 2 and
                // messagestatus 0 arrives with finishStatus and messagestatus1 both set to the
                // in-progress text.
                RaiseFoundChanged(found);

            }
            catch (Exception ex)
            {
                // Rethrown so DoSearch's handler can show the message; a call from timer1_Tick has
                // no handler around it.
                throw;
            }
        }



        public override void InitData()
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Refreshes only when the parent caption is exactly this text; the user id comes from
            // RightManager.RightInfo rather than from the parent form's IFormFind.
            if (ParentForm.Text == "收件(待处理）")
            {
                found = SRVWorkflow.ListNodeToBeHandle(RightManager.RightInfo.UserId, "", ucKey.Text.Trim());
                Search();
            }
        }



       

    }

}
