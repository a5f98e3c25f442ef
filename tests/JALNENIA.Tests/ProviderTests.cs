/*
 * Runs the AldaRia.Dal Commands class against two other providers, a web service and ODBC, through
 * one ConfigSet per provider held in static fields. Each test builds a Commands for its ConfigSet
 * and passes that same ConfigSet to every call. Writes go to autofieldsize under a fixed field
 * name and are deleted in a finally block. The web service path binds named @ parameters, while
 * ODBC binds ? markers by position, so FieldWidth takes the marker as an argument. Each instance
 * saves the ConfigurationManager field when created and restores it in Dispose.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using AldaRia.Dal;
using Xunit;

namespace JALNENIA.Tests
{
    /// <summary>
    /// AldaRia.Dal 的其他数据提供者：Web服务（WsdlCommands → WSLZDal 替身 → SQL Server 替身）
    /// 与 Odbc（OdbcCommands → unixODBC 的 PostgreSQL Unicode 驱动）。
    /// 服务由 stubs/SqlServer/start.sh 与 stubs/WSLZDal/start.sh 启动。
    /// </summary>
    public class ProviderTests : IDisposable
    {
        // Mono 的 Web 服务客户端首次使用时把 ConfigurationManager 换成 System.Web 的配置系统，
        // 之后本测试程序的 appSettings 读不到；每个测试后换回原来的配置系统。
        private static readonly FieldInfo configSystem =
            typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
        /// <summary>
        /// Captured when xUnit creates the instance, before the test makes any service call.
        /// </summary>
        private readonly object savedConfigSystem = configSystem.GetValue(null);

        public void Dispose()
        {
            // Writes the saved object back into the private static field, undoing any swap made
            // during the test.
            configSystem.SetValue(null, savedConfigSystem);
        }

        private const string WsdlUrl = "http://127.0.0.1:14380/WSLZDalzip.asmx";
        private const string OdbcConnectString =
            "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=jalnenia;Uid=jalnenia;Pwd=jalnenia;";

        private static readonly ConfigSet wsdl = new ConfigSet(DataProviderType.Wsdl, WsdlUrl);
        private static readonly ConfigSet odbc = new ConfigSet(DataProviderType.Odbc, OdbcConnectString);

        private static int FieldWidth(Commands cmd, ConfigSet config, string fieldName, string marker)
        {
            DataSet ds = cmd.ExecuteQuery(config, "select fieldwidth from autofieldsize where fieldname = " + marker,
                new Pair("@fieldname", fieldName));
            return ds.Tables[0].Rows.Count == 0 ? -1 : Convert.ToInt32(ds.Tables[0].Rows[0]["fieldwidth"]);
        }

        [Fact]
        public void WsdlQuery()
        {
            Commands cmd = new Commands(wsdl);
            // 凭据随每个调用作为 SOAP 头发出
            cmd.InitCredentialData("admin", new byte[] { 1, 2, 3 });

            DataSet ds = cmd.ExecuteQuery(wsdl, "select id, code, name, create_date from lz_users where code = @code",
                new Pair("@code", "admin"));

            DataTable table = Assert.Single(ds.Tables.Cast<DataTable>());
            DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
            Assert.Equal("admin", row["code"]);
            Assert.Equal("系统管理员", row["name"]);
            // The date column must come back typed as DateTime, not as text.
            Assert.Equal(typeof(DateTime), table.Columns["create_date"].DataType);

            // The XML form of the result is checked only for the code element.
            string xml = cmd.ExecuteXml(wsdl, new PagedInfo(10, 0), "select code from lz_users where code = 'admin'");
            Assert.Contains("<code>admin</code>", xml);
            Assert.Equal(1, cmd.ExecuteScalarInt(wsdl, "select count(*) from lz_users where code = 'admin'", CommandType.Text));
            // 带参数的字符串标量：参数随查询送到服务
            Assert.Equal("系统管理员", cmd.ExecuteScalarStr(wsdl, "select name from lz_users where code = @code", CommandType.Text,
                new Pair[] { new Pair("@code", "admin") }));
        }

        [Fact]
        public void WsdlNonQuery()
        {
            const string name = "ProviderTests.WsdlNonQuery";
            Commands cmd = new Commands(wsdl);
            try
            {
                int n = cmd.ExecuteNonQuery(wsdl, "insert into autofieldsize (fieldname, fieldwidth) values (@fieldname, @fieldwidth)",
                    CommandType.Text, new Pair("@fieldname", name), new Pair("@fieldwidth", 42));
                Assert.Equal(1, n);
                Assert.Equal(42, FieldWidth(cmd, wsdl, name, "@fieldname"));
            }
            finally
            {
                // Cleanup uses a literal name so it does not depend on parameter binding;
                // afterwards the width lookup must return -1.
                cmd.ExecuteNonQuery(wsdl, "delete from autofieldsize where fieldname = 'ProviderTests.WsdlNonQuery'");
            }
            Assert.Equal(-1, FieldWidth(cmd, wsdl, name, "@fieldname"));
        }

        [Fact]
        public void WsdlTransactionCommit()
        {
            const string name = "ProviderTests.WsdlTransaction";
            Commands cmd = new Commands(wsdl);
            try
            {
                int n = cmd.TransactionCommit(wsdl, new string[] {
                    "insert into autofieldsize (fieldname, fieldwidth) values ('ProviderTests.WsdlTransaction', 1)",
                    "update autofieldsize set fieldwidth = 7 where fieldname = 'ProviderTests.WsdlTransaction'" });
                // The batch holds two statements, and the update must win, giving width 7.
                Assert.Equal(2, n);
                Assert.Equal(7, FieldWidth(cmd, wsdl, name, "@fieldname"));

                // 批中一条失败时整批回滚，错误经服务返回
                Assert.ThrowsAny<Exception>(() => cmd.TransactionCommit(wsdl, new string[] {
                    "update autofieldsize set fieldwidth = 8 where fieldname = 'ProviderTests.WsdlTransaction'",
                    "insert into autofieldsize (fieldname, fieldwidth) values ('ProviderTests.WsdlTransaction', 9)" }));
                // A width still of 7 shows the update to 8 in the failed batch was undone.
                Assert.Equal(7, FieldWidth(cmd, wsdl, name, "@fieldname"));
            }
            finally
            {
                cmd.ExecuteNonQuery(wsdl, "delete from autofieldsize where fieldname = 'ProviderTests.WsdlTransaction'");
            }
        }

        [Fact]
        public void OdbcQuery()
        {
            Commands cmd = new Commands(odbc);

            // Odbc 按位置绑定参数：语句中用 ?，Pair 的名称不起作用
            DataSet ds = cmd.ExecuteQuery(odbc, "select id, code, name, create_date from lz_users where code = ?",
                new Pair("@code", "admin"));

            DataTable table = Assert.Single(ds.Tables.Cast<DataTable>());
            DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
            Assert.Equal("admin", row["code"]);
            Assert.Equal("系统管理员", row["name"]);
            Assert.Equal(typeof(DateTime), table.Columns["create_date"].DataType);
        }

        [Fact]
        public void OdbcNonQuery()
        {
            const string name = "ProviderTests.OdbcNonQuery";
            Commands cmd = new Commands(odbc);
            try
            {
                // The Pairs bind in order, name first and then width, matching the two ? markers.
                int n = cmd.ExecuteNonQuery(odbc, "insert into autofieldsize (fieldname, fieldwidth) values (?, ?)",
                    CommandType.Text, new Pair("@fieldname", name), new Pair("@fieldwidth", 42));
                Assert.Equal(1, n);
                Assert.Equal(42, FieldWidth(cmd, odbc, name, "?"));
            }
            finally
            {
                cmd.ExecuteNonQuery(odbc, "delete from autofieldsize where fieldname = 'ProviderTests.OdbcNonQuery'");
            }
            Assert.Equal(-1, FieldWidth(cmd, odbc, name, "?"));
        }
    }
}
