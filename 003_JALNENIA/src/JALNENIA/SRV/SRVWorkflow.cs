using System;
using System.Collections.Generic;
using System.Data;
using AldaRia.Dal;

namespace JALNENIA.SRV
{
    /// <summary>
    /// 工作流服务：流程消息 messages、结点 nodes、处理记录 workflowhistory。
    /// 一个流程的结点按编码顺序排列，提交到下一结点，最后一个结点为结束结点；
    /// 处理人在结点上暂存的意见是该结点一条未填处理时间的处理记录。
    /// </summary>
    public class SRVWorkflow
    {
        /// <summary>
        /// “我最近处理的”虚拟结点：从此处打开的流程只能取回
        /// </summary>
        public const string USER_RECENT_NODE = "USER_RECENT";

        private const int ERR_NO_MESSAGE = 401;        // 流程不存在
        private const int ERR_NOT_CURRENT = 402;       // 不是流程的当前结点
        private const int ERR_FINISHED = 403;          // 流程已结束或已作废
        private const int ERR_NO_TARGET = 404;         // 目标结点不存在
        private const int ERR_NO_PREVIEW = 405;        // 没有可退回的结点
        private const int ERR_NOT_HANDLER = 406;       // 上一结点不是本人处理，不能取回
        private const int ERR_COMMIT = 501;            // 提交时写数据库失败

        private const int STATUS_DONE = 2;

        #region 查询

