// 代替 Microsoft SQL Server 的替身程序（stand-in for Microsoft SQL Server）：
// 把程序发出的 T-SQL 改写成 PostgreSQL 能执行的语句。只改这几种写法：
// exec/execute 过程 参数 → select * from 过程(参数)；[方括号] → 小写标识符（user、group 加双引号）；
// from/update/into/join 之后裸写的 User、group → "user"、"group"；top N → limit N；
// like 字符串里的 [%]、[_]、[[] → \%、\_、[。
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
	static class SqlRewriter
	{
		public sealed class Statement
		{
			public string Sql;
			public bool IsExec;   // 由 exec 改写而来：非查询时以过程的整数结果作受影响行数
		}

		static readonly HashSet<string> TableKeywords = new HashSet<string> { "from", "update", "into", "join" };
		static readonly Regex Exec = new Regex(@"^\s*exec(?:ute)?\s+((?:""[^""]*""|[^\s""(])+)(.*?)\s*$",
			RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>按顶层的 ; 拆成多条语句并逐条改写</summary>
		public static List<Statement> Rewrite(string tsql)
		{
			var result = new List<Statement>();
			var sb = new StringBuilder();
			string first = null, prev = null, limit = null;
			int i = 0, n = tsql.Length;
			while (true)
			{
				if (i >= n || tsql[i] == ';')
				{
					if (first != null) result.Add(Finish(sb.ToString(), first, limit));
					if (i >= n) break;
					sb.Clear(); first = prev = limit = null; i++;
					continue;
				}
				char c = tsql[i];
				if (c == '\'')
				{
					int end = i + 1;
					while (end < n && (tsql[end] != '\'' || (end + 1 < n && tsql[end + 1] == '\''))) end += tsql[end] == '\'' ? 2 : 1;
					string body = tsql.Substring(i + 1, System.Math.Min(end, n) - i - 1);
					if (prev == "like") body = LikePattern(body);
					sb.Append('\'').Append(body).Append('\'');
					i = end + 1; prev = "'"; first ??= "'";
				}
				else if (c == '[')
				{
					int end = tsql.IndexOf(']', i);
					if (end < 0) end = n;
					sb.Append(Identifier(tsql.Substring(i + 1, end - i - 1)));
					i = end + 1; prev = "]"; first ??= "]";
				}
				else if (c == '"')
				{
					int end = tsql.IndexOf('"', i + 1);
					if (end < 0) end = n - 1;
					sb.Append(tsql, i, end - i + 1);
					i = end + 1; prev = "\""; first ??= "\"";
				}
				else if (c == '-' && i + 1 < n && tsql[i + 1] == '-')
				{
					int end = tsql.IndexOf('\n', i);
					if (end < 0) end = n;
					sb.Append(tsql, i, end - i); i = end;
				}
				else if (c == '/' && i + 1 < n && tsql[i + 1] == '*')
				{
					int end = tsql.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
					end = end < 0 ? n : end + 2;
					sb.Append(tsql, i, end - i); i = end;
				}
				else if (char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#')
				{
					int end = i;
					while (end < n && (char.IsLetterOrDigit(tsql[end]) || tsql[end] == '_' || tsql[end] == '@' || tsql[end] == '#' || tsql[end] == '$')) end++;
					string word = tsql.Substring(i, end - i), lower = word.ToLowerInvariant();
					i = end;
					// Only a literal count directly after select or distinct becomes a limit; a
					// form such as top (N) is passed on unchanged.
					if (lower == "top" && (prev == "select" || prev == "distinct"))
					{
						var m = Regex.Match(tsql.Substring(i), @"^\s+(\d+)");
						if (m.Success) { limit = m.Groups[1].Value; i += m.Length; continue; }
					}
					// User and group are quoted only right after from, update, into or join;
					// elsewhere, as in a column list, they stay bare.
					if ((lower == "user" || lower == "group") && prev != null && TableKeywords.Contains(prev))
						sb.Append('"').Append(lower).Append('"');
					else
						sb.Append(word);
					prev = lower; first ??= lower;
				}
				else
				{
					sb.Append(c); i++;
					if (!char.IsWhiteSpace(c)) { prev = c.ToString(); first ??= prev; }
				}
			}
			return result;
		}

		static Statement Finish(string sql, string first, string limit)
		{
			if (limit != null) sql = sql.TrimEnd() + " limit " + limit;
			if (first != "exec" && first != "execute") return new Statement { Sql = sql };
			var m = Exec.Match(sql);
			return new Statement { Sql = "select * from " + m.Groups[1].Value + "(" + m.Groups[2].Value.Trim() + ")", IsExec = true };
		}

		/// <summary>[名称] → 小写名称；user、group 和不是普通标识符的名称加双引号</summary>
		public static string Identifier(string name)
		{
			string lower = name.ToLowerInvariant();
			bool plain = Regex.IsMatch(lower, "^[a-z_][a-z0-9_$]*$") && lower != "user" && lower != "group";
			return plain ? lower : "\"" + lower.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>T-SQL 的 like 方括号转义换成 PostgreSQL 的反斜杠转义（原有的 \ 先变成 \\）</summary>
		static string LikePattern(string body) =>
			body.Replace("\\", "\\\\").Replace("[[]", "[").Replace("[%]", "\\%").Replace("[_]", "\\_");
	}
}
