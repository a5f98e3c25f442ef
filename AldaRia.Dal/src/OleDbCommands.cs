/*
 * Supplies OleDb-specific connections, commands, parameters and adapters for CommandsBase. Each
 * factory builds a new object from the ConfigSet or from a command it is given.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace AldaRia.Dal
{
    // 基于 OleDb 数据源数据命令业务类
    public class OleDbCommands : CommandsBase
    {
        protected override IDbConnection Connect(ConfigSet config)
        {
            // The connection is returned unopened, so whoever uses it must open it.
            IDbConnection conn = new OleDbConnection();
            conn.ConnectionString = config.ConnectString;
            return conn;
        }

        protected override IDbCommand CreateCommand(ConfigSet config)
        {
            IDbCommand cmd = new OleDbCommand();
            // This command gets Text type but no text. The caller must set CommandText before
            // running it.
            cmd.CommandType = CommandType.Text;

            return cmd;
        }

        protected override IDbCommand CreateCommand(ConfigSet config, string commandText, CommandType commandType, params Pair[] paramArray)
        {
            IDbCommand cmd = new OleDbCommand();

            this.AddParameters(cmd, paramArray);
            cmd.CommandText = commandText;
            cmd.CommandType = commandType;

            return cmd;
        }

        /// <summary>
        /// OleDb 按位置绑定参数（命令文本中为 ?），所以参数按 paramArray 的顺序加入。
        /// </summary>
        protected override void AddParameters(IDbCommand command, params Pair[] paramArray)
        {
            // Clearing first means a repeated call on the same command replaces its parameters
            // instead of adding more.
            command.Parameters.Clear();

            OleDbParameter param;
            foreach (Pair pair in paramArray)
            {
                // A null value becomes DBNull.Value, which is how ADO.NET passes SQL NULL.
                param = new OleDbParameter(pair.Name, (pair.Value == null) ? DBNull.Value : pair.Value);
                param.SourceColumn = pair.Name;
                param.Direction = pair.Direct;
                // Size is set only for non-input directions, so that output and return values have
                // a buffer size. Input sizes come from the value.
                if (pair.Direct != ParameterDirection.Input) param.Size = pair.Size;
                command.Parameters.Add(param);
            }
        }

        protected override IDbDataAdapter CreateAdapter(ConfigSet config)
        {
            IDbDataAdapter adapter = new OleDbDataAdapter();
            // The SelectCommand has no text yet, so it must be set before Fill.
            adapter.SelectCommand = this.CreateCommand(config);

            return adapter;
        }

        protected override IDbDataAdapter CreateAdapter(IDbCommand command)
        {
            IDbDataAdapter adapter = new OleDbDataAdapter();
            // The given command becomes the SelectCommand as is, with its parameters and
            // connection.
            adapter.SelectCommand = command;

            return adapter;
        }
    }
}