        private static DataRow LoadMessage(string messageId)
        {
            DataTable dt = CommonSrv.ExecuteQuery("select * from messages where id = @Id", new Pair("@Id", messageId));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        private static DataTable LoadNodes(string messageId)
        {
            return CommonSrv.ExecuteQuery("select code, name from nodes where messageid = @MessageId order by code",
                new Pair("@MessageId", messageId));
        }

        /// <summary>
        /// 最近一条已处理的记录（退回、取回的依据）
        /// </summary>
        private static DataRow LastHandled(string messageId)
        {
            DataTable dt = CommonSrv.ExecuteQuery(
                "select * from workflowhistory where messageid = @MessageId and handledtime is not null order by handledtime desc",
                new Pair("@MessageId", messageId));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        /// <summary>
        /// 处理人在结点上暂存的记录
        /// </summary>
        private static DataRow LoadDraft(string messageId, string nodeCode, string userId)
        {
            DataTable dt = CommonSrv.ExecuteQuery(
                "select * from workflowhistory where messageid = @MessageId and nodecode = @NodeCode and handledby = @UserId and handledtime is null",
                new Pair("@MessageId", messageId), new Pair("@NodeCode", nodeCode), new Pair("@UserId", userId));
            return (dt == null || dt.Rows.Count == 0) ? null : dt.Rows[0];
        }

        private static WorkFlowNode ToNode(DataRow row)
        {
            WorkFlowNode node = new WorkFlowNode();
            node.Code = row["code"].ToString();
            node.Name = row["name"].ToString();
            return node;
        }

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
        /// 载入流程在当前结点上的数据
        /// </summary>
        /// <param name="messageId">流程消息 Id</param>
        /// <param name="nodeCode">打开流程的结点；流程的当前结点以 messages.currentnode 为准</param>
        /// <param name="userId">处理人</param>
        public static WorkFlowNodeData Load(string messageId, string nodeCode, string userId)
        {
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
            if (index + 1 < nodes.Rows.Count)
                data.Targets.Add(ToNode(nodes.Rows[index + 1]));
            else
                data.Current.Type = WorkFlowNode.END_NODE_TYPE;

            DataRow last = LastHandled(messageId);
            if (last != null && last["nodecode"].ToString() != current)
            {
                data.Preview = new WorkFlowNode();
                data.Preview.Code = last["nodecode"].ToString();
                data.Preview.Name = last["nodename"].ToString();
            }

            DataRow draft = LoadDraft(messageId, current, userId);
            if (draft != null) data.Comment = draft["note"].ToString();
            if (data.MessageStatus >= STATUS_DONE)
                data.Current.Status = 3;
            else
                data.Current.Status = draft != null ? 2 : 1;
            return data;
        }

        #endregion

        #region 判断

        public static bool AllowCommit(string messageId, string nodeCode, string userId)
        {
            DataRow message = LoadMessage(messageId);
            return message != null && MessageStatus(message) < STATUS_DONE
                && message["currentnode"].ToString() == nodeCode;
        }

        public static bool AllowRollback(string messageId, string nodeCode, string userId)
        {
            return AllowCommit(messageId, nodeCode, userId) && Load(messageId, nodeCode, userId).Preview != null;
        }

        /// <summary>
        /// 上一结点由本人处理、流程尚未结束时可以取回
        /// </summary>
        public static bool AllowGetBack(string messageId, string nodeCode, string userId)
        {
            DataRow message = LoadMessage(messageId);
            if (message == null || MessageStatus(message) >= STATUS_DONE) return false;
            DataRow last = LastHandled(messageId);
            return last != null && last["handledby"].ToString() == userId
                && last["nodecode"].ToString() != message["currentnode"].ToString();
        }

        #endregion

        #region 处理

        /// <summary>
        /// 按模板新建流程：复制模板的结点，从起始结点开始。MessageId 为空时新建 Id 并写回。
        /// </summary>
        /// <returns>1 成功；401 模板不存在</returns>
        public static int Create(WorkFlowData data)
        {
            DataRow template = LoadMessage(data.TemplateId);
            if (template == null) return ERR_NO_MESSAGE;
            if (string.IsNullOrEmpty(data.MessageId)) data.MessageId = CommonSrv.GetID();

            CommonSrv.ExecuteNonQuery(
                "insert into messages (id, name, initnode, istemplate, wftype, currentnode, status, sender, createtime) " +
                "select @Id, name, initnode, 0, wftype, initnode, 0, @Sender, @CreateTime from messages where id = @TemplateId",
                new Pair("@Id", data.MessageId), new Pair("@Sender", data.UserId),
                new Pair("@CreateTime", DateTime.Now), new Pair("@TemplateId", data.TemplateId));
            CommonSrv.ExecuteNonQuery(
                "insert into nodes (messageid, code, name) select @Id, code, name from nodes where messageid = @TemplateId",
                new Pair("@Id", data.MessageId), new Pair("@TemplateId", data.TemplateId));
            data.NodeCode = template["initnode"].ToString();
            return 1;
        }

        /// <summary>
        /// 提交：记下处理意见，流程转到目标结点（空为下一结点）；在结束结点提交则流程结束。
        /// </summary>
        /// <returns>1 已转到目标结点；2 流程结束；4xx/501 错误</returns>
        public static int Commit(WorkFlowData data)
        {
            WorkFlowNodeData node;
            int check = CheckCurrent(data, out node);
            if (check != 0) return check;

            string target = data.TargetNode;
            if (string.IsNullOrEmpty(target) && node.Targets.Count > 0) target = node.Targets[0].Code;
            if (!string.IsNullOrEmpty(target) && IndexOfNode(LoadNodes(data.MessageId), target) < 0) return ERR_NO_TARGET;

            try
            {
                WriteHistory(data, node.Current, DateTime.Now);
                if (string.IsNullOrEmpty(target))
                {
                    CommonSrv.ExecuteNonQuery("update messages set status = @Status where id = @Id",
                        new Pair("@Status", STATUS_DONE), new Pair("@Id", data.MessageId));
                    return 2;
                }
                MoveTo(data.MessageId, target);
                return 1;
            }
            catch (Exception)
            {
                return ERR_COMMIT;
            }
        }

        /// <summary>
        /// 暂存：在当前结点记下处理意见，不转结点
        /// </summary>
        public static int Save(WorkFlowData data)
        {
            WorkFlowNodeData node;
            int check = CheckCurrent(data, out node);
            if (check != 0) return check;
            WriteHistory(data, node.Current, null);
            return 1;
        }

        /// <summary>
        /// 退回到目标结点（上一处理结点）
        /// </summary>
        public static int Rollback(WorkFlowData data)
        {
            WorkFlowNodeData node;
            int check = CheckCurrent(data, out node);
            if (check != 0) return check;
            if (node.Preview == null || IndexOfNode(LoadNodes(data.MessageId), data.TargetNode) < 0) return ERR_NO_PREVIEW;

            WriteHistory(data, node.Current, DateTime.Now);
            MoveTo(data.MessageId, data.TargetNode);
            return 1;
        }

        /// <summary>
        /// 取回：上一结点的处理人把流程取回到该结点
        /// </summary>
        public static int Retake(WorkFlowData data)
        {
            DataRow message = LoadMessage(data.MessageId);
            if (message == null) return ERR_NO_MESSAGE;
            if (MessageStatus(message) >= STATUS_DONE) return ERR_FINISHED;
            if (!AllowGetBack(data.MessageId, data.NodeCode, data.UserId)) return ERR_NOT_HANDLER;

            DataRow last = LastHandled(data.MessageId);
            MoveTo(data.MessageId, last["nodecode"].ToString());
            return 1;
        }

        /// <summary>
        /// 错误码的提示文字
        /// </summary>
        public static string GetErrorMessage(int code)
        {
            switch (code)
            {
                case ERR_NO_MESSAGE: return "流程不存在！";
                case ERR_NOT_CURRENT: return "流程已不在本结点，不能处理！";
                case ERR_FINISHED: return "流程已结束，不能处理！";
                case ERR_NO_TARGET: return "目标结点不存在！";
                case ERR_NO_PREVIEW: return "没有可退回的结点！";
                case ERR_NOT_HANDLER: return "上一结点不是您处理的，不能取回！";
                case ERR_COMMIT: return "提交失败！";
                default: return string.Format("流程处理错误（{0}）！", code);
            }
        }

        /// <summary>
        /// 检查流程存在、未结束且仍在 data.NodeCode 结点
        /// </summary>
        private static int CheckCurrent(WorkFlowData data, out WorkFlowNodeData node)
        {
            node = null;
            DataRow message = LoadMessage(data.MessageId);
            if (message == null) return ERR_NO_MESSAGE;
            if (MessageStatus(message) >= STATUS_DONE) return ERR_FINISHED;
            if (message["currentnode"].ToString() != data.NodeCode) return ERR_NOT_CURRENT;
            node = Load(data.MessageId, data.NodeCode, data.UserId);
            return 0;
        }

        /// <summary>
        /// 写处理记录：处理人在本结点的暂存记录改写为本次记录，没有则新增；handledTime 为空即暂存
        /// </summary>
        private static void WriteHistory(WorkFlowData data, WorkFlowNode current, DateTime? handledTime)
        {
            object time = handledTime.HasValue ? (object)handledTime.Value : DBNull.Value;
            DataRow draft = LoadDraft(data.MessageId, current.Code, data.UserId);
            if (draft != null)
            {
                CommonSrv.ExecuteNonQuery("update workflowhistory set note = @Note, handledtime = @HandledTime where id = @Id",
                    new Pair("@Note", data.Note ?? ""), new Pair("@HandledTime", time), new Pair("@Id", draft["id"].ToString()));
                return;
            }
            CommonSrv.ExecuteNonQuery(
                "insert into workflowhistory (id, messageid, nodename, nodecode, handledby, handledtime, note) " +
                "values (@Id, @MessageId, @NodeName, @NodeCode, @HandledBy, @HandledTime, @Note)",
                new Pair("@Id", CommonSrv.GetID()), new Pair("@MessageId", data.MessageId),
                new Pair("@NodeName", current.Name), new Pair("@NodeCode", current.Code),
                new Pair("@HandledBy", data.UserId), new Pair("@HandledTime", time), new Pair("@Note", data.Note ?? ""));
        }

        private static void MoveTo(string messageId, string nodeCode)
        {
            CommonSrv.ExecuteNonQuery("update messages set currentnode = @NodeCode, status = 1 where id = @Id",
                new Pair("@NodeCode", nodeCode), new Pair("@Id", messageId));
        }

        #endregion
    }
}
