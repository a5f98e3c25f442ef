/*
 * Exercises CommonSrv's entity mapping against LZ_Roles. The tests cover an add, load, update and
 * delete round trip, FindEntity conditions turned into where clauses and parameters, paged
 * queries, list saves in one transaction, and values holding quotes. Every row Id starts with a
 * per-instance tag, so Dispose can delete them with one like pattern.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using AldaRia.Dal;
using JALNENIA.DMN;
using JALNENIA.SRV;
using Xunit;

namespace JALNENIA.Tests
{
    /// <summary>CommonSrv 按实体特性生成的增删改查、查询条件、分页和批量保存；测试行用唯一 Id，结束时删除。</summary>
    public class OrmTests : IDisposable
    {
        /// <summary>
        /// "T" plus 12 hex digits of a GUID; every Id built by NewRole starts with it.
        /// </summary>
        private readonly string tag = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);

        public void Dispose()
        {
            CommonSrv.ExecuteNonQuery("delete from LZ_Roles where Id like @tag", new Pair("@tag", tag + "%"));
        }

        /// <summary>
        /// Id and Code are both tag + suffix. GetLoginInfo with "admin" fills the creator fields,
        /// which the first test checks through CreateId and CreateDate.
        /// </summary>
        private DMNRoles NewRole(string suffix, string name)
        {
            DMNRoles role = new DMNRoles();
            role.Id = tag + suffix;
            role.Code = tag + suffix;
            role.Name = name;
            role.Comment = "测试";
            CommonSrv.GetLoginInfo(role, "admin");
            return role;
        }

        /// <summary>
        /// Returns null when no row has that id, as the delete and rollback tests rely on.
        /// </summary>
        private DMNRoles Load(string suffix)
        {
            return (DMNRoles)CommonSrv.LoadEntity(typeof(DMNRoles), tag + suffix);
        }

        [Fact]
        public void RoleIsAddedLoadedUpdatedAndDeleted()
        {
            DMNRoles role = NewRole("_1", "角色甲");
            role.ParentId = "ROLE_ADMIN";
            role.ParentName = "系统管理员";
            // Each write call returns the affected row count, so 1 means exactly one row was
            // written.
            Assert.Equal(1, CommonSrv.AddEntity(role));

            DMNRoles loaded = Load("_1");
            Assert.Equal(role.Code, loaded.Code);
            Assert.Equal("角色甲", loaded.Name);
            Assert.Equal("ROLE_ADMIN", loaded.ParentId);
            Assert.Equal("系统管理员", loaded.ParentName);
            Assert.Equal("admin", loaded.CreateId);
            // Only the date part is compared, so time precision lost in storage does not fail the
            // test.
            Assert.Equal(role.CreateDate.Date, loaded.CreateDate.Date);

            loaded.Name = "角色乙";
            Assert.Equal(1, CommonSrv.UpdateEntity(loaded));
            Assert.Equal("角色乙", Load("_1").Name);

            Assert.Equal(1, CommonSrv.DelEntity(loaded));
            Assert.Null(Load("_1"));
        }

        [Fact]
        public void FindEntitiesBecomeTheWhereClause()
        {
            List<FindEntity> where = new List<FindEntity>
            {
                new FindEntity("Code", "x"),
                new FindEntity("Name", "y", FindEntityAction.Equal),
                new FindEntity("State", "0", FindEntityAction.NotEqual),
            };

            // Runs of whitespace are collapsed so only the clause text is compared, not its
            // layout.
            string sql = Regex.Replace(CommonSrv.GetSQLText("LZ_Roles", where), @"\s+", " ").Trim();

            // The default action is like. Parameters are named column_index by list position
            // (Code_0, Name_1, State_2). "1 = 1" lets every condition start with and.
            Assert.Equal("select * from LZ_Roles where 1 = 1 and Code like @Code_0 and Name = @Name_1 and State <> @State_2", sql);
            // A like value is wrapped in percent signs, so "x" becomes "%x%".
            Assert.Equal("%x%", CommonSrv.FindEntitys2Pairs(where)[0].Value);
        }

        [Fact]
        public void FindEntitiesFindTheRightRows()
        {
            CommonSrv.AddEntity(NewRole("_a", "甲"));
            CommonSrv.AddEntity(NewRole("_b", "乙"));
            CommonSrv.AddEntity(NewRole("_c", "甲"));

            // Code like %tag% matches all three rows; the expected ids are listed in Id order.
            Assert.Equal(new[] { tag + "_a", tag + "_b", tag + "_c" },
                Ids(CommonSrv.ExecuteQuery("LZ_Roles", new List<FindEntity> { new FindEntity("Code", tag) }, "Id")));
            Assert.Equal(new[] { tag + "_a", tag + "_c" },
                Ids(CommonSrv.ExecuteQuery("LZ_Roles", new List<FindEntity>
                {
                    new FindEntity("Code", tag),
                    new FindEntity("Name", "甲", FindEntityAction.Equal),
                }, "Id")));
            // NotEqual on Name excludes both "甲" rows and leaves only _b.
            Assert.Equal(new[] { tag + "_b" },
                Ids(CommonSrv.ExecuteQuery("LZ_Roles", new List<FindEntity>
                {
                    new FindEntity("Code", tag),
                    new FindEntity("Name", "甲", FindEntityAction.NotEqual),
                }, "Id")));
        }

        [Fact]
        public void PagedQueryReturnsTheRequestedPage()
        {
            for (int i = 0; i < 5; i++)
                CommonSrv.AddEntity(NewRole("_" + i, "角色" + i));
            List<FindEntity> where = new List<FindEntity> { new FindEntity("Code", tag) };

            // Five rows _0 to _4 in Id order: PagedInfo(2, 1) returns _2 and _3, skipping the
            // first page of two. The raw-SQL form with PagedInfo(2, 2) returns only the leftover
            // _4.
            Assert.Equal(new[] { tag + "_2", tag + "_3" },
                Ids(CommonSrv.ExecuteQuery(new PagedInfo(2, 1), "LZ_Roles", where, "Id")));
            Assert.Equal(new[] { tag + "_4" },
                Ids(CommonSrv.ExecuteQuery(new PagedInfo(2, 2), "select * from LZ_Roles where Id like '" + tag + "%' order by Id")));
        }

        [Fact]
        public void SaveOrUpdateOfAListCommitsInOneTransaction()
        {
            DMNRoles old = NewRole("_1", "旧");
            CommonSrv.AddEntity(old);
            old.Name = "新";

            // old already exists and is updated, while _2 and _3 are inserted, giving 3 affected
            // rows in total.
            int n = CommonSrv.SaveOrUpdate(new List<IIdentifiedBase> { old, NewRole("_2", "二"), NewRole("_3", "三") });

            Assert.Equal(3, n);
            Assert.Equal("新", Load("_1").Name);
            Assert.Equal("三", Load("_3").Name);
        }

        [Fact]
        public void SaveOrUpdateWithAFailingRowLeavesNothingBehind()
        {
            // 同一 Id 的两个新对象：第二条 insert 违反主键
            List<IIdentifiedBase> list = new List<IIdentifiedBase> { NewRole("_1", "一"), NewRole("_2", "二"), NewRole("_2", "重复") };

            Assert.Throws<SqlException>(() => CommonSrv.SaveOrUpdate(list));

            Assert.Null(Load("_1"));
            Assert.Null(Load("_2"));
        }

        [Fact]
        public void QuotedAndCallShapedTextIsStoredAndFoundAsPlainValues()
        {
            // 编码带单引号、名称形如函数调用：都作参数传递
            DMNRoles role = NewRole("_o'k", "Admin(1)");
            // The first SaveOrUpdate inserts the quoted id, and the second one finds it and
            // updates it; each affects 1 row.
            Assert.Equal(1, CommonSrv.SaveOrUpdate(role));
            role.Comment = "改";
            Assert.Equal(1, CommonSrv.SaveOrUpdate(role));

            Assert.Equal("Admin(1)", Load("_o'k").Name);
            Assert.Equal("改", ((DMNRoles)CommonSrv.LoadEntityFKList("Code", role.Code, typeof(DMNRoles), "Id")[0]).Comment);
            Assert.Single(CommonSrv.LoadEntityFKList("Code", role.Code, typeof(DMNRoles)));
            Assert.Equal(1, CommonSrv.LoadFKListFields("LZ_Roles", "Code", role.Code, "Id", "").Rows.Count);
            Assert.Equal("Admin(1)", CommonSrv.ExecuteScalarStr("LZ_Roles", "Name", "Code", role.Code));
            Assert.Equal(1, CommonSrv.ExecuteScalarInt("LZ_Roles", "Code", role.Code));
            // A pipe-framed list becomes a quoted, comma-separated list with inner quotes doubled:
            // "|a'b|c|" gives 'a''b','c'.
            Assert.Equal("'a''b','c'", CommonSrv.ToIdList("|a'b|c|"));
            // 出错时的空串即“有权限”：带引号的资源名也要得到提示
            Assert.NotEqual("", CommonSrv.isRight(tag, "甲'乙", 32));

            // 同名而类型不同或只读的属性不复制
            NamedOnly copy = new NamedOnly();
            // Only Id is copied. NamedOnly's Name is an int, unlike DMNRoles, and its Code has no
            // setter.
            CommonSrv.CopyEntityValues(role, copy);
            Assert.Equal(role.Id, copy.Id);
        }

        private class NamedOnly : IIdentifiedBase
        {
            public string Id { get; set; }
            public int Name { get; set; }
            public string Code { get { return ""; } }
        }

        /// <summary>
        /// Reads the Id column in row order, so tests can compare ids and their order in one
        /// assertion.
        /// </summary>
        private static string[] Ids(DataTable t)
        {
            string[] ids = new string[t.Rows.Count];
            for (int i = 0; i < ids.Length; i++)
                ids[i] = (string)t.Rows[i]["Id"];
            return ids;
        }
    }
}
