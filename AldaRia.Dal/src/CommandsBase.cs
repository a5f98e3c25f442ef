/*
 * Provides the database-neutral half of a data access layer. Each public query, reader, scalar,
 * non-query and transaction method builds a command through abstract factory methods that a
 * subclass supplies. It then runs that command through a shared helper. Most calls open their own
 * connection from the ConfigSet and close it before returning; on the reader path, closing is tied
 * to the returned reader instead. Paged and XML variants first fill a whole DataSet and then hand
 * it to DataFormatter. After a non-query, output values are copied back into the caller's Pair
 * array by position.
 */
using System.Data;
using System.Data.OracleClient;
using System.Xml;
using System.Security.Cryptography;

namespace AldaRia.Dal
{
	/// <summary>
	/// Subclasses supply only connection, command, parameter and adapter creation through six
	/// abstract members; all execution and transaction logic lives here.
	/// </summary>
	public abstract class CommandsBase:ICommands
	{
		private const string DAL_ERROR_PROVIDER = "数据连接配置数据提供者无效";

		/// <summary>
		/// 连接数据库
		/// </summary>
		/// <param name="config"></param>
		/// <returns></returns>
		protected abstract IDbConnection Connect(ConfigSet config);

		/// <summary>
		/// 创建命令
		/// </summary>
		/// <param name="config"></param>
		/// <returns></returns>
		protected abstract IDbCommand CreateCommand(ConfigSet config);

		/// <summary>
		/// 创建命令
		/// </summary>
		/// <param name="config"></param>
		/// <param name="commandText"></param>
		/// <param name="commandType"></param>
		/// <param name="paramArray"></param>
		/// <returns></returns>
		protected abstract IDbCommand CreateCommand(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray);

		/// <summary>
		/// 把Pair参数数组加入IDbCommand参数集中
		/// </summary>
		/// <param name="command"></param>
		/// <param name="paramArray"></param>
		protected abstract void AddParameters(IDbCommand command, params Pair[] paramArray);

		/// <summary>
		/// 创建Adapter
		/// </summary>
		/// <param name="config"></param>
		/// <returns></returns>
		protected abstract IDbDataAdapter CreateAdapter(ConfigSet config);

		/// <summary>
		/// 创建Adapter
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		protected abstract IDbDataAdapter CreateAdapter(IDbCommand command);

