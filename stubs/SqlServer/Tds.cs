// 代替 Microsoft SQL Server 的替身程序（stand-in for Microsoft SQL Server）：
// TDS 7.4 的包、请求字段与应答令牌的读写，只含 Mono 的 System.Data.SqlClient 用到的部分。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
	/// <summary>一条完整的 TDS 消息（多个包拼接后的内容）</summary>
	sealed class TdsMessage
	{
		public byte Type;
		public byte Status;   // 第一个包的状态位（0x08/0x10 为重置连接）
		public byte[] Data;

		/// <summary>读取到 EOM 为止的一条消息；连接关闭时返回 null</summary>
		public static TdsMessage Read(Stream s)
		{
			var header = new byte[8];
			var body = new MemoryStream();
			TdsMessage msg = null;
			while (true)
			{
				if (!ReadFull(s, header, 8)) return null;
				int len = (header[2] << 8) | header[3];
				var part = new byte[len - 8];
				if (!ReadFull(s, part, part.Length)) return null;
				if (msg == null) msg = new TdsMessage { Type = header[0], Status = header[1] };
				body.Write(part, 0, part.Length);
				if ((header[1] & 0x01) != 0) break;
			}
			msg.Data = body.ToArray();
			return msg;
		}

		static bool ReadFull(Stream s, byte[] buf, int count)
		{
			int got = 0;
			while (got < count)
			{
				int n = s.Read(buf, got, count - got);
				if (n <= 0) return false;
				got += n;
			}
			return true;
		}

		/// <summary>把应答切成不超过 packetSize 的包写出，最后一包带 EOM</summary>
		public static void Write(Stream s, byte type, byte[] data, int packetSize)
		{
			int room = packetSize - 8, offset = 0;
			byte packetId = 1;
			do
			{
				int n = Math.Min(room, data.Length - offset);
				bool last = offset + n == data.Length;
				var packet = new byte[n + 8];
				packet[0] = type;
				packet[1] = (byte)(last ? 0x01 : 0x00);
				packet[2] = (byte)((n + 8) >> 8);
				packet[3] = (byte)(n + 8);
				// Bytes 4 and 5 of the header stay zero, where SQL Server puts the session's SPID.
				packet[6] = packetId++;
				Buffer.BlockCopy(data, offset, packet, 8, n);
				s.Write(packet, 0, packet.Length);
				offset += n;
			} while (offset < data.Length);
			s.Flush();
		}
	}

	/// <summary>请求内容的顺序读取（小端）</summary>
	sealed class TdsReader
	{
		readonly byte[] b;
		public int Pos;

		public TdsReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
		public bool AtEnd => Pos >= b.Length;
		public byte Byte() => b[Pos++];
		public ushort UShort() { var v = BitConverter.ToUInt16(b, Pos); Pos += 2; return v; }
		public int Int() { var v = BitConverter.ToInt32(b, Pos); Pos += 4; return v; }
		public uint UInt() { var v = BitConverter.ToUInt32(b, Pos); Pos += 4; return v; }
		public long Long() { var v = BitConverter.ToInt64(b, Pos); Pos += 8; return v; }
		public byte[] Bytes(int n) { var v = new byte[n]; Buffer.BlockCopy(b, Pos, v, 0, n); Pos += n; return v; }
		public string Unicode(int chars) { var v = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return v; }
		public string BVarChar() => Unicode(Byte());

		/// <summary>跳过 ALL_HEADERS（TDS 7.2 起 SQL 批、RPC 与事务请求都带）</summary>
		public void SkipAllHeaders() { int total = BitConverter.ToInt32(b, Pos); Pos += total; }

		/// <summary>
		/// 读 RPC 参数的 TYPE_INFO 与值，值转成 CLR 对象（NULL 为 DBNull）。
		/// 类型为客户端发来的那些：INTN、FLTN、BITN、DATETIMN、DECIMALN/NUMERICN、NVARCHAR/NCHAR（含 MAX 的 PLP）、
		/// VARCHAR/CHAR、VARBINARY/BINARY。
		/// </summary>
		public object Value(out ColumnType type)
		{
			byte t = Byte();
			type = new ColumnType { Tds = t };
			switch (t)
			{
				case 0x26: // INTN
				{
					type.Length = Byte();
					int n = Byte();
					if (n == 0) return DBNull.Value;
					if (n == 1) return (int)Byte();
					if (n == 2) return (int)(short)UShort();
					if (n == 4) return Int();
					return Long();
				}
				case 0x6D: // FLTN
				{
					type.Length = Byte();
					int n = Byte();
					if (n == 0) return DBNull.Value;
					if (n == 4) { var f = BitConverter.ToSingle(b, Pos); Pos += 4; return (double)f; }
					var d = BitConverter.ToDouble(b, Pos); Pos += 8; return d;
				}
				case 0x68: // BITN
				{
					type.Length = Byte();
					int n = Byte();
					return n == 0 ? DBNull.Value : (object)(Byte() != 0);
				}
				case 0x6F: // DATETIMN
				{
					type.Length = Byte();
					int n = Byte();
					if (n == 0) return DBNull.Value;
					if (n == 4) { int days = UShort(); int mins = UShort(); return Tds.Epoch.AddDays(days).AddMinutes(mins); }
					int d = Int(); uint ticks = UInt(); // 1/300 秒，像 SqlClient 一样取到毫秒
					return Tds.Epoch.AddDays(d).AddMilliseconds((long)(ticks * 10 / 3.0 + 0.5));
				}
				case 0x6A: case 0x6C: // DECIMALN / NUMERICN
				{
					type.Length = Byte(); type.Precision = Byte(); type.Scale = Byte();
					int n = Byte();
					if (n == 0) return DBNull.Value;
					bool positive = Byte() == 1;
					var mag = System.Numerics.BigInteger.Zero;
					var raw = Bytes(n - 1);
					for (int i = raw.Length - 1; i >= 0; i--) mag = mag * 256 + raw[i];
					var dec = (decimal)mag / (decimal)System.Numerics.BigInteger.Pow(10, type.Scale);
					return positive ? dec : -dec;
				}
				case 0xE7: case 0xEF: case 0xA7: case 0xAF: // NVARCHAR / NCHAR / VARCHAR / CHAR
				case 0xA5: case 0xAD:                       // VARBINARY / BINARY
				{
					type.Length = UShort();
					bool text = t != 0xA5 && t != 0xAD;
					if (text) type.Collation = Bytes(5);
					byte[] raw = type.Length == 0xFFFF ? Plp() : ShortLenBytes();
					if (raw == null) return DBNull.Value;
					if (!text) return raw;
					// Single-byte text is decoded as Latin-1 whatever the collation bytes say,
					// whereas SQL Server would use that collation's code page.
					return t == 0xE7 || t == 0xEF ? Encoding.Unicode.GetString(raw) : Encoding.Latin1.GetString(raw);
				}
				default:
					// Types that SQL Server accepts but this reader does not, such as
					// uniqueidentifier or datetime2, end here, and Session.Run turns the exception
					// into error 50000.
					throw new NotSupportedException("参数类型 0x" + t.ToString("X2") + " 不受支持");
			}
		}

		byte[] ShortLenBytes()
		{
			int n = UShort();
			return n == 0xFFFF ? null : Bytes(n);
		}

		byte[] Plp()
		{
			long total = Long();
			if (total == -1) return null; // PLP_NULL
			var ms = new MemoryStream();
			for (int n = Int(); n != 0; n = Int()) ms.Write(Bytes(n), 0, n);
			return ms.ToArray();
		}
	}

	/// <summary>结果列或参数的 TDS 类型</summary>
	sealed class ColumnType
	{
		public byte Tds;        // 0x26 INTN, 0x6D FLTN, 0x68 BITN, 0x6F DATETIMN, 0x6A DECIMALN, 0xE7 NVARCHAR, 0xA5 VARBINARY …
		public int Length;      // INTN/FLTN 的字节数，NVARCHAR 的字节数（0xFFFF 表示 MAX，按 PLP 传送）
		public byte Precision, Scale;
		public byte[] Collation;

		public bool IsPlp => (Tds == 0xE7 || Tds == 0xA5) && Length == 0xFFFF;
		public static ColumnType Int => new ColumnType { Tds = 0x26, Length = 4 };
		public static ColumnType BigInt => new ColumnType { Tds = 0x26, Length = 8 };
		public static ColumnType Float => new ColumnType { Tds = 0x6D, Length = 8 };
		public static ColumnType Bit => new ColumnType { Tds = 0x68, Length = 1 };
		public static ColumnType DateTime => new ColumnType { Tds = 0x6F, Length = 8 };
		public static ColumnType Decimal(int p, int s) => new ColumnType { Tds = 0x6A, Length = 17, Precision = (byte)p, Scale = (byte)s };
		public static ColumnType NVarChar(int chars) => new ColumnType { Tds = 0xE7, Length = chars <= 4000 ? chars * 2 : 0xFFFF };
		public static ColumnType VarBinaryMax => new ColumnType { Tds = 0xA5, Length = 0xFFFF };
	}

	/// <summary>应答令牌流的拼写（小端）</summary>
	sealed class Tds
	{
		public static readonly DateTime Epoch = new DateTime(1900, 1, 1);
		// SQL_Latin1_General_CP1_CI_AS：LCID 0x0409，忽略大小写/假名/全半角，SortId 52
		public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

		public const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
		public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
		public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5, CmdExecute = 0xE0;

		readonly MemoryStream ms = new MemoryStream();
		readonly BinaryWriter w;

		public Tds() { w = new BinaryWriter(ms, Encoding.Unicode); }
		public byte[] ToArray() => ms.ToArray();

		void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
		void BVarByte(byte[] v) { w.Write((byte)v.Length); w.Write(v); }

		/// <summary>PRELOGIN 应答：版本 15.0.2000，加密 NOT_SUP（0x02），不用实例名与 MARS</summary>
		public static byte[] PreloginResponse()
		{
			byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
			byte[] tokens = { 0x00, 0x01, 0x02, 0x04 }; // VERSION, ENCRYPTION, INSTOPT, MARS
			var ms = new MemoryStream();
			int offset = tokens.Length * 5 + 1;
			for (int i = 0; i < tokens.Length; i++)
			{
				ms.WriteByte(tokens[i]);
				ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
				ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
				offset += values[i].Length;
			}
			ms.WriteByte(0xFF);
			foreach (var v in values) ms.Write(v, 0, v.Length);
			return ms.ToArray();
		}

		public void EnvChange(byte type, string newValue, string oldValue)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2));
			w.Write(type); BVarChar(newValue); BVarChar(oldValue);
		}

		/// <summary>类型 7 排序规则、8/9/10 事务开始/提交/回滚、18 重置连接</summary>
		public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(1 + 1 + newValue.Length + 1 + oldValue.Length));
			w.Write(type); BVarByte(newValue); BVarByte(oldValue);
		}

		/// <summary>LOGINACK：SQL 接口，TDS 7.4（0x74000004）</summary>
		public void LoginAck()
		{
			const string prog = "Microsoft SQL Server";
			w.Write((byte)0xAD);
			w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
			w.Write((byte)1);
			w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
			BVarChar(prog);
			w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
		}

		public void DoneToken(byte token, ushort status, ushort curCmd, long count)
		{
			w.Write(token); w.Write(status); w.Write(curCmd); w.Write(count);
		}

		/// <summary>ERROR（0xAA）：class 16 及以上时客户端抛出 SqlException</summary>
		public void Error(int number, byte cls, string message, string proc = "")
		{
			const string server = "jalnenia";
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + proc.Length * 2 + 4));
			// State is always 1, and the line number written below is always 1, unlike SQL Server,
			// which reports the line of the failing statement.
			w.Write(number); w.Write((byte)1); w.Write(cls);
			w.Write((ushort)message.Length); w.Write(Encoding.Unicode.GetBytes(message));
			BVarChar(server); BVarChar(proc);
			w.Write(1);
		}

		public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

		/// <summary>RETURNVALUE（0xAC）：输出参数的值</summary>
		public void ReturnValue(int ordinal, string name, ColumnType type, object value)
		{
			w.Write((byte)0xAC); w.Write((ushort)ordinal); BVarChar(name);
			w.Write((byte)0x01); w.Write(0); w.Write((ushort)0x0001);
			TypeInfo(type); Value(type, value);
		}

		/// <summary>COLMETADATA（0x81）；没有列时写 0xFFFF</summary>
		public void ColMetadata(IList<(string Name, ColumnType Type)> cols)
		{
			w.Write((byte)0x81);
			w.Write((ushort)cols.Count);
			foreach (var c in cols)
			{
				w.Write(0);                 // UserType
				// Every column is reported as nullable, whereas SQL Server reports each column's
				// real nullability.
				w.Write((ushort)0x0009);    // 可为空、读写未知
				TypeInfo(c.Type);
				BVarChar(c.Name);
			}
		}

		/// <summary>ROW（0xD1）；某个值写不出时撤掉这半行，好让 ERROR 令牌接在完整的令牌之后</summary>
		public void Row(IList<(string Name, ColumnType Type)> cols, object[] values)
		{
			long mark = ms.Length;
			try
			{
				w.Write((byte)0xD1);
				for (int i = 0; i < cols.Count; i++) Value(cols[i].Type, values[i]);
			}
			catch
			{
				ms.SetLength(mark);
				throw;
			}
		}

		void TypeInfo(ColumnType t)
		{
			w.Write(t.Tds);
			switch (t.Tds)
			{
				case 0x6A: case 0x6C: w.Write((byte)t.Length); w.Write(t.Precision); w.Write(t.Scale); break;
				case 0xE7: case 0xEF: case 0xA7: case 0xAF: w.Write((ushort)t.Length); w.Write(t.Collation ?? Collation); break;
				case 0xA5: case 0xAD: w.Write((ushort)t.Length); break;
				default: w.Write((byte)t.Length); break;
			}
		}

		void Value(ColumnType t, object v)
		{
			bool isNull = v == null || v is DBNull;
			switch (t.Tds)
			{
				case 0x26:
					if (isNull) { w.Write((byte)0); break; }
					w.Write((byte)t.Length);
					long l = Convert.ToInt64(v, CultureInfo.InvariantCulture);
					if (t.Length == 8) w.Write(l); else if (t.Length == 4) w.Write((int)l); else if (t.Length == 2) w.Write((short)l); else w.Write((byte)l);
					break;
				case 0x6D:
					if (isNull) { w.Write((byte)0); break; }
					w.Write((byte)8); w.Write(Convert.ToDouble(v, CultureInfo.InvariantCulture));
					break;
				case 0x68:
					if (isNull) { w.Write((byte)0); break; }
					w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v, CultureInfo.InvariantCulture) ? 1 : 0));
					break;
				case 0x6F:
				{
					if (isNull) { w.Write((byte)0); break; }
					var dt = v is DateOnly date ? date.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
					var span = dt - Epoch;
					int days = (int)Math.Floor(span.TotalDays);
					long ticks = (span - TimeSpan.FromDays(days)).Ticks;
					uint frac = (uint)Math.Round(ticks * 300.0 / TimeSpan.TicksPerSecond);
					if (frac >= 300u * 86400) { days++; frac = 0; }
					w.Write((byte)8); w.Write(days); w.Write(frac);
					break;
				}
				case 0x6A: case 0x6C:
				{
					if (isNull) { w.Write((byte)0); break; }
					var d = Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), t.Scale);
					var mag = new System.Numerics.BigInteger(Math.Abs(d) * (decimal)Math.Pow(10, t.Scale));
					var bytes = new byte[16];
					mag.ToByteArray(isUnsigned: true).CopyTo(bytes, 0);
					w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(bytes);
					break;
				}
				default: // 字符串与二进制
				{
					byte[] raw = isNull ? null : v is byte[] bin ? bin
						: t.Tds == 0xE7 || t.Tds == 0xEF ? Encoding.Unicode.GetBytes(Text(v)) : Encoding.Latin1.GetBytes(Text(v));
					if (t.IsPlp)
					{
						if (raw == null) { w.Write(-1L); break; }
						w.Write((long)raw.Length);
						if (raw.Length > 0) { w.Write(raw.Length); w.Write(raw); }
						w.Write(0);
					}
					else if (raw == null) w.Write((ushort)0xFFFF);
					else { w.Write((ushort)raw.Length); w.Write(raw); }
					break;
				}
			}
		}

		/// <summary>非字符串的值（uuid、interval 等）按不变区域性转成文本</summary>
		public static string Text(object v) => v is DateTime dt ? dt.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture)
			: Convert.ToString(v, CultureInfo.InvariantCulture);
	}
}
