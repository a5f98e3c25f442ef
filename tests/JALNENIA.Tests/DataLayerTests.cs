/*
 * Integration tests of AldaRia.Dal's Commands over the SqlClient provider, using the database
 * named by the MainConnectionString setting. Each instance builds one Commands and gives every
 * LZ_Roles row it writes an Id that begins with its own random tag, so Count and Dispose reach
 * only that instance's rows. xUnit makes a fresh instance for each test and disposes it
 * afterwards, so no row outlives its test.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using AldaRia.Dal;
using Xunit;

namespace JALNENIA.Tests
{
    /// <summary>AldaRia.Dal 的 SqlClient 命令经 SQL Server 替身访问数据库；测试行用唯一 Id，结束时删除。</summary>
    public class DataLayerTests : IDisposable
    {
        private readonly ConfigSet config = new ConfigSet(DataProviderType.SqlClient,
            ConfigurationManager.AppSettings["MainConnectionString"]);
        private readonly Commands cmd;
        /// <summary>
        /// "T" plus the first 12 hex digits of a new GUID, e.g. "T9c1e04ab77d2"; test Ids append
        /// "_1" or "_2", so the pattern tag + "%" matches every row this instance made and none of
        /// another's.
        /// </summary>
        private readonly string tag = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public DataLayerTests()
        {
            cmd = new Commands(config);
        }

        public void Dispose()
        {
            // Deletes by prefix rather than by the exact Ids, so rows from a failed test or a
            // committed transaction are removed too.
            cmd.ExecuteNonQuery(config, "delete from LZ_Roles where Id like @tag", CommandType.Text, new Pair("@tag", tag + "%"));
        }

        private int Insert(string id, string name)
        {
            return cmd.ExecuteNonQuery(config, "insert into LZ_Roles (Id, Code, Name, State) values (@id, @code, @name, '0')",
                CommandType.Text, new Pair("@id", id), new Pair("@code", id), new Pair("@name", name));
        }

        private int Count(string idPrefix)
        {
            return cmd.ExecuteScalarInt(config, "select count(*) from LZ_Roles where Id like @p", CommandType.Text,
                new Pair[] { new Pair("@p", idPrefix + "%") });
        }

        [Fact]
        public void ParameterisedQueryReturnsTheMatchingRow()
        {
            Insert(tag + "_1", "甲角色");
            Insert(tag + "_2", "乙角色");

            DataSet ds = cmd.ExecuteQuery(config, "select Id, Name from LZ_Roles where Id = @id", new Pair("@id", tag + "_2"));

            DataTable t = ds.Tables[0];
            Assert.Single(t.Rows);
            Assert.Equal("乙角色", t.Rows[0]["Name"]);
        }

        [Fact]
        public void IntScalarOfNoValueIsMinusOne()
        {
            // max(1) over zero matching rows yields NULL, which ExecuteScalarInt reports as -1;
            // after one insert the same query yields 1.
            string sql = "select max(1) from LZ_Roles where Id like @p";
            Assert.Equal(-1, cmd.ExecuteScalarInt(config, sql, CommandType.Text, new Pair[] { new Pair("@p", tag + "%") }));
            Insert(tag + "_1", "a");
            Assert.Equal(1, cmd.ExecuteScalarInt(config, sql, CommandType.Text, new Pair[] { new Pair("@p", tag + "%") }));
        }

        [Fact]
        public void NonQueryReportsRowsAffected()
        {
            Assert.Equal(1, Insert(tag + "_1", "a"));
            Insert(tag + "_2", "b");

            int n = cmd.ExecuteNonQuery(config, "update LZ_Roles set Comment = @c where Id like @p", CommandType.Text,
                new Pair("@c", "改"), new Pair("@p", tag + "%"));

            Assert.Equal(2, n);
        }

        [Fact]
        public void ExecOfAuditRoutineReportsItsResult()
        {
            Insert(tag + "_1", "a");
            Insert(tag + "_2", "b");

            // SRVRoles.AuditList 的语句形式
            int n = cmd.ExecuteNonQuery(config, "exec dbo.dt_auditsel_Roles @idlist,0", CommandType.Text,
                new Pair("@idlist", tag + "_1," + tag + "_2"));

            // Given two Ids in one comma-separated list, the routine reports 2 and leaves State
            // "1" on the audited rows, checked here on the first.
            Assert.Equal(2, n);
            Assert.Equal("1", cmd.ExecuteScalarStr(config, "select State from LZ_Roles where Id = @id", CommandType.Text,
                new Pair[] { new Pair("@id", tag + "_1") }));
        }

        [Fact]
        public void ExecOfRightRoutineAnswersForTheUser()
        {
            // CommonSrv.isRight 的语句形式：'' 为有权限，否则为提示文字
            string granted = cmd.ExecuteScalarStr(config, "exec [dbo].[dt_IsRight] 'admin' ,'权限管理_角色管理', 2 ", CommandType.Text);
            // The tag is not a user the database knows, so the routine answers with text naming
            // the missing right instead of "".
            string denied = cmd.ExecuteScalarStr(config, "exec [dbo].[dt_IsRight] '" + tag + "' ,'权限管理_角色管理', 2 ", CommandType.Text);

            Assert.Equal("", granted);
            Assert.Contains("权限管理_角色管理", denied);
        }

        [Fact]
        public void TransactionRollsBackWhenOneStatementFails()
        {
            // Both statements insert the same Id, so the second fails; Count being 0 afterwards
            // proves the first insert was rolled back with it.
            string[] sql =
            {
                "insert into LZ_Roles (Id, Code, State) values (@id, 'a', '0')",
                "insert into LZ_Roles (Id, Code, State) values (@id, 'b', '0')",
            };
            Pair[][] pairs =
            {
                new Pair[] { new Pair("@id", tag + "_1") },
                new Pair[] { new Pair("@id", tag + "_1") },
            };

            Assert.Throws<SqlException>(() => cmd.TransactionCommit(config, sql, pairs));
            Assert.Equal(0, Count(tag));

            // Pair.Value is writable, so this makes the two Ids distinct; the commit then returns
            // 2, one per inserted row.
            pairs[1][0].Value = tag + "_2";
            Assert.Equal(2, cmd.TransactionCommit(config, sql, pairs));
            Assert.Equal(2, Count(tag));
        }

        [Fact]
        public void DatabaseErrorSurfacesAsSqlException()
        {
            SqlException e = Assert.Throws<SqlException>(() => cmd.ExecuteQuery(config, "select * from No_Such_Table"));
            // Compared ignoring case because the server's message need not keep the table name's
            // casing.
            Assert.Contains("no_such_table", e.Message, StringComparison.OrdinalIgnoreCase);
        }
    }
}