		/// <summary>
		/// 读取返回参数
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="paramArray"></param>
		protected virtual void GetOutputParameters(IDbCommand cmd, params Pair[] paramArray) 
		{
			// Returns without touching paramArray when there is no command or the command carries
			// no parameters.
			if(cmd==null || cmd.Parameters.Count==0)
				return ;

			// Command parameters are matched to Pair entries by index, so the Pair array must be
			// in the same order the parameters were added; for example, the third command
			// parameter's value goes to paramArray[2].
			for(int i=0;i<cmd.Parameters.Count;i++)
			{
				// Stops once the Pair array runs out, so extra command parameters are skipped
				// rather than indexing past the array.
				if(i>=paramArray.Length)
					return ;
				 
				IDataParameter param = cmd.Parameters[i] as IDataParameter;
				if(param!=null)
				{
					ParameterDirection pd = param.Direction;
					// Only InputOutput, Output and ReturnValue parameters are copied back; Input
					// entries keep the value the caller passed in.
					switch(pd)
					{
						case ParameterDirection.InputOutput:
							paramArray[i].Value = param.Value;
							break;
						case ParameterDirection.Output:
							paramArray[i].Value = param.Value;
							break;
						case ParameterDirection.ReturnValue:
							paramArray[i].Value = param.Value;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Opens a fresh connection and attaches it to the command. Depending on resultType, it
		/// returns an IDataReader, a DataSet, or an XmlDataDocument wrapping the DataSet.
		/// </summary>
		protected object ExecuteQuery(ConfigSet config,ReturnType resultType,IDbCommand command)
		{
			IDbConnection conn = Connect(config);
			conn.Open();

			command.Connection = conn;

			if(resultType == ReturnType.DataReader)
			{
				try
				{
					// CommandBehavior.CloseConnection hands the open connection to the reader, so
					// the caller must close or dispose the reader to release it.
					return command.ExecuteReader(CommandBehavior.CloseConnection);
				}
				catch
				{
					// If the reader could not be created, nothing else would close the connection,
					// so it is closed here before the exception propagates.
					conn.Close();
					throw;
				}
			}
			else
			{
				IDbDataAdapter ada = CreateAdapter(command);
				DataSet ds = new DataSet();
				try
				{
					ada.Fill(ds);
				}
				catch
				{
					conn.Close();
					throw;
				}
				// Fill has read all rows by this point, so the DataSet no longer needs the
				// connection.
				conn.Close();

				if(resultType == ReturnType.DataSet)
					return ds;

				// Any resultType other than DataReader or DataSet falls through to an
				// XmlDataDocument built over the filled DataSet.
				return new XmlDataDocument(ds);
			}
		}

		/// <summary>
		/// 执行无返回的非查询语句
		/// </summary>
		/// <param name="command"></param>
		/// <returns></returns>
		protected int ExecuteNonQuery(ConfigSet config,IDbCommand command)
		{
			IDbConnection conn = Connect(config);
			conn.Open();

			command.Connection = conn;
			int result;
			try
			{
				// The finally block closes the connection whether the statement succeeds or
				// throws; callers read output parameters from the command after this returns.
				result = command.ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}

			return result;
		}


		#region ICommands 成员

		public DataSet ExecuteQuery(ConfigSet config, string commandText)
		{
			// No Pair arguments are passed, so the params array is empty and the command has no
			// parameters.
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text);
			return ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;
		}

		public DataSet ExecuteQuery(ConfigSet config, string commandText, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text,paramArray);

			return ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;
		}

		public DataSet ExecuteQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,commandType,paramArray);

			return ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;
		}

		public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text);

			DataSet ds = ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;						//执行无参数查询

