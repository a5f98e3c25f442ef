/*
 * Configures the shared workflow search windows and opens the workflow form for the message
 * selected in a list. Each view command first closes the document it opened last time and asks
 * SRVWorkflow.CreateForm for a form at a given node. A non-workflow result goes to a fallback
 * display. A workflow form has its work mode and node set, then runs per-form preconditions that
 * can stop the opening, and finally has its rights checked before it is initialised, shown and
 * loaded. The three view commands differ in the node constants they use and in their fallback;
 * SqlText quotes the values placed in their SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ICSharpCode.Core;
using Base;
using Base.Forms;
using BL.SRV;
using BL.DMN;
using WeifenLuo.WinFormsUI.Docking;
using JALNENIA.SRV;
using System.Windows.Forms;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 待办工作列表
    /// </summary>
    public class WFSendNotFinishCommand : WorkflowListCommand
    {

        protected override DockContent Instance
        {
            get
            {
                // Reuses the base command's window and swaps in a WorkflowUserViewCommand only
                // when the current view command is of another type, so repeated openings keep one
                // command object.
                m_instance = base.Instance as FormFindWorkflow;
                if (m_instance.ViewCommand as WorkflowUserViewCommand == null) m_instance.ViewCommand = new WorkflowUserViewCommand();
                m_instance.Title = "发件(由我发起)";
                // Title and FindName are set on every access, so the window shows this list's
                // query whatever it showed before.
                m_instance.FindName = "send_not_finish";
                return m_instance;
            }
        }
    }

    /// <summary>
    /// 已处理工作列表
    /// </summary>
    public class WFHandledCommand : WorkflowListCommand
    {

        protected override DockContent Instance
        {
            get
            {
                // A missing or disposed window is replaced; otherwise the existing one is
                // reconfigured, not recreated.
                if (m_instance == null || m_instance.IsDisposed) m_instance = new FormFindWorkflow(); //单例模式，统一窗体
                if (m_instance.ViewCommand as WorkflowUserViewCommand == null)
                {
                    m_instance.ViewCommand = new WorkflowUserViewCommand();
                }
                m_instance.Title = "已处理项目";
                m_instance.FindName = "handled";

                return m_instance;
            }
        }
    }

    /// <summary>
    /// 全文检索列表
    /// </summary>
    public class WorkflowFindCommand : TetherFormShowCommand
    {
        /// <summary>
        /// Static, so every WorkflowFindCommand shares one search window that survives between
        /// openings until it is disposed.
        /// </summary>
        protected static FormFindWorkflowExpert m_instance = null;
        protected override RightInfo RightInfo
        {
            get
            {
                return rightInfo;
            }
        }
        static RightInfo rightInfo = new BaseRightInfo("我的文件夹_文件查询", "查询工作历史", "1", "查看");
        protected override DockContent Instance
        {
            get
            {
                if (m_instance == null || m_instance.IsDisposed) m_instance = new FormFindWorkflowExpert(); //单例模式，统一窗体
                if (m_instance.ViewCommand as WorkflowFindViewCommand == null)
                {
                    m_instance.ViewCommand = new WorkflowFindViewCommand();
                }
                // Conditions are cleared on each opening, so a new search starts without the
                // previous filters.
                m_instance.AddWhereList.Clear();
                m_instance.Title = "综合查询";
                m_instance.FindName = "Messages";

                return m_instance;
            }

        }
    }

    /// <summary>
    /// SQL 文本转义
    /// </summary>
    internal static class SqlText
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal: a'b becomes
        /// a''b. Null stays null, and string.Format writes a null argument as an empty literal.
        /// </summary>
        internal static string Quote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }

    /// <summary>
    /// 档案查看
    /// </summary>
    public class WorkflowViewCommand : AbstractCommand
    {
        /// <summary>
        /// The one document this command has open. Each Run closes it before creating the next, so
        /// opening another message replaces it.
        /// </summary>
        static IFormEdit m_instance = null;
        static RightInfo rightInfo = new BaseRightInfo("我的文件夹_草稿", "查看数据字典", "1", "查看");
        public override void Run()
        {
            IListBase roleList = Owner as IListBase;
            // The Owner must be a list and also an IListSelect, whose SelectedPK is taken as the
            // workflow message id; with no list Owner, Run returns before anything is closed.
            if (roleList == null) return;
            string messageId = (roleList as IListSelect).SelectedPK;
            IWorkflow wf = m_instance as IWorkflow;
            // The previous document is closed before CreateForm, so it is gone even when the new
            // form later fails a check.
            if (m_instance != null && !m_instance.IsDisposed)
            {
                m_instance.Close();
            }
            // The form is built for the current handled node and the logged-in user; the code
            // below handles a null result as well as an object that is not a workflow form.
            object frmWF = SRVWorkflow.CreateForm(messageId, SRVWorkflow.CURRENT_HANDLED_NODE, Workbench.Instance.RightInfo.UserId, false);

            m_instance = frmWF as IFormEdit;
            wf = m_instance as IWorkflow;
            // Anything that is not both IFormEdit and IWorkflow takes the fallback: a non-null
            // object shows the message's flow chart as a modal dialog, and null shows nothing.
            if (m_instance == null || wf == null) //若不是工作流表单
            {
                if (frmWF != null)
                {
                    BL.FlowChart.FormFlowChart f = new BL.FlowChart.FormFlowChart(messageId);
                    f.ShowDialog();
                    
                }
            }
            else
            {
                // Owner is already known to be a list here, so the document's Owner is replaced
                // whenever it differs.
                if (m_instance.Owner != this.Owner && Owner is IListBase) m_instance.Owner = Owner;
                m_instance.MessageToOwner();
                IFormEdit page = m_instance;
                wf.WorkMode = AppWorkMode.GetMode; //获取工作模式
                // WFData is read, its NodeCode is changed, and the value is assigned back through
                // the setter, which works whether WorkFlowData is a class or a struct.
                WorkFlowData wfData = wf.WFData;
                wfData.NodeCode = SRVWorkflow.CURRENT_HANDLED_NODE; //设置工作流节点
                wf.WFData = wfData;

                //判断是否是资格审查表单，如果是，进入该表单前验证该项目公告发布状态
                if (frmWF.GetType().FullName == "BL.Forms.FormEditZgsc")
                {
                    string formPk = messageId;
                    //通过工作流id获取公告编号和标段编号
                    KeyValuePair<string, string> kvs = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(formPk); //return key-ggbh，value-bdbh
                    string sql = string.Format("select * from v_zbgg_end where id='{0}'", SqlText.Quote(kvs.Key));
                    // If v_zbgg_end has no row for the returned Key, the opening stops.
                    DataTable tb = BL.SRV.CommonSrv.ExecuteQuery(sql); //获取招标公告表中相应的数据
                    if (tb.Rows.Count <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("招标公告发布中，无法进行资格审查，请在报名结束后，再操作。", "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }
                else if (frmWF.GetType().FullName == "BL.Forms.FormEditZBGS")
                {
                    string xmpk = messageId;
                    KeyValuePair<string, string> kp = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(xmpk);
                    // The entrant check runs only when the returned mode equals the literal below;
                    // for any other mode the form opens without it.
                    string fbfs = CommFun.GetFbfs(kp.Key); //获取发布方式：公告主键
                    if (fbfs == "公开招标")
                    {
                        string sql = string.Format("select * from tbbm_list where ggbh='{0}' and bdbh='{1}' and state_zgsc='1' and state_rwfs='1'", SqlText.Quote(kp.Key), SqlText.Quote(kp.Value));
                        DataTable tb = BL.SRV.CommonSrv.ExecuteQuery(sql);
                        // A null table skips the check; only an empty table stops the opening.
                        if (tb != null && tb.Rows.Count < 1)
                        {
                            System.Windows.Forms.MessageBox.Show("无企业入围！", "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                //如果是建设项目发包数量维护及上市时间填写表单，先检查是否超过报名时间
                if (frmWF.GetType().FullName == "BL.Forms.FormEditJZSFBYSWJ")
                {
                    string formPk = messageId;
                    KeyValuePair<string, string> kvs = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(formPk);
                    string sql = string.Format("exec dbo.dt_checkJZXFB_zbgg_bmjsrq '{0}' ", SqlText.Quote(kvs.Key));
                    // The procedure answers with message text. Null or empty lets the form open;
                    // anything else is shown and stops it.
                    string msg = BL.SRV.CommonSrv.ExecuteScalarStr(sql);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        System.Windows.Forms.MessageBox.Show(msg, "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }


                // Rights are checked on the new form's RightInfo against this command's fixed
                // rights entry, and an empty string means allowed.
                string sRoleRight = page.RightInfo.HasRight(rightInfo.ModuleCode, rightInfo.ModuleName);//判断该角色是否有相应的权限
                if (string.Empty == sRoleRight) //该角色有权限
                {
                    page.InitData();
                    page.CurrentModule = rightInfo;

                    // The document is shown before LoadDataPK loads the message in view mode, and
                    // UpdateData runs last, the same order the other edit commands use.
                    m_instance.ShowDoc();
                    page.LoadDataPK(messageId, "view");
                    page.UpdateData();
                }
                else
                {
                    UCGUIHelper.MessageToUserError(sRoleRight);
                }

            }
        }
    }

    /// <summary>
    /// 档案查看
    /// </summary>
    public class WorkflowUserViewCommand : AbstractCommand
    {
        /// <summary>
        /// This field is separate from WorkflowViewCommand's, so each command closes only the
        /// document it opened itself.
        /// </summary>
        static IFormEdit m_instance = null;
        static RightInfo rightInfo = new BaseRightInfo("我的文件夹_草稿", "查看数据字典", "1", "查看");
        /// <summary>
        /// Same flow as WorkflowViewCommand, but the form is built and positioned at
        /// USER_RECENT_NODE, and a non-workflow result opens a WorkflowInfo document instead of the
        /// flow chart.
        /// </summary>
        public override void Run()
        {
            IListBase roleList = Owner as IListBase;

            if (roleList == null) return;
            string messageId = (roleList as IListSelect).SelectedPK;//选中的列表项的id
            IWorkflow wf = m_instance as IWorkflow;
            if (m_instance != null && !m_instance.IsDisposed)
            {
                m_instance.Close();
            }
            object frmWF = SRVWorkflow.CreateForm(messageId, SRVWorkflow.USER_RECENT_NODE, Workbench.Instance.RightInfo.UserId, false);

            m_instance = frmWF as IFormEdit;
            wf = m_instance as IWorkflow;
            if (m_instance == null || wf == null) //若不是工作流表单
            {
                if (frmWF != null)
                {
                    // The message id is passed on, and the WorkflowInfo command shows its own info
                    // page for it.
                    WorkflowInfo rd = new WorkflowInfo(messageId);
                    rd.Run();
                }
            }
            else
            {
                if (m_instance.Owner != this.Owner && Owner is IListBase) m_instance.Owner = Owner;
                m_instance.MessageToOwner();
                IFormEdit page = m_instance;
                wf.WorkMode = AppWorkMode.GetMode; //获取工作模式
                WorkFlowData wfData = wf.WFData;
                wfData.NodeCode = SRVWorkflow.USER_RECENT_NODE; //设置工作流节点
                wf.WFData = wfData;

                //判断是否是资格审查表单，如果是，进入该表单前验证该项目公告发布状态
                if (frmWF.GetType().FullName == "BL.Forms.FormEditZgsc")
                {
                    string formPk = messageId;
                    //通过工作流id获取公告编号和标段编号
                    KeyValuePair<string, string> kvs = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(formPk); //return key-ggbh，value-bdbh
                    string sql = string.Format("select * from v_zbgg_end where id='{0}'", SqlText.Quote(kvs.Key));
                    DataTable tb = BL.SRV.CommonSrv.ExecuteQuery(sql); //获取招标公告表中相应的数据
                    if (tb.Rows.Count <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("招标公告发布中，无法进行资格审查，请在报名结束后，再操作。", "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }
                else if (frmWF.GetType().FullName == "BL.Forms.FormEditZBGS")
                {
                    string xmpk = messageId;
                    KeyValuePair<string, string> kp = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(xmpk);
                    string fbfs = CommFun.GetFbfs(kp.Key); //获取发布方式：公告主键
                    if (fbfs == "公开招标")
                    {
                        string sql = string.Format("select * from tbbm_list where ggbh='{0}' and bdbh='{1}' and state_zgsc='1' and state_rwfs='1'", SqlText.Quote(kp.Key), SqlText.Quote(kp.Value));
                        DataTable tb = BL.SRV.CommonSrv.ExecuteQuery(sql);
                        if (tb != null && tb.Rows.Count < 1)
                        {
                            System.Windows.Forms.MessageBox.Show("无企业入围！", "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                //如果是建设项目发包数量维护及上市时间填写表单，先检查是否超过报名时间
                if (frmWF.GetType().FullName == "BL.Forms.FormEditJZSFBYSWJ")
                {
                    string formPk = messageId;
                    KeyValuePair<string, string> kvs = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(formPk);
                    string sql = string.Format("exec dbo.dt_checkJZXFB_zbgg_bmjsrq '{0}' ", SqlText.Quote(kvs.Key));
                    // An empty answer from the procedure lets the form open.
                    string msg = BL.SRV.CommonSrv.ExecuteScalarStr(sql);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        System.Windows.Forms.MessageBox.Show(msg, "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }


                // An empty string from HasRight means this command's rights entry is granted.
                string sRoleRight = page.RightInfo.HasRight(rightInfo.ModuleCode, rightInfo.ModuleName);//判断该角色是否有相应的权限
                if (string.Empty == sRoleRight) //该角色有权限
                {
                    page.InitData();
                    page.CurrentModule = rightInfo;

                    m_instance.ShowDoc();
                    page.LoadDataPK(messageId, "view");
                    page.UpdateData();
                }
                else
                {
                    UCGUIHelper.MessageToUserError(sRoleRight);
                }

            }
        }
    }

    /// <summary>
    /// 查询
    /// </summary>
    public class WorkflowFindViewCommand : AbstractCommand
    {
        /// <summary>
        /// This command keeps its own static document, independent of the other two view commands.
        /// </summary>
        static IFormEdit m_instance = null;
        static RightInfo rightInfo = new BaseRightInfo("我的文件夹_草稿", "查看数据字典", "1", "查看");
        /// <summary>
        /// Same flow as WorkflowUserViewCommand, except that the form is created for
        /// CURRENT_HANDLED_NODE while its WFData node is then set to USER_RECENT_NODE.
        /// </summary>
        public override void Run()
        {
            IListBase roleList = Owner as IListBase;
            if (roleList == null) return;
            string messageId = (roleList as IListSelect).SelectedPK;
            IWorkflow wf = m_instance as IWorkflow;
            if (m_instance != null && !m_instance.IsDisposed)
            {
                m_instance.Close();
            }
            object frmWF = SRVWorkflow.CreateForm(messageId, SRVWorkflow.CURRENT_HANDLED_NODE, Workbench.Instance.RightInfo.UserId, false);

            m_instance = frmWF as IFormEdit;
            wf = m_instance as IWorkflow;
            if (m_instance == null || wf == null) //若不是工作流表单
            {
                if (frmWF != null)
                {
                    WorkflowInfo rd = new WorkflowInfo(messageId);
                    rd.Run();
                }
            }
            else
            {
                if (m_instance.Owner != this.Owner && Owner is IListBase) m_instance.Owner = Owner;
                m_instance.MessageToOwner();
                IFormEdit page = m_instance;
                wf.WorkMode = AppWorkMode.GetMode; //获取工作模式
                WorkFlowData wfData = wf.WFData;
                // Unlike the creation call above, the node written back here is USER_RECENT_NODE.
                wfData.NodeCode = SRVWorkflow.USER_RECENT_NODE; //设置工作流节点
                wf.WFData = wfData;

                //判断是否是资格审查表单，如果是，进入该表单前验证该项目公告发布状态
                if (frmWF.GetType().FullName == "BL.Forms.FormEditZgsc")
                {
                    string formPk = messageId;
                    //通过工作流id获取公告编号和标段编号
                    KeyValuePair<string, string> kvs = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(formPk); //return key-ggbh，value-bdbh
                    string sql = string.Format("select * from v_zbgg_end where id='{0}'", SqlText.Quote(kvs.Key));
                    DataTable tb = BL.SRV.CommonSrv.ExecuteQuery(sql); //获取招标公告表中相应的数据
                    if (tb.Rows.Count <= 0)
                    {
                        System.Windows.Forms.MessageBox.Show("招标公告发布中，无法进行资格审查，请在报名结束后，再操作。", "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }
                else if (frmWF.GetType().FullName == "BL.Forms.FormEditZBGS")
                {
                    string xmpk = messageId;
                    KeyValuePair<string, string> kp = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(xmpk);
                    string fbfs = CommFun.GetFbfs(kp.Key); //获取发布方式：公告主键
                    if (fbfs == "公开招标")
                    {
                        string sql = string.Format("select * from tbbm_list where ggbh='{0}' and bdbh='{1}' and state_zgsc='1' and state_rwfs='1'", SqlText.Quote(kp.Key), SqlText.Quote(kp.Value));
                        DataTable tb = BL.SRV.CommonSrv.ExecuteQuery(sql);
                        if (tb != null && tb.Rows.Count < 1)
                        {
                            System.Windows.Forms.MessageBox.Show("无企业入围！", "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            return;
                        }
                    }
                }
                //如果是建设项目发包数量维护及上市时间填写表单，先检查是否超过报名时间
                if (frmWF.GetType().FullName == "BL.Forms.FormEditJZSFBYSWJ")
                {
                    string formPk = messageId;
                    KeyValuePair<string, string> kvs = AldaRia.Rights.SRV.SRVZgsc.GetGgbhAndBdbhByMessageId(formPk);
                    string sql = string.Format("exec dbo.dt_checkJZXFB_zbgg_bmjsrq '{0}' ", SqlText.Quote(kvs.Key));
                    string msg = BL.SRV.CommonSrv.ExecuteScalarStr(sql);
                    if (!string.IsNullOrEmpty(msg))
                    {
                        System.Windows.Forms.MessageBox.Show(msg, "信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        return;
                    }
                }


                // Shows, loads and refreshes only when HasRight returns an empty string.
                string sRoleRight = page.RightInfo.HasRight(rightInfo.ModuleCode, rightInfo.ModuleName);//判断该角色是否有相应的权限
                if (string.Empty == sRoleRight) //该角色有权限
                {
                    page.InitData();
                    page.CurrentModule = rightInfo;

                    m_instance.ShowDoc();
                    page.LoadDataPK(messageId, "view");
                    page.UpdateData();
                }
                else
                {
                    UCGUIHelper.MessageToUserError(sRoleRight);
                }

            }
        }
    }

    public class CommitCommand:AbstractCommand
    {
        public override void Run()
        {
            SRVWorkflow.Commit(
                new WorkFlowData
                {
                    TemplateId = "1",
                    MessageId = "aaa",
                    NodeCode = "CreateUser",
                    UserId = "admin",
                    TargetNode = "",
                    Note = "工作流测试：" + System.DateTime.Now.ToString()
                });
        }
    }

    public class TempSaveCommand:AbstractCommand
    {
        public override void Run()
        {
            SRVWorkflow.Save(
                new WorkFlowData
                {
                    TemplateId="1",
                    MessageId="aaa",
                    NodeCode="CreateUser",
                    UserId="admin",
                    TargetNode="",
                    Note="工作流测试：" + System.DateTime.Now.ToString()
                });
        }
    }

    public class RollbackCommand:AbstractCommand
    {
        public override void Run()
        {
            SRVWorkflow.Rollback(
                new WorkFlowData
                {
                    TemplateId = "1",
                    MessageId = "aaa",
                    NodeCode = "CreateUser",
                    UserId = "admin",
                    TargetNode = "",
                    Note = "工作流测试：" + System.DateTime.Now.ToString()
                });
        }
    }

    /// <summary>
    /// 档案查看
    /// </summary>
    public class WorkflowInfo : AbstractCommand
    {
        /// <summary>
        /// Message id captured at construction. Run builds a new FormWorkFlowInfo from it each
        /// time, so unlike the view commands no static document is kept or closed.
        /// </summary>
        string _id = "";
        public WorkflowInfo(string messageid)
        {
            _id = messageid;
        }
        static RightInfo rightInfo = new BaseRightInfo("我的文件夹_草稿", "查看数据字典", "1", "查看");
        public override void Run()
        {
            // LoadDataPK is not called here; the id reaches the page only through its constructor
            // before InitData, ShowDoc and UpdateData run.
            FormWorkFlowInfo page = new FormWorkFlowInfo(_id);
            string messageId = _id;
            string sRoleRight = "";
            if (string.Empty == sRoleRight) //该角色有权限
            {
                page.InitData();
                page.CurrentModule = rightInfo;

                page.ShowDoc();
                page.UpdateData();

            }
            else
            {
                UCGUIHelper.MessageToUserError(sRoleRight);
            }
              
        } 
    }
}
