/*
 * ODBC implementations of the CommandsBase hooks. Connect builds an unopened OdbcConnection from
 * config.ConnectString, the CreateCommand overloads build OdbcCommand objects, AddParameters turns
 * Pair values into OdbcParameters, and CreateAdapter wraps a command in an OdbcDataAdapter.
 */
using System;
using System.Data;
using System.Data.Odbc;

namespace AldaRia.Dal
{
    // 基于 Odbc 数据源数据命令业务类        
    public class OdbcCommands : CommandsBase
    {
        protected override IDbConnection Connect(ConfigSet config)
        {
            IDbConnection conn = new OdbcConnection();
            conn.ConnectionString = config.ConnectString;
            return conn;
        }

        /// <summary>
        /// Returns a bare text command with no text or connection; config is not read.
        /// </summary>
        protected override IDbCommand CreateCommand(ConfigSet config)
        {
            IDbCommand cmd = new OdbcCommand();
            cmd.CommandType = CommandType.Text;

            return cmd;
        }

        /// <summary>
        /// The connection is not attached here.
        /// </summary>
        protected override IDbCommand CreateCommand(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IDbCommand cmd = new OdbcCommand();

            this.AddParameters(cmd, paramArray);
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;

            return cmd;
        }

        /// <summary>
        /// Direct and Size of each Pair are applied, so output parameters come back filled. A null
        /// paramArray throws here.
        /// </summary>
        protected override void AddParameters(IDbCommand command, params Pair[] paramArray)
        {
            // Clearing first means that reusing a command replaces its parameters instead of
            // appending to them.
            command.Parameters.Clear();

            OdbcParameter param;
            foreach (Pair pair in paramArray)
            {
                // The ODBC provider binds parameters by position to ? markers in text commands, so
                // the Pair order must match the placeholders; the names do not drive binding.
                param = new OdbcParameter(pair.Name, (pair.Value == null) ? DBNull.Value : pair.Value);
                // Setting SourceColumn to the name lets a data adapter fill the parameter from the
                // same-named column.
                param.SourceColumn = pair.Name;
                param.Direction = pair.Direct;
                if (pair.Direct != ParameterDirection.Input) param.Size = pair.Size;
                command.Parameters.Add(param);
            }
        }

        /// <summary>
        /// The SelectCommand has no text yet, so its text must be set before the adapter can fill.
        /// </summary>
        protected override IDbDataAdapter CreateAdapter(ConfigSet config)
        {
            IDbDataAdapter adapter = new OdbcDataAdapter();
            adapter.SelectCommand = this.CreateCommand(config);

            return adapter;
        }

        protected override IDbDataAdapter CreateAdapter(IDbCommand command)
        {
            IDbDataAdapter adapter = new OdbcDataAdapter();
            adapter.SelectCommand = command;

            return adapter;
        }
    }
}