			// The whole result set is fetched first, and DataFormatter.Paged then cuts out the
			// requested page in memory.
			return DataFormatter.Paged(ds,pageInfo);													//对数据集分页
		}

		public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text,paramArray);

			DataSet ds = ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;						//执行查询

			return DataFormatter.Paged(ds,pageInfo);													//对数据集分页
		}

		public DataSet ExecuteQuery(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,commandType,paramArray);

			DataSet ds = ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;						//执行查询

			return DataFormatter.Paged(ds,pageInfo);													//对数据集分页
		}

		public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text);

			DataSet ds = ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;						//执行查询

			DataSet newTable=DataFormatter.Paged(ds,pageInfo);												//对数据集分页
			// The paged DataSet is turned into an XML string by DataFormatter.
			return DataFormatter.DataSet2Xml(newTable);
		}

		public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text,paramArray);

			DataSet ds = ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;						//执行查询

			DataSet newTable=DataFormatter.Paged(ds,pageInfo);												//对数据集分页
			return DataFormatter.DataSet2Xml(newTable);
		}
		public string ExecuteXml(ConfigSet config, PagedInfo pageInfo, string commandText, CommandType commandType, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,commandType,paramArray);

			DataSet ds = ExecuteQuery(config,ReturnType.DataSet,command) as DataSet;						//执行查询

			DataSet newTable=DataFormatter.Paged(ds,pageInfo);												//对数据集分页
			return DataFormatter.DataSet2Xml(newTable);
		}

		public IDataReader ExecuteReader(ConfigSet config, string commandText)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text);

			// The returned reader keeps the connection open until the caller closes it.
			return ExecuteQuery(config,ReturnType.DataReader,command) as IDataReader;
		}

		public IDataReader ExecuteReader(ConfigSet config, string commandText, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text,paramArray);

			return ExecuteQuery(config,ReturnType.DataReader,command) as IDataReader;
		}

		public IDataReader ExecuteReader(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,commandType,paramArray);

			return ExecuteQuery(config,ReturnType.DataReader,command) as IDataReader;
		}

		public int ExecuteNonQuery(ConfigSet config, string commandText)
		{
			IDbCommand command = CreateCommand(config,commandText,CommandType.Text);

			return ExecuteNonQuery(config,command);
		}
		
		public int ExecuteNonQuery(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
		{
			IDbCommand command = CreateCommand(config,commandText,commandType,paramArray);

			int result = ExecuteNonQuery(config,command);

			// Must run after execution so that output, input-output and return values set by the
			// database are copied into paramArray for the caller.
			GetOutputParameters(command,paramArray);

			return result;
		}

		public object ExecuteScalar(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
		{
			IDbConnection conn = Connect(config);
			conn.Open();

			IDbCommand command = CreateCommand(config,commandText,commandType,paramArray);

			command.Connection = conn;
			object result;
			try
			{
				// ExecuteScalar yields the first column of the first row; the finally block closes
				// the connection either way.
				result = command.ExecuteScalar();
			}
			finally
			{
				conn.Close();
			}

			return result;
		}

		public int ExecuteScalarInt(ConfigSet config,string commandText,CommandType commandType)
		{
			// The params argument is empty here, so the command runs without parameters.
			object result = ExecuteScalar(config,commandText,commandType);
			// A null result (no rows) or a DBNull result is reported as -1. Any other value is
			// parsed from its string form, so a numeric 42 becomes 42, while text such as 4.5
			// makes int.Parse throw.
			if(result==null || result is System.DBNull)
				return -1;
			else
				return int.Parse(result.ToString());
		}

		public int ExecuteScalarInt(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
		{
			object result = ExecuteScalar(config,commandText,commandType,pairArray);
			if(result==null || result is System.DBNull)
				return -1;
			else
				return int.Parse(result.ToString());
		}

		public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType)
		{
			object result = ExecuteScalar(config,commandText,commandType);
			// Only null maps to null; a DBNull result is not checked and is returned through its
			// ToString.
			if(result==null)
				return null;
			else
				return result.ToString();
		}

		public string ExecuteScalarStr(ConfigSet config, string commandText, CommandType commandType, Pair[] pairArray)
		{
			object result = ExecuteScalar(config,commandText,commandType,pairArray);
			if(result==null)
				return null;
			else
				return result.ToString();
		}

		/// <summary>
		/// Runs every statement in cmdList inside one transaction on one connection and returns the
		/// summed affected-row counts; for example, statements affecting 2 and 3 rows return 5.
		/// </summary>
		public int TransactionCommit(ConfigSet  config, string[] cmdList)
		{
			int result = 0;
			IDbConnection cnn = Connect(config);
			cnn.Open();

			IDbTransaction tran = cnn.BeginTransaction();
			try
			{
				IDbCommand cmd=null;
				foreach(string s in cmdList)
				{
					// One command object is created on the first statement and reused with only
					// its text changing, so all statements share the connection and transaction.
					// An empty cmdList creates no command, commits an empty transaction and
					// returns 0.
					if(cmd==null)
					{
						cmd = CreateCommand(config);
						cmd.Connection = cnn;
						cmd.Transaction = tran;
					}
					cmd.CommandText = s;
					result += cmd.ExecuteNonQuery();
				}
				
				tran.Commit();
			}
			catch
			{
				result = -1;
				// A failing statement rolls back all earlier ones, and the exception is rethrown
				// to the caller.
				tran.Rollback();

				throw;
			}
			finally
			{
				// Runs on both the commit and rollback paths, closing the connection and disposing
				// the transaction.
				cnn.Close();
				tran.Dispose();
				tran = null;
			}

			return result;
		}

		/// <summary>
		/// Overridable hooks with no behaviour in the base class; Init here always returns null.
		/// </summary>
		public virtual void InitCredentialData(string userId,byte[] data)
		{
		}

		public virtual byte[] Init(ConfigSet config, string p1, byte[] p2, string p3, byte[] p4)
		{
			return null;
		}

		/// <summary>
		/// Same as the default transaction overload, but starts the transaction at the given
		/// isolation level.
		/// </summary>
		public int TransactionCommit(ConfigSet config, IsolationLevel level , string[] cmdList)
		{
			int result=0;
			IDbConnection cnn = Connect(config);
			cnn.Open();

			IDbTransaction tran = cnn.BeginTransaction(level);
			try
			{
				IDbCommand cmd=null;
				foreach(string s in cmdList)
				{
					if(cmd==null)
					{
						cmd = CreateCommand(config);
						cmd.Connection = cnn;
						cmd.Transaction = tran;
					}
					cmd.CommandText = s;

					result += cmd.ExecuteNonQuery();
				}
				
				tran.Commit();
			}
			catch
			{
				result = -1;
				tran.Rollback();

				throw;
			}
			finally
			{
				cnn.Close();
				tran.Dispose();
				tran = null;
			}

			return result;
		}

		public int TransactionCommit(ConfigSet config, string[] cmdList, Pair[][] pairList)
		{
			int result = 0;
			IDbConnection cnn = Connect(config);
			cnn.Open();

			IDbTransaction tran = cnn.BeginTransaction();
			try
			{
				IDbCommand cmd=null;
				for(int i=0; i<cmdList.Length; i++)
				{
					string commandText = cmdList[i];
					// pairList is indexed in step with cmdList, so pairList[i] supplies the
					// parameters for cmdList[i] and must have at least as many entries.
					Pair[] paras = pairList[i];
					if(cmd==null)
					{
						cmd = CreateCommand(config);
						cmd.Connection = cnn;
						cmd.Transaction = tran;
					}
					cmd.CommandText = commandText;

					// Because the command object is reused, each statement's parameters must
					// replace the previous set; the SqlCommands override clears the collection
					// before adding.
					AddParameters(cmd,paras);
					result += cmd.ExecuteNonQuery();
				}
				
				tran.Commit();
			}
			catch 
			{
				result = -1;
				tran.Rollback();

				throw;
			}
			finally
			{
				cnn.Close();
				tran.Dispose();
				tran = null;
			}

			return result;
		}

		/// <summary>
		/// Parameterised transaction at a chosen isolation level; otherwise identical to the
		/// overload above.
		/// </summary>
		public int TransactionCommit(ConfigSet config, IsolationLevel level, string[] cmdList, Pair[][] pairList)
		{
			int result = 0;
			IDbConnection cnn = Connect(config);
			cnn.Open();

			IDbTransaction tran = cnn.BeginTransaction(level);
			try
			{
				IDbCommand cmd=null;
				for(int i=0; i<cmdList.Length; i++)
				{
					string commandText = cmdList[i];
					Pair[] paras = pairList[i];
					if(cmd==null)
					{
						cmd = CreateCommand(config);
						cmd.Connection = cnn;
						cmd.Transaction = tran;
					}
					cmd.CommandText = commandText;

					AddParameters(cmd,paras);

					result += cmd.ExecuteNonQuery();
				}
				
				tran.Commit();
			}
			catch 
			{
				result = -1;
				tran.Rollback();

				throw;
			}
			finally
			{
				cnn.Close();
				tran.Dispose();
				tran = null;
			}

			return result;
		}

		/// <summary>
		/// 更新数据集记录
		/// </summary>
		/// <param name="config"></param>
		/// <param name="dataSetIn"></param>
		/// <returns></returns>
		public int Update(ConfigSet config, DataSet dataSetIn)
		{
			//更新数据集的数据和表的详细信息			
			// Create new data adapter

			IDbDataAdapter daca = CreateAdapter(config);

			// The adapter's Update writes pending row changes in dataSetIn back and returns the
			// number of rows it updated.
			return daca.Update(dataSetIn);
		}

		#endregion

		/// <summary>
		/// 创建一个数据库连接
		/// </summary>
		/// <param name="config"></param>
		/// <returns></returns>
		public IDbConnection NewConnection(ConfigSet config)
		{
			// Returns the connection unopened; the caller owns opening and closing it.
			return this.Connect(config);
		}
	}
}
