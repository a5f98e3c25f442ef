/*
 * Static lookups that each build one SQL text from escaped, quoted parameters and return a single
 * string from CommonSrv.ExecuteScalarStr. Together they read ids, codes and numbers from the zbgg,
 * zbgg_bd, nodes, messages and bj tables.
 */
using System;
namespace JALNENIA.SRV
{
	public class SRVWorkFlowInfo
	{
		/// <summary>
		/// Doubles single quotes so a value stays inside its literal: "a'b" becomes "a''b". A null
		/// stays null, and concatenating null into the query yields the empty literal ''.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Also wraps [, % and _ in brackets so they match literally inside LIKE. '[' is handled
		/// first; otherwise the brackets added around % and _ would be escaped again. Example:
		/// "5%_[x" becomes "5[%][_][[]x".
		/// </summary>
		private static string EscapeLike(string value)
		{
			return value == null ? null : value.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
		}

		/// <summary>
        /// 根据流程id取得发布国际文件--公布：公示更改内容的通知文件id
		/// </summary>
		/// <param name="messageid"></param>
		/// <returns></returns>
		public static string GetGgbhBYMessageId_Second(string messageid)
		{
			string strSql="select ggbh from zbgg_bd where id='"+EscapeSql(messageid)+"'";
			return CommonSrv.ExecuteScalarStr(strSql);
		}

		/// <summary>
		/// 根据公告编号得到其相关流程
		/// </summary>
		/// <param name="ggbh"></param>
		/// <returns></returns>
		public static string GetMessageIdByGgbh(string ggbh)
		{
			string strSql="select messageid from zbgg where id='"+EscapeSql(ggbh)+"'";
			return CommonSrv.ExecuteScalarStr(strSql);
		}
		/// <summary>
		/// 根据节点名称得到其相关流向
		/// </summary>
		/// <param name="messageid"></param>
		/// <param name="nodeName"></param>
		/// <returns></returns>
		public static string GetCodeByName(string messageid,string nodeName)
		{
			// Matches the node name exactly, unlike GetNodeCode.
			string strSql="select code from nodes where messageid='"+EscapeSql(messageid)+"' and name='"+EscapeSql(nodeName)+"'";
			return CommonSrv.ExecuteScalarStr(strSql);
		}

		/// <summary>
		/// 根据流程得到首节点名称
		/// </summary>
		/// <param name="messageid"></param>
		/// <returns></returns>
		public static string GetFirstNode(string messageid)
		{
			string strSql="select InitNode from messages where id='"+EscapeSql(messageid)+"'";
			return CommonSrv.ExecuteScalarStr(strSql);
		}

		/// <summary>
		/// 根据节点名称和流程id得到节点Code
		/// </summary>
		/// <param name="name"></param>
		/// <param name="msgId"></param>
		/// <returns></returns>
		public static string GetNodeCode(string name,string msgId)
		{
			// Uses a substring match on the name; when several nodes match, "top 1 … order by
			// code" returns the first code in sort order.
			string strSql="select top 1 code from nodes where messageid='"+EscapeSql(msgId)+"' and name like '%"+EscapeLike(name)+"%' order by code";
			return CommonSrv.ExecuteScalarStr(strSql);
		}
		
		/// <summary>
		/// 根据公告编号得到发布方式
		/// </summary>
		/// <param name="ggbh"></param>
		/// <returns></returns>
		public static string GetFbfsByGgbh(string ggbh)
		{
			string strSql="select fbfs from zbgg where id='"+EscapeSql(ggbh)+"'";
			return CommonSrv.ExecuteScalarStr(strSql);
		}
		/// <summary>
		/// 根据流程取得标记号
		/// </summary>
		/// <param name="msgId"></param>
		/// <returns></returns>
		public static string GetBjbh(string msgId)
		{
			// Queries by messageid, while the other zbgg lookups use id.
			string strSql="select bjbh from zbgg where messageid='"+EscapeSql(msgId)+"'";
			return CommonSrv.ExecuteScalarStr(strSql);
		}
		/// <summary>
		/// 根据标记号 得到Id
		/// </summary>
		/// <param name="bjbh"></param>
		/// <returns></returns>
		public static string GetBjId(string bjbh)
		{
			string strSql="select id from bj  where bjbh='"+EscapeSql(bjbh)+"'";
			return CommonSrv.ExecuteScalarStr(strSql);
		}
	}
}
