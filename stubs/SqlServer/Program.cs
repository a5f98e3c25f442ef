// 代替 Microsoft SQL Server 的替身程序（stand-in for Microsoft SQL Server）：
// 在 127.0.0.1 上监听（端口见 appsettings.json），以 TDS 7.4 应答 Mono 的 System.Data.SqlClient，
// 每条语句经 Npgsql 交给 PostgreSQL 执行，结果按 TDS 令牌返回。
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn
{
	static class Program
	{
		static void Main()
		{
			var settings = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "appsettings.json"))).RootElement;
			int port = settings.GetProperty("Port").GetInt32();
			string connectionString = settings.GetProperty("ConnectionString").GetString();
			var listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.WriteLine("SQL Server 替身在 127.0.0.1:" + port + " 监听");
			while (true)
			{
				var client = listener.AcceptTcpClient();
				new Thread(() => new Session(client, connectionString).Run()) { IsBackground = true }.Start();
			}
		}
	}

	/// <summary>RPC 的一个参数</summary>
	sealed class RpcParam
	{
		public string Name;
		public bool Output;
		public ColumnType Type;
		public object Value;
	}

	/// <summary>一个客户端连接：对应一个 PostgreSQL 连接和至多一个事务</summary>
	sealed class Session
	{
		static readonly IsolationLevel[] Isolation = { IsolationLevel.ReadCommitted, IsolationLevel.ReadUncommitted,
			IsolationLevel.ReadCommitted, IsolationLevel.RepeatableRead, IsolationLevel.Serializable, IsolationLevel.Snapshot };

		readonly TcpClient client;
		readonly NetworkStream net;
		readonly string connectionString;
		NpgsqlConnection pg;
		NpgsqlTransaction tx;
		long txId;
		int packetSize = 4096;

		public Session(TcpClient client, string connectionString)
		{
			this.client = client;
			this.connectionString = connectionString;
			net = client.GetStream();
		}

		public void Run()
		{
			try
			{
				// ATTENTION（0x06）在 Mono 的客户端里要等当前应答读完才发出，此时只需回 DONE(attn)
				for (var msg = TdsMessage.Read(net); msg != null; msg = TdsMessage.Read(net))
				{
					var t = new Tds();
					if ((msg.Status & 0x18) != 0) Reset(msg.Status, t);
					switch (msg.Type)
					{
						case 0x12: TdsMessage.Write(net, 0x04, Tds.PreloginResponse(), packetSize); continue;
						case 0x10: Login(msg.Data, t); continue;
						case 0x06: t.DoneToken(Tds.Done, Tds.DoneAttn, 0, 0); break;
						default:
							try
							{
								// Only SQL batches, RPCs and transaction manager requests are
								// served here; any other message type that SQL Server would handle
								// is answered with error 50000.
								if (msg.Type == 0x01) Batch(msg.Data, t);
								else if (msg.Type == 0x03) Rpc(msg.Data, t);
								else if (msg.Type == 0x0E) TransactionRequest(msg.Data, t);
								else throw new NotSupportedException("不支持的 TDS 消息类型 0x" + msg.Type.ToString("X2"));
							}
							catch (NotSupportedException ex)
							{
								t = new Tds();
								t.Error(50000, 16, ex.Message);
								t.DoneToken(Tds.Done, Tds.DoneError, 0, 0);
							}
							break;
					}
					TdsMessage.Write(net, 0x04, t.ToArray(), packetSize);
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("连接中断：" + ex.Message);
			}
			finally
			{
				tx?.Dispose();
				pg?.Dispose();
				client.Dispose();
			}
		}

		/// <summary>连接池复用时客户端在包状态里要求 sp_reset_connection：回滚未结束的事务（0x10 表示保留事务）</summary>
		void Reset(byte status, Tds t)
		{
			// Only the open transaction is dropped, whereas SQL Server's connection reset also
			// clears session state such as temporary tables and SET options.
			if ((status & 0x08) != 0 && tx != null) { tx.Dispose(); tx = null; }
			t.EnvChange(18, Array.Empty<byte>(), Array.Empty<byte>());
		}

		/// <summary>LOGIN7：打开 PostgreSQL 连接，应答数据库、排序规则、LOGINACK 和包大小</summary>
		void Login(byte[] data, Tds t)
		{
			// Only the requested packet size and the database name are read from LOGIN7, so user
			// name and password are never checked, whereas SQL Server authenticates the login.
			var r = new TdsReader(data);
			r.Pos = 8;
			int requested = r.Int();
			r.Pos = 68;
			int dbOffset = r.UShort(), dbLength = r.UShort();
			string database = new TdsReader(data, dbOffset).Unicode(dbLength);
			try
			{
				pg = new NpgsqlConnection(connectionString);
				pg.Open();
			}
			catch (Exception ex)
			{
				t.Error(4060, 14, "无法连接 PostgreSQL：" + ex.Message);
				t.DoneToken(Tds.Done, Tds.DoneError, 0, 0);
				TdsMessage.Write(net, 0x04, t.ToArray(), packetSize);
				throw new IOException(ex.Message);
			}
			int size = requested >= 512 && requested <= 32767 ? requested : 4096;
			// The database name is only echoed back, and queries still run in the PostgreSQL
			// database named by the connection string, whereas SQL Server would switch to the
			// requested database.
			t.EnvChange(1, database.Length > 0 ? database : pg.Database, "master");
			t.EnvChange(7, Tds.Collation, Array.Empty<byte>());
			t.LoginAck();
			t.EnvChange(4, size.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture));
			t.DoneToken(Tds.Done, 0, 0, 0);
			TdsMessage.Write(net, 0x04, t.ToArray(), packetSize);
			packetSize = size;
		}

		void Batch(byte[] data, Tds t)
		{
			var r = new TdsReader(data);
			r.SkipAllHeaders();
			string sql = r.Unicode((data.Length - r.Pos) / 2);
			Execute(t, SqlRewriter.Rewrite(sql), new List<RpcParam>(), false, out _, out _);
		}

		/// <summary>RPC：sp_executesql（ProcID 10）或按名称调用的存储过程</summary>
		void Rpc(byte[] data, Tds t)
		{
			var r = new TdsReader(data);
			r.SkipAllHeaders();
			while (!r.AtEnd)
			{
				int nameLength = r.UShort();
				string name = nameLength == 0xFFFF ? null : r.Unicode(nameLength);
				int procId = name == null ? r.UShort() : 0;
				r.UShort(); // OptionFlags
				var ps = new List<RpcParam>();
				while (!r.AtEnd)
				{
					var p = new RpcParam { Name = r.BVarChar() };
					p.Output = (r.Byte() & 0x01) != 0;
					p.Value = r.Value(out p.Type);
					ps.Add(p);
					if (!r.AtEnd && (data[r.Pos] == 0xFF || data[r.Pos] == 0x80)) { r.Pos++; break; } // 下一个 RPC
				}

				bool ok; int status = 0;
				var firstRow = new Dictionary<string, object>();
				List<SqlRewriter.Statement> statements;
				List<RpcParam> values;
				if (procId == 10 || string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase))
				{
					statements = SqlRewriter.Rewrite((string)ps[0].Value);
					// The parameter declaration string in ps[1] is skipped, so PostgreSQL types
					// the values from context, whereas SQL Server types the parameters from that
					// declaration.
					values = ps.Skip(2).ToList();
					ok = Execute(t, statements, values, true, out _, out firstRow);
				}
				else if (name != null)
				{
					// CommandType.StoredProcedure：按参数顺序调用同名函数
					statements = SqlRewriter.Rewrite("exec " + name + " " + string.Join(",", ps.Select(p => p.Name)));
					// Arguments reach the function in the order the client sent them, whereas SQL
					// Server binds procedure parameters by name.
					values = ps;
					ok = Execute(t, statements, values, true, out status, out firstRow);
				}
				else
				{
					// SQL Server also accepts other system procedures by ProcID, such as those for
					// prepared statements, but only ProcID 10 is served here.
					t.Error(2812, 16, "不支持的系统过程 ProcID " + procId);
					ok = false; values = ps;
				}
				if (ok)
				{
					// 过程的整数结果作返回状态；输出参数取结果第一行的同名列，没有同名列时原样返回
					t.ReturnStatus(status);
					foreach (var p in values.Where(p => p.Output))
						t.ReturnValue(ps.IndexOf(p), p.Name, p.Type, firstRow.TryGetValue(p.Name.TrimStart('@'), out var v) ? v : p.Value);
				}
				t.DoneToken(Tds.DoneProc, (ushort)((ok ? 0 : Tds.DoneError) | (r.AtEnd ? 0 : Tds.DoneMore)), 0, 0);
			}
		}

		/// <summary>逐条执行语句，写出列信息、行和 DONE/DONEINPROC；出错时写 ERROR 并停止。返回是否全部成功</summary>
		bool Execute(Tds t, List<SqlRewriter.Statement> statements, List<RpcParam> ps, bool inProc, out int execResult,
			out Dictionary<string, object> firstRow)
		{
			execResult = 0;
			firstRow = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			byte doneToken = inProc ? Tds.DoneInProc : Tds.Done;
			for (int s = 0; s < statements.Count; s++)
			{
				var st = statements[s];
				ushort more = (ushort)(inProc || s < statements.Count - 1 ? Tds.DoneMore : 0);
				try
				{
					using var batch = new NpgsqlBatch(pg, tx);
					var command = new NpgsqlBatchCommand(st.Sql);
					foreach (var p in ps) command.Parameters.Add(Parameter(p));
					batch.BatchCommands.Add(command);
					long rows = 0;
					object first = null;
					bool hasColumns;
					using (var reader = batch.ExecuteReader())
					{
						hasColumns = reader.FieldCount > 0;
						if (hasColumns)
						{
							var cols = Columns(reader);
							t.ColMetadata(cols);
							var values = new object[cols.Count];
							while (reader.Read())
							{
								for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i);
								t.Row(cols, values);
								if (rows++ == 0)
								{
									first = values[0];
									for (int i = 0; i < values.Length; i++) firstRow[cols[i].Item1] = values[i];
								}
							}
						}
					}
					if (st.IsExec && (first is int || first is long || first is short))
					{
						execResult = Convert.ToInt32(first);
						t.DoneToken(doneToken, (ushort)(more | Tds.DoneCount), Tds.CmdExecute, execResult);
					}
					else switch (command.StatementType)
					{
						case Npgsql.StatementType.Insert: t.DoneToken(doneToken, (ushort)(more | Tds.DoneCount), Tds.CmdInsert, (long)command.Rows); break;
						case Npgsql.StatementType.Update: t.DoneToken(doneToken, (ushort)(more | Tds.DoneCount), Tds.CmdUpdate, (long)command.Rows); break;
						case Npgsql.StatementType.Delete: t.DoneToken(doneToken, (ushort)(more | Tds.DoneCount), Tds.CmdDelete, (long)command.Rows); break;
						default: t.DoneToken(doneToken, (ushort)(more | (hasColumns ? Tds.DoneCount : 0)), Tds.CmdSelect, rows); break;
					}
				}
				catch (Exception ex)
				{
					string message = ex is PostgresException pe ? pe.MessageText : ex.Message;
					Console.Error.WriteLine("语句失败：" + message + "\n  " + st.Sql);
					// Every PostgreSQL error goes out as number 50000, class 16, so
					// SqlException.Number never carries one of SQL Server's own error numbers.
					t.Error(50000, 16, message);
					if (!inProc) t.DoneToken(Tds.Done, Tds.DoneError, 0, 0);
					return false;
				}
			}
			if (statements.Count == 0 && !inProc) t.DoneToken(Tds.Done, 0, 0, 0);
			return true;
		}

		/// <summary>参数值一律以 unknown 类型的文本交给 PostgreSQL，由它按上下文推断（如字符串与 int 列比较）</summary>
		static NpgsqlParameter Parameter(RpcParam p)
		{
			if (p.Value is byte[] bytes) return new NpgsqlParameter(p.Name, NpgsqlDbType.Bytea) { Value = bytes };
			object v = p.Value is DBNull ? DBNull.Value
				: p.Value is bool b ? (b ? "1" : "0")
				: p.Value is double d ? d.ToString("R", CultureInfo.InvariantCulture)
				: (object)Tds.Text(p.Value);
			return new NpgsqlParameter(p.Name, NpgsqlDbType.Unknown) { Value = v };
		}

		/// <summary>PostgreSQL 列类型 → TDS 列类型</summary>
		static List<(string, ColumnType)> Columns(NpgsqlDataReader reader)
		{
			var cols = new List<(string, ColumnType)>();
			foreach (var c in reader.GetColumnSchema())
			{
				string type = c.DataTypeName;
				ColumnType ct;
				if (type == "smallint" || type == "integer") ct = ColumnType.Int;
				else if (type == "bigint") ct = ColumnType.BigInt;
				else if (type == "real" || type == "double precision") ct = ColumnType.Float;
				else if (type.StartsWith("numeric")) ct = c.NumericScale.HasValue && c.NumericPrecision is int p && p <= 38 ? ColumnType.Decimal(p, c.NumericScale.Value) : ColumnType.Float;
				else if (type == "boolean") ct = ColumnType.Bit;
				else if (type.StartsWith("timestamp") || type == "date") ct = ColumnType.DateTime;
				else if (type == "bytea") ct = ColumnType.VarBinaryMax;
				else if ((type.StartsWith("character") || type.StartsWith("varchar")) && c.ColumnSize is int size && size > 0) ct = ColumnType.NVarChar(size);
				else ct = ColumnType.NVarChar(int.MaxValue);
				cols.Add((c.ColumnName, ct));
			}
			return cols;
		}

		/// <summary>事务管理请求：开始（5）、提交（7）、回滚（8）；事务描述符在 ENVCHANGE 8/9/10 里返回</summary>
		void TransactionRequest(byte[] data, Tds t)
		{
			var r = new TdsReader(data);
			r.SkipAllHeaders();
			int request = r.UShort();
			var descriptor = BitConverter.GetBytes(txId);
			try
			{
				switch (request)
				{
					case 5:
						int level = r.Byte();
						tx?.Dispose();
						tx = pg.BeginTransaction(level < Isolation.Length ? Isolation[level] : IsolationLevel.ReadCommitted);
						t.EnvChange(8, BitConverter.GetBytes(++txId), Array.Empty<byte>());
						break;
					case 7:
						if (tx == null) break;
						try { tx.Commit(); }
						finally { tx.Dispose(); tx = null; }
						t.EnvChange(9, Array.Empty<byte>(), descriptor);
						break;
					case 8:
						if (tx == null) break;
						try { tx.Rollback(); }
						finally { tx.Dispose(); tx = null; }
						t.EnvChange(10, Array.Empty<byte>(), descriptor);
						break;
					default:
						t.Error(628, 16, "不支持的事务请求 " + request);
						t.DoneToken(Tds.Done, Tds.DoneError, 0, 0);
						return;
				}
				t.DoneToken(Tds.Done, 0, 0, 0);
			}
			catch (NpgsqlException ex)
			{
				t.EnvChange(10, Array.Empty<byte>(), descriptor);
				t.Error(50000, 16, ex is PostgresException pe ? pe.MessageText : ex.Message);
				t.DoneToken(Tds.Done, Tds.DoneError, 0, 0);
			}
		}
	}
}
