/*
 * Implements the CommandsBase factory methods for SQL Server. It builds SqlConnection, SqlCommand,
 * SqlParameter and SqlDataAdapter objects from a ConfigSet and Pair arrays.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace AldaRia.Dal
{
	using AldaRia.Dal;
	
	public class SqlCommands:CommandsBase
	{
		protected override IDbConnection Connect(ConfigSet config)
		{
			IDbConnection conn=new SqlConnection();
			// The connection is returned unopened; CommandsBase opens and closes it.
			conn.ConnectionString =config.ConnectString;

			return conn;
		}

		protected override IDbCommand CreateCommand(ConfigSet config)
		{
			IDbCommand command=new SqlCommand();
			// Callers set the text, connection and transaction later, as the transaction methods
			// do.
			command.CommandType =CommandType.Text;

			return command;
		}

		protected override IDbCommand CreateCommand(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
		{
			IDbCommand command=new SqlCommand();

			AddParameters(command,paramArray);

			command.CommandText = commandText;
			command.CommandType = commandType;

			return command;
		}

		protected override void AddParameters(IDbCommand command, params Pair[] paramArray)
		{
			// Clearing first lets a reused command take a fresh parameter set for each statement
			// in a transaction.
			command.Parameters.Clear();

			foreach(Pair k in paramArray)
			{
				// A null Pair value is sent as DBNull.Value.
				SqlParameter param= new SqlParameter(k.Name,(k.Value==null?DBNull.Value:k.Value));
				param.SourceColumn = k.Name;
				param.Direction=k.Direct;

				// Size is set only for parameters that return data, because it limits how much the
				// server can write back.
				switch(k.Direct)
				{
					case ParameterDirection.InputOutput:
					case ParameterDirection.Output:
					case ParameterDirection.ReturnValue:
						param.Size=k.Size;
						break;
				}
				command.Parameters.Add(param);
			}
		}

		protected override IDbDataAdapter CreateAdapter(ConfigSet config)
		{
			IDbDataAdapter ada = new SqlDataAdapter();
			ada.SelectCommand = CreateCommand(config);

			return ada;
		}

		protected override IDbDataAdapter CreateAdapter(IDbCommand command)
		{
			IDbDataAdapter ada = new SqlDataAdapter();
			ada.SelectCommand = command;

			return ada;
		}
		
	}
}
