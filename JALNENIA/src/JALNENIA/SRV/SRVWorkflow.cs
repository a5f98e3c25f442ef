/*
 * Runs the document workflow over three tables: messages (each flow with its current node and
 * status), nodes (the ordered steps copied from a template) and workflowhistory (each handler's
 * records). Query methods build the draft, inbox, sent and handled lists and the current or next
 * node views. CreateForm opens the edit window named by a node and hands it a WorkFlowData. Create
 * copies a template into a new draft flow. Commit, Save, Rollback and Retake check the flow state,
 * write a history row through WriteHistory, and (except Save) move the current node with MoveTo or
 * close the flow at the end node. The class keeps no state: every call rereads the database, and
 * callers turn returned codes into text with GetErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using AldaRia.Dal;
using Base;
using JALNENIA.Forms;

namespace JALNENIA.SRV
{
    /// <summary>
    /// 工作流服务：流程消息 messages、结点 nodes、处理记录 workflowhistory。
    /// 模板是 istemplate = 1 的流程，按模板新建的流程 istemplate = 2；
    /// 一个流程的结点按 sort 顺序排列，提交到下一结点，最后一个结点为结束结点；
    /// 结点的 formname 为处理该结点的编辑窗口类名，roleid 为处理角色（空为流程发起人）；
    /// 处理人在结点上暂存的意见是该结点一条未填处理时间的处理记录。
    /// 流程状态：0 草稿（未发送），1 处理中，2 已完成。
    /// </summary>
    public class SRVWorkflow
    {
        /// <summary>
        /// “我最近处理的”虚拟结点：从此处打开的流程只能取回
        /// </summary>
        public const string USER_RECENT_NODE = "USER_RECENT";

        /// <summary>
        /// “流程当前待处理的”虚拟结点：打开流程的当前结点
        /// </summary>
        public const string CURRENT_HANDLED_NODE = "CURRENT_HANDLED";

        /// <summary>
        /// 由工作流打开的编辑窗口的右键菜单
        /// </summary>
        public const string FORM_MENU_PATH = "/Workbench/MainPopMenu/Workflow";

        /// <summary>
        /// Codes returned by Commit, Save, Rollback and Retake, where 1 and 2 mean success.
        /// GetErrorMessage maps each to user text.
        /// </summary>
        private const int ERR_NO_MESSAGE = 401;        // 流程不存在
        private const int ERR_NOT_CURRENT = 402;       // 不是流程的当前结点，或不是结点的处理人
        private const int ERR_FINISHED = 403;          // 流程已结束或已作废
        private const int ERR_NO_TARGET = 404;         // 目标结点不存在
        private const int ERR_NO_PREVIEW = 405;        // 没有可退回的结点
        private const int ERR_NOT_HANDLER = 406;       // 上一结点不是本人处理，不能取回
        private const int ERR_COMMIT = 501;            // 写数据库失败或业务数据未通过校验

        /// <summary>
        /// Values of messages.status. Checks use &gt;= STATUS_DONE, so any status of 2 or more
        /// counts as finished.
        /// </summary>
        private const int STATUS_NEW = 0;
        private const int STATUS_RUNNING = 1;
        private const int STATUS_DONE = 2;

        /// <summary>
        /// Values of messages.istemplate. Create copies only rows marked 1 and writes the copy as
        /// 2, and every list query filters on 2, so templates never show up as flows.
        /// </summary>
        private const int IS_TEMPLATE = 1;
        private const int IS_FLOW = 2;

        #region 查询

        /// <summary>
        /// Returns the flow row or null. A null id is sent as an empty string, so the query simply
        /// finds nothing.
        /// </summary>
        private static DataRow LoadMessage(string messageId)
        {
            DataTable dt = CommonSrv.ExecuteQuery("select * from messages where id = @Id", new Pair("@Id", messageId ?? ""));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        private static DataTable LoadNodes(string messageId)
        {
            // Row order here is the flow order: next and previous nodes are found by row index,
            // and code breaks ties between equal sort values.
            return CommonSrv.ExecuteQuery(
                "select code, name, formname, roleid from nodes where messageid = @MessageId order by sort, code",
                new Pair("@MessageId", messageId ?? ""));
        }

        /// <summary>
        /// 最近一条已处理的记录（取回的依据）
        /// </summary>
        private static DataRow LastHandled(string messageId)
        {
            // Drafts (handledtime null) are excluded, so only finished actions count; the first
            // row is the newest.
            DataTable dt = CommonSrv.ExecuteQuery(
                "select * from workflowhistory where messageid = @MessageId and handledtime is not null order by handledtime desc",
                new Pair("@MessageId", messageId));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        /// <summary>
        /// 流程到达当前结点之前最近处理的结点（退回、取回的目标）
        /// </summary>
        private static DataRow LastHandledBefore(string messageId, string currentNode)
        {
            // Skips every record made at the current node. For a flow that went A, B, C and now
            // sits at C, the result is B's latest finished record, even if C has older finished
            // records of its own.
            DataTable dt = CommonSrv.ExecuteQuery(
                "select * from workflowhistory where messageid = @MessageId and handledtime is not null and nodecode <> @NodeCode " +
                "order by handledtime desc",
                new Pair("@MessageId", messageId), new Pair("@NodeCode", currentNode));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        /// <summary>
        /// 处理人在结点上暂存的记录
        /// </summary>
        private static DataRow LoadDraft(string messageId, string nodeCode, string userId)
        {
            // WriteHistory reuses an existing draft instead of adding another, so a user normally
            // has one draft per node; the first row is taken.
            DataTable dt = CommonSrv.ExecuteQuery(
                "select * from workflowhistory where messageid = @MessageId and nodecode = @NodeCode and handledby = @UserId and handledtime is null",
                new Pair("@MessageId", messageId), new Pair("@NodeCode", nodeCode), new Pair("@UserId", userId));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        /// <summary>
        /// Copies only code and name; Load sets Type and Status afterwards.
        /// </summary>
        private static WorkFlowNode ToNode(DataRow row)
        {
            WorkFlowNode node = new WorkFlowNode();
            node.Code = row["code"].ToString();
            node.Name = row["name"].ToString();
            return node;
        }

        /// <summary>
        /// Linear search by code; returns -1 when absent, including for a null code, and callers
        /// treat -1 as node not found.
        /// </summary>
        private static int IndexOfNode(DataTable nodes, string code)
        {
            for (int i = 0; i < nodes.Rows.Count; i++)
            {
                if (nodes.Rows[i]["code"].ToString() == code) return i;
            }
            return -1;
        }

        private static int MessageStatus(DataRow message)
        {
            return Convert.ToInt32(message["status"]);
        }

        /// <summary>
        /// 用户是否为结点的处理人：结点有处理角色时为该角色的用户，否则为流程发起人
        /// </summary>
        private static bool IsHandler(DataRow message, DataRow node, string userId)
        {
            // An empty roleid means the flow's sender handles the node. Otherwise membership in
            // lz_user_role decides, with a null user matched as an empty string.
            string roleId = node["roleid"].ToString();
            if (roleId.Length == 0) return message["sender"].ToString() == userId;
            return CommonSrv.ExecuteQuery("select user_id from lz_user_role where role_id = @RoleId and user_id = @UserId",
                new Pair("@RoleId", roleId), new Pair("@UserId", userId ?? "")).Rows.Count > 0;
        }

        /// <summary>
        /// 结点处理人的姓名，多人以逗号分隔
        /// </summary>
        private static string HandlerNames(DataRow message, DataRow node)
        {
            string roleId = node["roleid"].ToString();
            // Follows the same rule as IsHandler: an empty role lists only the sender, and a role
            // lists all its members by user code. Two members give their names joined by a
            // full-width comma.
            DataTable dt = roleId.Length == 0
                ? CommonSrv.ExecuteQuery("select cname from lz_users where id = @Id", new Pair("@Id", message["sender"].ToString()))
                : CommonSrv.ExecuteQuery(
                    "select u.cname from lz_user_role ur join lz_users u on u.id = ur.user_id where ur.role_id = @RoleId order by u.code",
                    new Pair("@RoleId", roleId));
            List<string> names = new List<string>();
            foreach (DataRow row in dt.Rows) names.Add(row["cname"].ToString());
            return string.Join("，", names.ToArray());
        }

        /// <summary>
        /// 载入流程在当前结点上的数据
        /// </summary>
        /// <param name="messageId">流程消息 Id</param>
        /// <param name="nodeCode">打开流程的结点；流程的当前结点以 messages.currentnode 为准</param>
        /// <param name="userId">处理人</param>
        public static WorkFlowNodeData Load(string messageId, string nodeCode, string userId)
        {
            // The object is returned even when the flow or its current node is missing; in those
            // cases Current is never assigned.
            WorkFlowNodeData data = new WorkFlowNodeData();
            DataRow message = LoadMessage(messageId);
            if (message == null) return data;

            data.MessageStatus = MessageStatus(message);
            data.ModuleId = message["wftype"].ToString();
            string current = message["currentnode"].ToString();
            DataTable nodes = LoadNodes(messageId);
            int index = IndexOfNode(nodes, current);
            if (index < 0) return data;

            data.Current = ToNode(nodes.Rows[index]);
            // With nodes A, B, C: at B the only target is C. At C there is no next row, so C is
            // marked as the end node and Targets stays empty, which makes Commit close the flow.
            if (index + 1 < nodes.Rows.Count)
                data.Targets.Add(ToNode(nodes.Rows[index + 1]));
            else
                data.Current.Type = WorkFlowNode.END_NODE_TYPE;

            // Preview is the node a rollback returns to. Its name falls back to the code when that
            // node is not among this flow's nodes.
            DataRow last = LastHandledBefore(messageId, current);
            if (last != null)
            {
                data.Preview = new WorkFlowNode();
                data.Preview.Code = last["nodecode"].ToString();
                data.Preview.Name = NodeName(nodes, data.Preview.Code);
            }

            // Only this user's draft at the current node is read. Its note becomes data.Comment,
            // and its presence decides status 2.
            DataRow draft = LoadDraft(messageId, current, userId);
            if (draft != null) data.Comment = draft["note"].ToString();
            // Current.Status is 3 for a finished flow, 0 when the user is not a handler, 2 for a
            // handler with a draft and 1 for a handler without one. CheckCurrent rejects 0.
            if (data.MessageStatus >= STATUS_DONE)
                data.Current.Status = 3;
            else if (!IsHandler(message, nodes.Rows[index], userId))
                data.Current.Status = 0;
            else
                data.Current.Status = draft != null ? 2 : 1;
            return data;
        }

        private static string NodeName(DataTable nodes, string code)
        {
            int index = IndexOfNode(nodes, code);
            // An unknown code is shown as the code itself.
            return index < 0 ? code : nodes.Rows[index]["name"].ToString();
        }

        /// <summary>
        /// 关键字条件：标题或流程 Id 含关键字
        /// </summary>
        private static string KeyWhere(string key)
        {
            // Must be paired with WithKey: this adds @Key to the SQL only when key is non-empty,
            // and WithKey adds the parameter under the same test.
            return string.IsNullOrEmpty(key) ? "" : " and (m.name like @Key or m.id like @Key)";
        }

        /// <summary>
        /// 查询参数，有关键字时加上 @Key
        /// </summary>
        private static Pair[] WithKey(string key, params Pair[] pairs)
        {
            List<Pair> list = new List<Pair>(pairs);
            // The key is wrapped for a contains match, so "abc" becomes "%abc%" and matches any
            // title or id containing abc.
            if (!string.IsNullOrEmpty(key)) list.Add(new Pair("@Key", "%" + key + "%"));
            return list.ToArray();
        }

        /// <summary>
        /// 草稿：本人发起、尚未提交的流程
        /// </summary>
        public static DataTable FindMessagesUnsent(string userId, string key)
        {
            // The left join keeps a draft listed even if its current node has no nodes row;
            // nodename is then null.
            return CommonSrv.ExecuteQuery(
                "select m.id, m.name, m.wftype, n.name as nodename, m.createtime " +
                "from messages m left join nodes n on n.messageid = m.id and n.code = m.currentnode " +
                "where m.istemplate = @IsFlow and m.sender = @UserId and m.status = @Status" + KeyWhere(key) +
                " order by m.createtime desc",
                WithKey(key, new Pair("@IsFlow", IS_FLOW), new Pair("@UserId", userId ?? ""), new Pair("@Status", STATUS_NEW)));
        }

        /// <summary>
        /// 收件（待处理）：当前结点由本人处理的流程；Status 1 未阅读，2 本人已暂存（处理中）
        /// </summary>
        /// <param name="nodeCode">只列出停在此结点的流程；空为全部结点</param>
        public static DataTable ListNodeToBeHandle(string userId, string nodeCode, string key)
        {
            // Lists running flows whose current node the user may handle by the IsHandler rule,
            // where an empty role means the sender. intime is the flow's newest handled time, or
            // its creation time when it has none. status is 2 when this user has a draft at the
            // current node. An empty nodeCode matches every node.
            return CommonSrv.ExecuteQuery(
                "select m.id, m.name, m.wftype, n.name as nodename, s.cname as sendername, " +
                "coalesce((select max(h.handledtime) from workflowhistory h where h.messageid = m.id), m.createtime) as intime, " +
                "case when exists (select 1 from workflowhistory d where d.messageid = m.id and d.nodecode = m.currentnode " +
                "and d.handledby = @UserId and d.handledtime is null) then 2 else 1 end as status " +
                "from messages m join nodes n on n.messageid = m.id and n.code = m.currentnode " +
                "left join lz_users s on s.id = m.sender " +
                "where m.istemplate = @IsFlow and m.status = @Status and (@NodeCode = '' or m.currentnode = @NodeCode) " +
                "and ((coalesce(n.roleid, '') = '' and m.sender = @UserId) " +
                "or exists (select 1 from lz_user_role ur where ur.role_id = n.roleid and ur.user_id = @UserId))" + KeyWhere(key) +
                " order by intime desc",
                WithKey(key, new Pair("@UserId", userId ?? ""), new Pair("@IsFlow", IS_FLOW), new Pair("@Status", STATUS_RUNNING),
                new Pair("@NodeCode", nodeCode ?? "")));
        }

        /// <summary>
        /// 发件（由我发起）：本人发起、处于指定状态的流程
        /// </summary>
        /// <param name="status">流程状态（1 处理中，2 已完成）</param>
        public static DataTable FindMessagesBySender(string userId, int status, string key)
        {
            // Same shape as the draft list, but the status comes from the caller; status 0 gives
            // the same flows as FindMessagesUnsent.
            return CommonSrv.ExecuteQuery(
                "select m.id, m.name, m.wftype, n.name as nodename, m.createtime, m.status as messagestatus " +
                "from messages m left join nodes n on n.messageid = m.id and n.code = m.currentnode " +
                "where m.istemplate = @IsFlow and m.sender = @UserId and m.status = @Status" + KeyWhere(key) +
                " order by m.createtime desc",
                WithKey(key, new Pair("@IsFlow", IS_FLOW), new Pair("@UserId", userId ?? ""), new Pair("@Status", status)));
        }

        /// <summary>
        /// 已处理项目：本人提交、退回或取回过的流程
        /// </summary>
        public static DataTable FindMessagesHandled(string userId, string key)
        {
            // A flow is listed only if the user has at least one finished record in it, so drafts
            // alone do not count. handledtime is this user's own latest action, not the flow's.
            return CommonSrv.ExecuteQuery(
                "select m.id, m.name, m.wftype, n.name as nodename, s.cname as sendername, " +
                "(select max(h.handledtime) from workflowhistory h where h.messageid = m.id and h.handledby = @UserId) as handledtime, " +
                "m.status as messagestatus " +
                "from messages m left join nodes n on n.messageid = m.id and n.code = m.currentnode " +
                "left join lz_users s on s.id = m.sender " +
                "where m.istemplate = @IsFlow and exists (select 1 from workflowhistory w where w.messageid = m.id " +
                "and w.handledby = @UserId and w.handledtime is not null)" + KeyWhere(key) +
                " order by handledtime desc",
                WithKey(key, new Pair("@UserId", userId ?? ""), new Pair("@IsFlow", IS_FLOW)));
        }

        /// <summary>
        /// 流程的下一处理结点及其处理人（Name、HandlerBy）
        /// </summary>
        public static DataTable GetNextNodes(WorkFlowData data)
        {
            // Columns are added before any check, so a missing or finished flow still returns an
            // empty table with the expected columns.
            DataTable result = new DataTable();
            result.Columns.Add("Name");
            result.Columns.Add("HandlerBy");
            DataRow message = LoadMessage(data.MessageId);
            if (message == null || MessageStatus(message) >= STATUS_DONE) return result;

            DataTable nodes = LoadNodes(data.MessageId);
            // The next node is the row after the requested node, or after the current one; at the
            // last node no row is added.
            int index = IndexOfNode(nodes, NodeOrCurrent(data, message));
            if (index >= 0 && index + 1 < nodes.Rows.Count)
            {
                DataRow next = nodes.Rows[index + 1];
                result.Rows.Add(next["name"].ToString(), HandlerNames(message, next));
            }
            return result;
        }

        /// <summary>
        /// 流程当前所在结点（Name、HandlerBy、InTime 到达时间、Status/State 处理状态、Comment 暂存的意见）
        /// </summary>
        public static DataTable GetCurrentNodes(WorkFlowData data)
        {
            // As in GetNextNodes, a missing flow or node returns an empty table that still has all
            // six columns.
            DataTable result = new DataTable();
            result.Columns.Add("Name");
            result.Columns.Add("HandlerBy");
            result.Columns.Add("InTime", typeof(DateTime));
            result.Columns.Add("Status", typeof(int));
            result.Columns.Add("State");
            result.Columns.Add("Comment");
            DataRow message = LoadMessage(data.MessageId);
            if (message == null) return result;

            DataTable nodes = LoadNodes(data.MessageId);
            string code = NodeOrCurrent(data, message);
            int index = IndexOfNode(nodes, code);
            if (index < 0) return result;

            // Drafts by every user at this node are collected, each as "name：note", and joined
            // with "；".
            DataTable drafts = CommonSrv.ExecuteQuery(
                "select u.cname, h.note from workflowhistory h left join lz_users u on u.id = h.handledby " +
                "where h.messageid = @MessageId and h.nodecode = @NodeCode and h.handledtime is null",
                new Pair("@MessageId", data.MessageId), new Pair("@NodeCode", code));
            List<string> comments = new List<string>();
            foreach (DataRow row in drafts.Rows) comments.Add(row["cname"] + "：" + row["note"]);

            // Arrival time is the flow's newest finished record at any node, or its creation time
            // if it has none.
            DataRow last = LastHandled(data.MessageId);
            object inTime = last != null ? last["handledtime"] : message["createtime"];
            // Status is 3 for a finished flow, 2 when any user has a draft at the node, and 1
            // otherwise. A draft flow (status 0) keeps that number but is labelled 草稿.
            int status = MessageStatus(message) >= STATUS_DONE ? 3 : (drafts.Rows.Count > 0 ? 2 : 1);
            string state = status == 3 ? "已完成" : (status == 2 ? "处理中" : "待处理");
            if (MessageStatus(message) == STATUS_NEW) state = "草稿";
            result.Rows.Add(nodes.Rows[index]["name"].ToString(), HandlerNames(message, nodes.Rows[index]),
                inTime, status, state, string.Join("；", comments.ToArray()));
            return result;
        }

        /// <summary>
        /// data.NodeCode 为空或为虚拟结点时取流程的当前结点
        /// </summary>
        private static string NodeOrCurrent(WorkFlowData data, DataRow message)
        {
            string code = data.NodeCode;
            // Both virtual codes resolve to the current node here, whereas CreateForm resolves
            // USER_RECENT_NODE to the user's last handled node.
            if (string.IsNullOrEmpty(code) || code == USER_RECENT_NODE || code == CURRENT_HANDLED_NODE)
                code = message["currentnode"].ToString();
            return code;
        }

        #endregion

        #region 编辑窗口

        /// <summary>
        /// 建立处理流程某一结点的编辑窗口（结点的 formname 所指的类），并交给它流程数据。
        /// 流程已结束、或结点没有编辑窗口时返回该结点的 WorkFlowNodeData（不是窗口）；流程不存在时返回 null。
        /// </summary>
        /// <param name="messageId">流程消息 Id</param>
        /// <param name="nodeCode">结点编码，或 CURRENT_HANDLED_NODE（当前结点）、USER_RECENT_NODE（本人最近处理的结点）</param>
        /// <param name="userId">处理人</param>
        /// <param name="isHistory">查看历史：总是建立结点的窗口，载入后不转入新增或编辑</param>
        public static object CreateForm(string messageId, string nodeCode, string userId, bool isHistory)
        {
            DataRow message = LoadMessage(messageId);
            if (message == null) return null;

            string code = nodeCode;
            if (code == CURRENT_HANDLED_NODE || string.IsNullOrEmpty(code))
            {
                code = message["currentnode"].ToString();
            }
            else if (code == USER_RECENT_NODE)
            {
                // Opens the node of the user's newest finished record, or the current node when
                // the user has none.
                DataTable dt = CommonSrv.ExecuteQuery(
                    "select nodecode from workflowhistory where messageid = @MessageId and handledby = @UserId " +
                    "and handledtime is not null order by handledtime desc",
                    new Pair("@MessageId", messageId), new Pair("@UserId", userId ?? ""));
                code = dt.Rows.Count > 0 ? dt.Rows[0]["nodecode"].ToString() : message["currentnode"].ToString();
            }

            DataTable nodes = LoadNodes(messageId);
            int index = IndexOfNode(nodes, code);
            // formname must be a full type name in an already loaded assembly. An unknown node or
            // an empty formname yields null.
            Type formType = index < 0 ? null : FindType(nodes.Rows[index]["formname"].ToString());
            // Without a form type, or for a finished flow outside history mode, node data is
            // returned instead of a window, so callers must check the returned type.
            if (formType == null || (!isHistory && MessageStatus(message) >= STATUS_DONE))
            {
                return Load(messageId, code, userId);
            }

            // The form type needs a public parameterless constructor; creation errors go to the
            // caller.
            object form = Activator.CreateInstance(formType);
            IWorkflow wf = form as IWorkflow;
            // Only IWorkflow forms receive flow data, and NodeCode is always the resolved code,
            // never a virtual one.
            if (wf != null)
            {
                WorkFlowData data = new WorkFlowData();
                data.MessageId = messageId;
                data.NodeCode = code;
                data.UserId = userId;
                wf.WFData = data;
            }
            // A form that is not a FormEditExBase gets neither the auto-mode change nor the
            // workflow context menu.
            FormEditExBase edit = form as FormEditExBase;
            if (edit != null && isHistory)
            {
                // 查看历史：载入记录后不自动转入新增或编辑
                edit.AutoAddMode = false;
                edit.AutoEditMode = false;
            }
            else if (edit != null)
            {
                edit.ContentMenuPath = FORM_MENU_PATH;
            }
            return form;
        }

        /// <summary>
        /// 按类全名在已载入的程序集中找窗口类
        /// </summary>
        private static Type FindType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName)) return null;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Assemblies are searched in the order returned and the first match wins; passing
                // false makes GetType return null instead of throwing.
                Type type = assembly.GetType(typeName, false);
                if (type != null) return type;
            }
            return null;
        }

        #endregion

        #region 判断

        /// <summary>
        /// 流程在 nodeCode 结点（空为当前结点）、未结束，且 userId 是该结点的处理人时可以提交
        /// </summary>
        public static bool AllowCommit(string messageId, string nodeCode, string userId)
        {
            DataRow message = LoadMessage(messageId);
            if (message == null || MessageStatus(message) >= STATUS_DONE) return false;
            string current = message["currentnode"].ToString();
            // An empty nodeCode skips the match and checks the current node; a nodeCode the flow
            // has already left returns false.
            if (!string.IsNullOrEmpty(nodeCode) && current != nodeCode) return false;
            DataTable nodes = LoadNodes(messageId);
            int index = IndexOfNode(nodes, current);
            return index >= 0 && IsHandler(message, nodes.Rows[index], userId);
        }

        /// <summary>
        /// 可以提交、且流程是从前面的结点送来的，才可以退回
        /// </summary>
        public static bool AllowRollback(string messageId, string nodeCode, string userId)
        {
            // Rollback needs commit rights plus a previous node that sorts earlier. After C rolls
            // back to B, Preview at B is C, which sorts after B, so a second rollback is refused
            // until someone commits again.
            if (!AllowCommit(messageId, nodeCode, userId)) return false;
            WorkFlowNodeData node = Load(messageId, nodeCode, userId);
            if (node.Preview == null) return false;
            DataTable nodes = LoadNodes(messageId);
            return IndexOfNode(nodes, node.Preview.Code) < IndexOfNode(nodes, node.Current.Code);
        }

        /// <summary>
        /// 最近一次处理由本人做出、流程已离开该结点且尚未结束时可以取回
        /// </summary>
        public static bool AllowGetBack(string messageId, string nodeCode, string userId)
        {
            DataRow message = LoadMessage(messageId);
            if (message == null || MessageStatus(message) >= STATUS_DONE) return false;
            // The newest finished record must be this user's and sit on a node other than the
            // current one. After a retake the newest record is on the current node, so a second
            // retake is refused.
            DataRow last = LastHandled(messageId);
            return last != null && last["handledby"].ToString() == userId
                && last["nodecode"].ToString() != message["currentnode"].ToString();
        }

        #endregion

        #region 处理

        /// <summary>
        /// 按模板新建流程：复制模板的结点，从起始结点开始，状态为草稿。MessageId 为空时新建 Id 并写回。
        /// </summary>
        /// <returns>1 成功；401 模板不存在</returns>
        public static int Create(WorkFlowData data)
        {
            DataRow template = LoadMessage(data.TemplateId);
            // The template row must exist and be marked 1; otherwise 401 is returned and nothing
            // is written.
            if (template == null || Convert.ToInt32(template["istemplate"]) != IS_TEMPLATE) return ERR_NO_MESSAGE;
            // The new id is written back into data, so the caller and a later Commit use the same
            // flow.
            if (string.IsNullOrEmpty(data.MessageId)) data.MessageId = CommonSrv.GetID();

            // Both inserts select from the template's rows. The flow starts at initnode with
            // status 0 and data.UserId as sender, and a template with no nodes gives a flow with
            // no nodes.
            CommonSrv.ExecuteNonQuery(
                "insert into messages (id, name, initnode, istemplate, wftype, currentnode, status, sender, createtime) " +
                "select @Id, name, initnode, @IsFlow, wftype, initnode, @Status, @Sender, @CreateTime from messages where id = @TemplateId",
                new Pair("@Id", data.MessageId), new Pair("@IsFlow", IS_FLOW), new Pair("@Status", STATUS_NEW),
                new Pair("@Sender", data.UserId), new Pair("@CreateTime", DateTime.Now), new Pair("@TemplateId", data.TemplateId));
            CommonSrv.ExecuteNonQuery(
                "insert into nodes (messageid, code, name, sort, formname, roleid) " +
                "select @Id, code, name, sort, formname, roleid from nodes where messageid = @TemplateId",
                new Pair("@Id", data.MessageId), new Pair("@TemplateId", data.TemplateId));
            // data.NodeCode is reset to the start node; CreateIfMissing restores a code the caller
            // supplied.
            data.NodeCode = template["initnode"].ToString();
            return 1;
        }

        /// <summary>
        /// 流程尚不存在而给了模板时，先按模板新建
        /// </summary>
        private static void CreateIfMissing(WorkFlowData data)
        {
            // Runs only when a template and a message id are both given and that message does not
            // exist yet. The caller's id is kept, because Create generates one only when it is
            // empty.
            if (!string.IsNullOrEmpty(data.TemplateId) && !string.IsNullOrEmpty(data.MessageId)
                && LoadMessage(data.MessageId) == null)
            {
                string nodeCode = data.NodeCode;
                if (Create(data) == 1 && !string.IsNullOrEmpty(nodeCode)) data.NodeCode = nodeCode;
            }
        }

        /// <summary>
        /// 提交：保存随流程提交的业务数据，记下处理意见，流程转到目标结点（空为下一结点）；在结束结点提交则流程结束。
        /// </summary>
        /// <returns>1 已转到目标结点；2 流程结束；4xx/501 错误</returns>
        public static int Commit(WorkFlowData data)
        {
            // The flow must exist before CheckCurrent, which also fills an empty NodeCode with the
            // current node.
            CreateIfMissing(data);
            WorkFlowNodeData node;
            int check = CheckCurrent(data, out node);
            if (check != 0) return check;

            string target = data.TargetNode;
            // An empty TargetNode means the next node. At the end node there is none, so target
            // stays empty and the flow is closed below.
            if (string.IsNullOrEmpty(target) && node.Targets.Count > 0) target = node.Targets[0].Code;
            // A named target may be any node of this flow, forward or back, as long as its code
            // exists.
            if (!string.IsNullOrEmpty(target) && IndexOfNode(LoadNodes(data.MessageId), target) < 0) return ERR_NO_TARGET;

            try
            {
                // The business record is saved first. If it fails validation, no history is
                // written and the flow does not move.
                if (!SaveData(data)) return ERR_COMMIT;
                // The record gets the current time, so any draft of this user at this node becomes
                // the finished record.
                WriteHistory(data, node.Current.Code, node.Current.Name, DateTime.Now);
                if (string.IsNullOrEmpty(target))
                {
                    // At the end node, status 2 closes the flow; currentnode stays on the end
                    // node.
                    CommonSrv.ExecuteNonQuery("update messages set status = @Status where id = @Id",
                        new Pair("@Status", STATUS_DONE), new Pair("@Id", data.MessageId));
                    return 2;
                }
                // MoveTo also sets status 1, so the first commit of a draft flow puts it into the
                // running state.
                MoveTo(data.MessageId, target);
                return 1;
            }
            catch (Exception)
            {
                // Any exception from saving, writing history or moving is reported as 501.
                return ERR_COMMIT;
            }
        }

        /// <summary>
        /// 暂存：保存业务数据，在当前结点记下处理意见，不转结点
        /// </summary>
        public static int Save(WorkFlowData data)
        {
            CreateIfMissing(data);
            WorkFlowNodeData node;
            // Uses the same checks as Commit, so only a handler of the current node can store a
            // draft.
            int check = CheckCurrent(data, out node);
            if (check != 0) return check;
            try
            {
                if (!SaveData(data)) return ERR_COMMIT;
                // A null time marks the record as a draft, which Load and the inbox query report
                // as status 2.
                WriteHistory(data, node.Current.Code, node.Current.Name, null);
                return 1;
            }
            catch (Exception)
            {
                return ERR_COMMIT;
            }
        }

        /// <summary>
        /// 退回到前面的目标结点（空为上一处理结点）
        /// </summary>
        public static int Rollback(WorkFlowData data)
        {
            // Nothing is created or saved here, neither a flow from a template nor business data;
            // only the history record and the move are written.
            WorkFlowNodeData node;
            int check = CheckCurrent(data, out node);
            if (check != 0) return check;
            // An empty TargetNode falls back to Preview. With neither, target is null, IndexOfNode
            // returns -1 and 405 is returned.
            string target = string.IsNullOrEmpty(data.TargetNode) && node.Preview != null ? node.Preview.Code : data.TargetNode;
            DataTable nodes = LoadNodes(data.MessageId);
            int index = IndexOfNode(nodes, target);
            // The target must sort strictly before the current node: at C with nodes A, B, C, A
            // and B are allowed, but C is not.
            if (index < 0 || index >= IndexOfNode(nodes, node.Current.Code)) return ERR_NO_PREVIEW;

            // The record stays on the current node with "（退回）" added to its name, and it closes
            // this user's draft there if one exists.
            WriteHistory(data, node.Current.Code, node.Current.Name + "（退回）", DateTime.Now);
            MoveTo(data.MessageId, target);
            return 1;
        }

        /// <summary>
        /// 取回：最近一次处理的处理人把流程取回到他处理的结点
        /// </summary>
        public static int Retake(WorkFlowData data)
        {
            DataRow message = LoadMessage(data.MessageId);
            if (message == null) return ERR_NO_MESSAGE;
            if (MessageStatus(message) >= STATUS_DONE) return ERR_FINISHED;
            // A false result from AllowGetBack is reported as 406.
            if (!AllowGetBack(data.MessageId, data.NodeCode, data.UserId)) return ERR_NOT_HANDLER;

            // Not null here, because AllowGetBack has just found this record.
            string target = LastHandled(data.MessageId)["nodecode"].ToString();
            // A fresh WorkFlowData carries only the id, user and note, so no business data goes
            // with a retake.
            WorkFlowData record = new WorkFlowData();
            record.MessageId = data.MessageId;
            record.UserId = data.UserId;
            record.Note = data.Note;
            // The record is written on the node being taken back, with "（取回）" added to its name.
            WriteHistory(record, target, NodeName(LoadNodes(data.MessageId), target) + "（取回）", DateTime.Now);
            MoveTo(data.MessageId, target);
            return 1;
        }

        /// <summary>
        /// 错误码的提示文字
        /// </summary>
        public static string GetErrorMessage(int code)
        {
            // Codes 1 and 2 are successes with no text here and fall through to the default line.
            switch (code)
            {
                case ERR_NO_MESSAGE: return "流程不存在！";
                case ERR_NOT_CURRENT: return "流程已不在本结点，或您不是本结点的处理人，不能处理！";
                case ERR_FINISHED: return "流程已结束，不能处理！";
                case ERR_NO_TARGET: return "目标结点不存在！";
                case ERR_NO_PREVIEW: return "没有可退回的结点！";
                case ERR_NOT_HANDLER: return "上一结点不是您处理的，不能取回！";
                case ERR_COMMIT: return "提交失败：数据未通过校验或保存出错！";
                default: return string.Format("流程处理错误（{0}）！", code);
            }
        }

        /// <summary>
        /// 检查流程存在、未结束、仍在 data.NodeCode 结点且 data.UserId 是该结点的处理人；
        /// NodeCode 为空（如查看处理历史时被清空）时按流程的当前结点处理并写回
        /// </summary>
        private static int CheckCurrent(WorkFlowData data, out WorkFlowNodeData node)
        {
            // node stays null for any non-zero result, so callers use it only when 0 is returned.
            node = null;
            DataRow message = LoadMessage(data.MessageId);
            if (message == null) return ERR_NO_MESSAGE;
            if (MessageStatus(message) >= STATUS_DONE) return ERR_FINISHED;
            // The current node is written back into data, and Commit and Save then use it.
            if (string.IsNullOrEmpty(data.NodeCode)) data.NodeCode = message["currentnode"].ToString();
            // If the flow has already moved on from data.NodeCode, 402 is returned.
            if (message["currentnode"].ToString() != data.NodeCode) return ERR_NOT_CURRENT;
            node = Load(data.MessageId, data.NodeCode, data.UserId);
            // Load sets status 0 when the user is not a handler of the node.
            if (node.Current.Status == 0) return ERR_NOT_CURRENT;
            return 0;
        }

        /// <summary>
        /// 保存随流程提交的业务数据：data.Data 为正在新增或编辑的编辑窗口时，校验并保存其主编辑控件的记录。
        /// 新增的记录以流程 Id 为主键（流程列表按流程 Id 打开记录）；记录有名称时作为流程标题。
        /// </summary>
        /// <returns>没有要保存的数据或保存成功为 true</returns>
        private static bool SaveData(WorkFlowData data)
        {
            FormEditBase form = data.Data as FormEditBase;
            // Nothing to save counts as success: there is no edit form, no main edit control, or a
            // control that is not in Add or Edit.
            if (form == null || form.FirstEdit == null) return true;
            IUCEdit edit = form.FirstEdit;
            if (edit.Action != LZDataAction.Add && edit.Action != LZDataAction.Edit) return true;
            if (!edit.Validate()) return false;

            IIdentifiedBase dmn = edit.GetData();
            if (dmn == null) return false;
            // A new record takes the flow id as its key, so the flow and its record share one id;
            // an edited record keeps its own key.
            if (edit.Action == LZDataAction.Add) dmn.Id = data.MessageId;
            // The as-cast gives null for records that do not implement IDMNOperate.
            CommonSrv.GetLoginInfo(dmn as IDMNOperate, data.UserId);
            IdentifiedBase model = dmn as IdentifiedBase;
            // An IdentifiedBase is saved as its ToArray list; a negative result counts as failure.
            if ((model != null ? CommonSrv.SaveOrUpdate(model.ToArray()) : CommonSrv.SaveOrUpdate(dmn)) < 0) return false;
            // The control gets the saved key and is marked as holding data.
            edit.PK = dmn.Id;
            edit.HasData = true;

            DMN.IDMNNamedBase named = dmn as DMN.IDMNNamedBase;
            // A non-empty Name becomes the flow title shown in the lists.
            if (named != null && !string.IsNullOrEmpty(named.Name))
            {
                CommonSrv.ExecuteNonQuery("update messages set name = @Name where id = @Id",
                    new Pair("@Name", named.Name), new Pair("@Id", data.MessageId));
            }
            return true;
        }

        /// <summary>
        /// 写处理记录：处理人在本结点的暂存记录改写为本次记录，没有则新增；handledTime 为空即暂存
        /// </summary>
        private static void WriteHistory(WorkFlowData data, string nodeCode, string nodeName, DateTime? handledTime)
        {
            // DBNull stores the column as null, which is what marks a draft.
            object time = handledTime.HasValue ? (object)handledTime.Value : DBNull.Value;
            // The draft is looked up on the nodeCode argument, which for Retake is the target
            // node, not the current one.
            DataRow draft = LoadDraft(data.MessageId, nodeCode, data.UserId);
            if (draft != null)
            {
                // Reusing the draft row keeps one record per user and node, and its id stays the
                // same.
                CommonSrv.ExecuteNonQuery(
                    "update workflowhistory set nodename = @NodeName, note = @Note, handledtime = @HandledTime where id = @Id",
                    new Pair("@NodeName", nodeName), new Pair("@Note", data.Note ?? ""), new Pair("@HandledTime", time),
                    new Pair("@Id", draft["id"].ToString()));
                return;
            }
            // A new row gets a new id, and a null Note is stored as an empty string.
            CommonSrv.ExecuteNonQuery(
                "insert into workflowhistory (id, messageid, nodename, nodecode, handledby, handledtime, note) " +
                "values (@Id, @MessageId, @NodeName, @NodeCode, @HandledBy, @HandledTime, @Note)",
                new Pair("@Id", CommonSrv.GetID()), new Pair("@MessageId", data.MessageId),
                new Pair("@NodeName", nodeName), new Pair("@NodeCode", nodeCode),
                new Pair("@HandledBy", data.UserId), new Pair("@HandledTime", time), new Pair("@Note", data.Note ?? ""));
        }

        private static void MoveTo(string messageId, string nodeCode)
        {
            // Every move also sets status 1, including a move out of a draft flow (status 0).
            CommonSrv.ExecuteNonQuery("update messages set currentnode = @NodeCode, status = @Status where id = @Id",
                new Pair("@NodeCode", nodeCode), new Pair("@Status", STATUS_RUNNING), new Pair("@Id", messageId));
        }

        #endregion
    }
}
