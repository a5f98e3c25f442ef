/*
 * Oracle versions of the same CommandsBase hooks, using System.Data.OracleClient. Connect builds
 * an unopened OracleConnection from config.ConnectString, CreateCommand builds OracleCommand
 * objects, AddParameters turns Pairs into OracleParameters, and CreateAdapter wraps a command in
 * an OracleDataAdapter.
 */
using System;
using System.Data;
using System.Data.OracleClient;

namespace AldaRia.Dal
{
    // 基于 Oracle 数据库数据命令业务类        
    public class OracleCommands : CommandsBase
    {
        protected override IDbConnection Connect(ConfigSet config)
        {
            IDbConnection conn = new OracleConnection();
            conn.ConnectionString = config.ConnectString;
            return conn;
        }

        /// <summary>
        /// Bare text command with no text or connection; config is ignored.
        /// </summary>
        protected override IDbCommand CreateCommand(ConfigSet config)
        {
            IDbCommand cmd = new OracleCommand();
            cmd.CommandType = CommandType.Text;

            return cmd;
        }

        /// <summary>
        /// Parameters are attached before the text and type are set, and the connection is left
        /// unset.
        /// </summary>
        protected override IDbCommand CreateCommand(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IDbCommand cmd = new OracleCommand();

            this.AddParameters(cmd, paramArray);
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;

            return cmd;
        }

        protected override void AddParameters(IDbCommand command, params Pair[] paramArray)
        {
            // Clearing makes repeated calls on one command replace its parameters rather than add
            // to them.
            command.Parameters.Clear();

            OracleParameter param;
            foreach (Pair pair in paramArray)
            {
                // Null becomes DBNull so Oracle receives NULL; Direct and Size from the Pair are
                // applied, so output parameters are set up.
                param = new OracleParameter(pair.Name, (pair.Value == null) ? DBNull.Value : pair.Value);
                param.Direction = pair.Direct;
                if (pair.Direct != ParameterDirection.Input) param.Size = pair.Size;
                // SourceColumn equals the parameter name, so adapter updates read the same-named
                // DataRow column.
                param.SourceColumn = pair.Name;
                command.Parameters.Add(param);
            }
        }

        protected override IDbDataAdapter CreateAdapter(ConfigSet config)
        {
            IDbDataAdapter adapter = new OracleDataAdapter();
            adapter.SelectCommand = this.CreateCommand(config);

            return adapter;
        }

        /// <summary>
        /// Uses the given command as SelectCommand as is, with its text and parameters.
        /// </summary>
        protected override IDbDataAdapter CreateAdapter(IDbCommand command)
        {
            IDbDataAdapter adapter = new OracleDataAdapter();
            adapter.SelectCommand = command;

            return adapter;
        }
    }
}
