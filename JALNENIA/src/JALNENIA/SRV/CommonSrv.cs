/*
 * Reads the database provider and connection string from application settings once, then turns
 * domain objects into SQL and rows back into domain objects by reflection. The table name and
 * primary key column come from each type's ClassAttribute, and each column name comes from a
 * property's PropertyAttribute. The add, update and delete builders fill a StringBuilder and a
 * list of Pair parameters, which are then run singly or handed together to TransactionCommit.
 * Every public method runs through the static config set up by the static constructor, so none of
 * them can be used if that setup throws.
 */
namespace JALNENIA.SRV
{
    using JALNENIA;
    using AldaRia.Dal;
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Static helper over one shared ICommands instance. Most entity methods build a fresh Commands
    /// from the same config, while the raw-SQL helpers use the static cmd field.
    /// </summary>
    [Serializable]
    public class CommonSrv
    {
        public const string USER_DEFAULT_PASS = "<default-password>";
        /// <summary>
        /// Page size read from AppPageSize in the settings. A missing or non-numeric value leaves
        /// it at 100.
        /// </summary>
        public static int AppPageSize;
        /// <summary>
        /// Shared command runner created once in the static constructor and used by the raw-SQL,
        /// query and transaction helpers.
        /// </summary>
        private static ICommands cmd = null;
        /// <summary>
        /// Provider type and connection string that every call passes to the command runner.
        /// </summary>
        private static ConfigSet config = null;
        /// <summary>
        /// Same as AppPageSize but read from RemoteAppPageSize, also falling back to 100.
        /// </summary>
        public static int RemoteAppPageSize;

        static CommonSrv()
        {
            // A missing or empty DbHelperProvider setting falls back to "SqlClient".
            string str = ConfigurationManager.AppSettings["DbHelperProvider"];
            if (string.IsNullOrEmpty(str))
            {
                str = "SqlClient";
            }
            DataProviderType type = DataProviderType.SqlClient;
            try
            {
                // The provider name is parsed case-insensitively, so "sqlclient" and "SqlClient"
                // both match. An unknown name is rethrown as a NullReferenceException with a
                // configuration message, and because this runs in a static constructor the caller
                // sees it wrapped in a TypeInitializationException on first use of the class.
                type = (DataProviderType) Enum.Parse(typeof(DataProviderType), str, true);
            }
            catch
            {
                throw new NullReferenceException("配置文件中AppSettings中DbHelperProvider连接类型配置错误！\r\n请检查配置文件。");
            }
            string connectionString = ConfigurationManager.AppSettings["MainConnectionString"];
            // The WSDL provider reads its connection string from MainConnectionStringWSDL instead
            // of MainConnectionString, and the same empty check below applies to whichever key was
            // chosen.
            if (type == DataProviderType.WSDL)
            {
                connectionString = ConfigurationManager.AppSettings["MainConnectionStringWSDL"];
            }
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new NullReferenceException("配置文件中AppSettings中MainConnectionString连接字符串配置错误！\r\n请检查配置文件。");
            }
            config = new ConfigSet(type, connectionString);
            cmd = new Commands(config);
            if (!int.TryParse(ConfigurationManager.AppSettings["AppPageSize"], out AppPageSize))
            {
                AppPageSize = 100;
            }
            if (!int.TryParse(ConfigurationManager.AppSettings["RemoteAppPageSize"], out RemoteAppPageSize))
            {
                RemoteAppPageSize = 100;
            }
        }

        /// <summary>
        /// Builds an insert from every persistent property of dmn and returns the row count
        /// reported by ExecuteNonQuery.
        /// </summary>
        public static int AddEntity(IIdentifiedBase dmn)
        {
            Commands commands = new Commands(config);
            StringBuilder cmdText = new StringBuilder();
            List<Pair> pairs = new List<Pair>();
            GetAddEntitySQL(dmn, cmdText, pairs);
            return commands.ExecuteNonQuery(config, cmdText.ToString(), CommandType.Text, pairs.ToArray());
        }

        /// <summary>
        /// ignoreList names properties to leave out, written with pipes on both sides, for example
        /// "|State|Remark|", because IsIgnorePropertity searches for "|name|".
        /// </summary>
        public static int AddEntity(IIdentifiedBase dmn, string ignoreList)
        {
            Commands commands = new Commands(config);
            StringBuilder cmdText = new StringBuilder();
            List<Pair> pairs = new List<Pair>();
            GetAddEntitySQL(dmn, cmdText, pairs, ignoreList);
            return commands.ExecuteNonQuery(config, cmdText.ToString(), CommandType.Text, pairs.ToArray());
        }

        /// <summary>
        /// Builds an update of every persistent property, keyed on the primary key column and
        /// dmn.Id.
        /// </summary>
        public static int UpdateEntity(IIdentifiedBase dmn)
        {
            Commands commands = new Commands(config);
            StringBuilder cmdText = new StringBuilder();
            List<Pair> pairs = new List<Pair>();
            GetUpdateEntitySQL(dmn, cmdText, pairs);
            return commands.ExecuteNonQuery(config, cmdText.ToString(), CommandType.Text, pairs.ToArray());
        }

        public static int UpdateEntity(IIdentifiedBase dmn, string ignoreList)
        {
            Commands commands = new Commands(config);
            StringBuilder cmdText = new StringBuilder();
            List<Pair> pairs = new List<Pair>();
            GetUpdateEntitySQL(dmn, cmdText, pairs, ignoreList);
            return commands.ExecuteNonQuery(config, cmdText.ToString(), CommandType.Text, pairs.ToArray());
        }

        /// <summary>
        /// Turns a pipe-separated id list into a quoted SQL list for use inside an IN clause. One
        /// leading and one trailing pipe are dropped first, then single quotes are doubled and each
        /// pipe becomes "','". Example: "|a|b|" becomes "a|b" and then "'a','b'". An empty string
        /// gives "''", and "a||" gives "'a',''". A null idlist throws on idlist.Length.
        /// </summary>
        public static string ToIdList(string idlist)
        {
            if ((idlist.Length > 0) && (idlist[idlist.Length - 1] == '|'))
            {
                idlist = idlist.Remove(idlist.Length - 1);
            }
            if ((idlist.Length > 0) && (idlist[0] == '|'))
            {
                idlist = idlist.Remove(0, 1);
            }
            StringBuilder builder = new StringBuilder(idlist.Replace("'", "''"), idlist.Length + 20);
            builder.Insert(0, "'").Replace("|", "','").Append("'");
            return builder.ToString();
        }

        public static int DelEntity(IIdentifiedBase dmn)
        {
            Commands commands = new Commands(config);
            Type type = dmn.GetType();
            string fieldName = GetTableName(type);
            string cmdText = string.Format("delete from {0} where {1} = @pk_where", fieldName, GetPKField(type));
            return commands.ExecuteNonQuery(config, cmdText, CommandType.Text, new Pair[] { new Pair("@pk_where", dmn.Id) });
        }


        /// <summary>
        /// Same delete as above when only the type and id are at hand, so no entity instance has to
        /// be created.
        /// </summary>
        public static int DelEntity(Type dmnType, string id)
        {
            Commands commands = new Commands(config);
            string str = GetTableName(dmnType);
            string cmdText = string.Format("delete from {0} where {1} = @pk_where", str, GetPKField(dmnType));
            return commands.ExecuteNonQuery(config, cmdText, CommandType.Text, new Pair[] { new Pair("@pk_where", id) });
        }

        /// <summary>
        /// Names each parameter "Name_index" with index counting from 0 in list order, so that
        /// GetSQLText, which numbers the placeholders the same way, pairs with them. Example: two
        /// entries named code give code_0 and code_1. Unlike GetSQLText, no "@" is added here.
        /// </summary>
        public static Pair[] FindEntitys2Pairs(List<FindEntity> list)
        {
            List<Pair> pairs = new List<Pair>();
            int index = 0;
            foreach (FindEntity entity in list)
            {
                pairs.Add(new Pair(string.Format("{0}_{1}", entity.Name, index++), entity.Value));
            }
            return pairs.ToArray();
        }

        /// <summary>
        /// Returns the column a property is saved to, or an empty string when it has no
        /// PropertyAttribute or IsPersistent is false. Callers treat the empty string as "skip this
        /// property". Only the first attribute found is used.
        /// </summary>
        private static string GetFieldName(System.Reflection.PropertyInfo pi)
        {
            PropertyAttribute[] attributes = (PropertyAttribute[])pi.GetCustomAttributes(typeof(PropertyAttribute), true);
            if (attributes.Length == 0 || !attributes[0].IsPersistent) return "";
            return attributes[0].FieldName;
        }
        /// <summary>
        /// Same lookup as GetFieldName but gated on AllowLoad, so a property can be read from a row
        /// without being written back, or the reverse.
        /// </summary>
        private static string GetFieldNameAllowLoad(System.Reflection.PropertyInfo pi)
        {
            PropertyAttribute[] attributes = (PropertyAttribute[])pi.GetCustomAttributes(typeof(PropertyAttribute), true);
            if (attributes.Length == 0 || !attributes[0].AllowLoad) return "";
            return attributes[0].FieldName;
        }

        /// <summary>
        /// Copies each readable source property to the destination property with the same name
        /// (matched case-insensitively) when both have exactly the same type and the destination is
        /// writable. IdFieldName is never copied, and properties with no match are left alone.
        /// </summary>
        public static void CopyEntityValues(IIdentifiedBase dmnSrc, IIdentifiedBase dmnDest)
        {
            Type type = dmnSrc.GetType();
            Type type2 = dmnDest.GetType();
            PropertyInfo[] properties = type.GetProperties();
            foreach (PropertyInfo info in properties)
            {
                if (!info.Name.Equals("IdFieldName"))
                {
                    PropertyInfo propertyType = type2.GetProperty(info.Name, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if ((propertyType != null) && (info.PropertyType == propertyType.PropertyType) && propertyType.CanWrite)
                    {
                        propertyType.SetValue(dmnDest, info.GetValue(dmnSrc, null), null);
                    }
                }
            }
        }

        /// <summary>
        /// Decides whether a value is written into the SQL text as it stands instead of being sent
        /// as a parameter. Null and string values always return false here.
        /// </summary>
        private static bool IsExpression(object objValue)
        {
            // 字符串值一律作参数传递：用户输入的“Admin(1)”之类文字不当作 SQL 表达式
            if (objValue == null || objValue is string)
                return false;
            if (objValue.GetType() == typeof(string))
            {
                Regex regex = new Regex("^(dbo.)?[a-zA-Z_]+\\([-,_{}'0-9a-zA-Z一-龥]*\\)$");
                return regex.IsMatch(objValue.ToString());
            }
            return false;
        }

        /// <summary>
        /// Matching ignores case and needs the pipes around the name. For example "|State|Remark|"
        /// matches "state", but "State|Remark" does not match State because there is no leading
        /// pipe.
        /// </summary>
        private static bool IsIgnorePropertity(string propertyName, string ignoreList)
        {
            return ignoreList.IndexOf("|" + propertyName + "|", StringComparison.CurrentCultureIgnoreCase) > -1;
        }

        /// <summary>
        /// Builds "insert into table (fields) values (values)" in cmdText and adds one Pair per
        /// parameter to pairs. The caller runs the text and pairs together.
        /// </summary>
        private static void GetAddEntitySQL(IIdentifiedBase dmn, StringBuilder cmdText, List<Pair> pairs)
        {
            string tableName = GetTableName(dmn);
            cmdText.AppendLine(string.Format("insert into {0} ", tableName));
            int index = 0;
            Type type = dmn.GetType();
            string fields = "";
            string values = "";
            string fieldName = "";
            foreach (PropertyInfo info in type.GetProperties())
            {
                // A property named state (in any case) whose value is null or an empty string is
                // left out of the insert entirely. A state property of a non-string type always
                // gives null from "as string" and is therefore always left out.
                if (info.Name.ToLower() == "state" && string.IsNullOrEmpty(info.GetValue(dmn, null) as string))
                    continue;
                fieldName = GetFieldName(info);
                if (string.IsNullOrEmpty(fieldName))
                    continue;
                fields = fields + "," + fieldName;
                object value = info.GetValue(dmn, null);
                if (IsExpression(value))
                {
                    values = values + "," + string.Format("{0}", value);
                }
                else
                {
                    // The index grows only when a parameter is added, so placeholders are numbered
                    // by position. Example: persistent properties Id then Name give @Id_0 and
                    // @Name_1.
                    values = values + "," + string.Format("@{0}_{1}", info.Name, index);
                    pairs.Add(new Pair(string.Format("@{0}_{1}", info.Name, index++), value));
                }
            }
            cmdText.AppendLine("(");
            // Substring(1) drops the leading comma. When no property has a persistent field,
            // fields is empty and Substring(1) throws ArgumentOutOfRangeException.
            cmdText.AppendLine(fields.Substring(1));
            cmdText.AppendLine(")");
            cmdText.AppendLine("values");
            cmdText.AppendLine("(");
            cmdText.AppendLine(values.Substring(1));
            cmdText.AppendLine(")");
        }

        /// <summary>
        /// Same insert builder with two extra filters: properties in ignoreList are skipped, and an
        /// entity left with no fields throws a NullReferenceException naming the type before any
        /// SQL is finished.
        /// </summary>
        private static void GetAddEntitySQL(IIdentifiedBase dmn, StringBuilder cmdText, List<Pair> pairs, string ignoreList)
        {
            string tableName = GetTableName(dmn);
            cmdText.AppendLine(string.Format("insert into {0} ", tableName));
            int index = 0;
            Type type = dmn.GetType();
            string fields = "";
            string values = "";
            string fieldName = "";
            foreach (PropertyInfo info in type.GetProperties())
            {
                if (IsIgnorePropertity(info.Name, ignoreList))
                    continue;
                if (info.Name.ToLower() == "state" && string.IsNullOrEmpty(info.GetValue(dmn, null) as string))
                    continue;
                if (fields.IndexOf("," + info.Name + ",", StringComparison.CurrentCultureIgnoreCase) > -1)
                    continue;
                fieldName = GetFieldName(info);
                if (string.IsNullOrEmpty(fieldName))
                    continue;
                fields = fields + "," + fieldName;
                object value = info.GetValue(dmn, null);
                if (IsExpression(value))
                {
                    values = values + "," + string.Format("{0}", value);
                }
                else
                {
                    values = values + "," + string.Format("@{0}_{1}", info.Name, index);
                    pairs.Add(new Pair(string.Format("@{0}_{1}", info.Name, index++), value));
                }
            }
            if (string.IsNullOrEmpty(fields))
                throw new NullReferenceException(string.Format("[{0}]没有需要保存的字段", type.Name));
            cmdText.AppendLine("(");
            cmdText.AppendLine(fields.Substring(1));
            cmdText.AppendLine(")");
            cmdText.AppendLine("values");
            cmdText.AppendLine("(");
            cmdText.AppendLine(values.Substring(1));
            cmdText.AppendLine(")");
        }

        private static void GetUpdateEntitySQL(IIdentifiedBase dmn, StringBuilder cmdText, List<Pair> pairs)
        {
            string tableName = GetTableName(dmn);
            cmdText.AppendLine(string.Format("update {0} ", tableName));
            int index = 0;
            Type type = dmn.GetType();
            string sets = "";
            string fieldName = "";
            foreach (PropertyInfo info in type.GetProperties())
            {
                if (sets.IndexOf("," + info.Name + " =", StringComparison.CurrentCultureIgnoreCase) > -1)
                    continue;
                // As in the insert, an empty state string is left out, so the stored state column
                // keeps its current value.
                if (info.Name.ToLower() == "state" && string.IsNullOrEmpty(info.GetValue(dmn, null) as string))
                    continue;
                object value = info.GetValue(dmn, null);
                fieldName = GetFieldName(info);
                if (string.IsNullOrEmpty(fieldName))
                    continue;
                if (IsExpression(value))
                {
                    sets = sets + "," + string.Format("{0} = {1}", fieldName, value);
                }
                else
                {
                    sets = sets + "," + string.Format("{2} = @{0}_{1}", info.Name, index, fieldName);
                    pairs.Add(new Pair(string.Format("@{0}_{1}", info.Name, index++), value));
                }
            }
            cmdText.AppendLine("set ");
            cmdText.AppendLine(sets.Substring(1));
            cmdText.AppendLine(string.Format("where {0} = @pk_where", GetPKField(type)));
            pairs.Add(new Pair("@pk_where", dmn.Id));
        }

        /// <summary>
        /// Update builder that also skips properties named in ignoreList. It takes the table name
        /// from the type directly and has no check for an empty set list, so Substring(1) throws
        /// when nothing is left to set.
        /// </summary>
        private static void GetUpdateEntitySQL(IIdentifiedBase dmn, StringBuilder cmdText, List<Pair> pairs, string ignoreList)
        {
            Type type = dmn.GetType();
            string tableName = GetTableName(type);
            cmdText.AppendLine(string.Format("update {0} ", tableName));
            int index = 0;
            string sets = "";
            string fieldName = "";
            foreach (PropertyInfo info in type.GetProperties())
            {
                if (IsIgnorePropertity(info.Name, ignoreList))
                    continue;
                if (info.Name.ToLower() == "state" && string.IsNullOrEmpty(info.GetValue(dmn, null) as string))
                    continue;
                object value = info.GetValue(dmn, null);
                fieldName = GetFieldName(info);
                if (string.IsNullOrEmpty(fieldName))
                    continue;
                if (IsExpression(value))
                {
                    sets = sets + "," + string.Format("{0} = {1}", fieldName, value);
                }
                else
                {
                    sets = sets + "," + string.Format("{2} = @{0}_{1}", info.Name, index, fieldName);
                    pairs.Add(new Pair(string.Format("@{0}_{1}", info.Name, index++), value));
                }
            }
            cmdText.AppendLine("set ");
            cmdText.AppendLine(sets.Substring(1));
            cmdText.AppendLine(string.Format("where {0} = @pk_where", GetPKField(type)));
            pairs.Add(new Pair("@pk_where", dmn.Id));
        }

        /// <summary>
        /// Builds a delete with the id placed in the text as a quoted literal, with quotes doubled,
        /// instead of as a parameter. A null Id becomes ''.
        /// </summary>
        private static void GetDelEntitySQL(IIdentifiedBase dmn, StringBuilder cmdText,params string[] keyFields)
        {
            string fieldName = GetTableName(dmn);
            cmdText.AppendLine(string.Format("delete from {0} ", fieldName));
            string id = (dmn.Id ?? "").Replace("'", "''");
            // With no keyFields the primary key column is matched. Otherwise each key field is
            // compared with the same id and joined by or. Example: keyFields {"a","b"} and Id x
            // give "where a='x' or b='x'".
            if (keyFields.Length == 0)
                cmdText.Append(string.Format("where {0}='{1}' ", GetPKField(dmn), id));
            else{
                for (int i = 0; i < keyFields.Length; i++)
			    {
                    string or = (i == 0) ? "where" : "or" ;
                    cmdText.Append(string.Format("{2} {0}='{1}' ", keyFields[i], id,or));
			    }
            }
        }

        /// <summary>
        /// Creates a new instance of dmnType through its assembly, which needs a public
        /// parameterless constructor, and fills it from the row's columns. A null row returns null.
        /// </summary>
        public static IIdentifiedBase DataRow2DMN(DataRow row, Type dmnType)
        {
            if (row != null)
            {
                DataTable table = row.Table;
                PropertyInfo[] properties = dmnType.GetProperties();
                IIdentifiedBase dmn = dmnType.Assembly.CreateInstance(dmnType.FullName) as IIdentifiedBase;
                foreach (PropertyInfo pi in properties)
                {
                    SetColumnData2DMN(pi, ref dmn, row);
                }
                return dmn;
            }
            return null;
        }

        /// <summary>
        /// Returns an empty list, never null, when rows is null or empty.
        /// </summary>
        public static List<IIdentifiedBase> DataRows2DMNList(DataRow[] rows, Type dmnType)
        {
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            if ((rows != null) && (rows.Length > 0))
            {
                DataRows2DMNList(rows, dmnType, list);
            }
            return list;
        }

        /// <summary>
        /// Also returns an empty list for a null table or a table with zero rows.
        /// </summary>
        public static List<IIdentifiedBase> DataTable2DMNList(DataTable data, Type dmnType)
        {
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            if ((data != null) && (data.Rows.Count > 0))
            {
                DataRows2DMNList(data.Rows, dmnType, list);
            }
            return list;
        }

        /// <summary>
        /// Takes IEnumerable so it serves both a DataRow[] and a DataRowCollection. The property
        /// list is fetched once on the first row and reused for every later row.
        /// </summary>
        private static void DataRows2DMNList(System.Collections.IEnumerable rows, Type dmnType, List<IIdentifiedBase> list)
        {
            if (rows != null)
            {
                DataTable table = null;
                System.Reflection.PropertyInfo[] properties = null;
                foreach (DataRow row in rows)
                {
                    if (table == null)
                    {
                        table = row.Table;
                    }
                    if (properties == null)
                    {
                        properties = dmnType.GetProperties();
                    }
                    IIdentifiedBase item = dmnType.Assembly.CreateInstance(dmnType.FullName) as IIdentifiedBase;
                    foreach (PropertyInfo pi in properties)
                    {
                        SetColumnData2DMN(pi, ref item, row);
                    }
                    list.Add(item);
                }
            }
        }

        /// <summary>
        /// Only the table count is checked, so a DataSet with one empty table is not treated as
        /// empty.
        /// </summary>
        public static bool DataSetIsNullOrEmpty(DataSet ds)
        {
            return ((ds == null) || (ds.Tables.Count == 0));
        }

        /// <summary>
        /// Returns the first table or null. Every query helper below goes through this, so callers
        /// must allow for null as well as for zero rows.
        /// </summary>
        public static DataTable DataSetFirstTable(DataSet ds)
        {
            if (DataSetIsNullOrEmpty(ds))
            {
                return null;
            }
            return ds.Tables[0];
        }

        private static string[] StringBuilderList2StringArray(List<System.Text.StringBuilder> list)
        {
            string[] output = new string[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                output[i] = list[i].ToString();
            }
            return output;
        }

        /// <summary>
        /// Counts rows whose key equals dmn.Id and reports true for any count above 0. SaveOrUpdate
        /// uses this to choose between insert and update.
        /// </summary>
        public static bool ExistsEntity(IIdentifiedBase dmn)
        {
            Commands commands = new Commands(config);
            string tableName = GetTableName(dmn);
            string cmdText = string.Format("select Count(*) from {0} where {1} = @pk_where"
                                , tableName, GetPKField(dmn));
            return (commands.ExecuteScalarInt(config, cmdText, CommandType.Text, new Pair[] { new Pair("@pk_where", dmn.Id) }) > 0);
        }

        public static int ExecuteNonQuery(string cmdText)
        {
            int num = 0;
            // A null or empty command returns -1 without touching the database. Any database
            // exception reaches the caller unchanged.
            if ((cmdText == null) || (cmdText.Length == 0))
            {
                return -1;
            }
            try
            {
                num = cmd.ExecuteNonQuery(config, cmdText);
            }
            catch
            {
                throw;
            }
            return num;
        }

        public static int ExecuteNonQuery(string cmdText, params Pair[] pairs)
        {
            if ((cmdText == null) || (cmdText.Length == 0))
            {
                return -1;
            }
            try
            {
                return cmd.ExecuteNonQuery(config, cmdText, CommandType.Text, pairs);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// All statements go to TransactionCommit in a single call, and its result is returned. A
        /// null or empty list returns -1 instead.
        /// </summary>
        public static int ExecuteNonQuery(List<string> sqlList)
        {
            int num = 0;
            if (sqlList == null || sqlList.Count == 0)
            {
                return -1;
            }
            try
            {
                num = cmd.TransactionCommit(config, sqlList.ToArray());
            }
            catch
            {
                throw;
            }
            return num;
        }

        /// <summary>
        /// Runs a stored procedure by name, with the pairs as its parameters.
        /// </summary>
        public static int ExecuteProcedure(string procedureName, Pair[] pairs)
        {
            return cmd.ExecuteNonQuery(config, procedureName, CommandType.StoredProcedure, pairs);
        }

        public static IDataReader ExecuteReader(string cmdText)
        {
            return cmd.ExecuteReader(config, cmdText);
        }

        public static DataTable ExecuteQuery(string cmdText)
        {
            DataSet ds = cmd.ExecuteQuery(config, cmdText);
            return DataSetFirstTable(ds);
        }

        public static DataTable ExecuteTable(string tableName)
        {
            // tableName is placed into the text as it stands, so it can also be a view name or any
            // other source a select can read.
            return ExecuteQuery(string.Format("select * from {0}", tableName));
        }

        public static DataTable ExecuteTable(string fields, string tableName, string where)
        {
            return ExecuteQuery(string.Format("select {0} from {1} {2}", fields, tableName, where));
        }

        public static DataTable ExecuteQuery(string cmdText, params Pair[] pairs)
        {
            DataSet ds = cmd.ExecuteQuery(config, cmdText, pairs);
            return DataSetFirstTable(ds);
        }
        
        /// <summary>
        /// findName is used as the table or view to select from. The sort text is appended after
        /// "order by" only when it is non-empty, and the parameters are built from the same where
        /// list so the names line up with the placeholders.
        /// </summary>
        public static DataTable ExecuteQuery(string findName, List<FindEntity> where,string sort)
        {
            string sqlText = GetSQLText(findName, where);
            if(!string.IsNullOrEmpty(sort))
                sqlText += " order by "+sort;
            return ExecuteQuery(sqlText, FindEntitys2Pairs(where));
        }

        /// <summary>
        /// Paged variant: PagedInfo is passed through to the command runner with the text. Like the
        /// others, it returns the first table or null.
        /// </summary>
        public static DataTable ExecuteQuery(PagedInfo pi, string cmdText)
        {
            DataSet ds = cmd.ExecuteQuery(config, pi, cmdText);
            return DataSetFirstTable(ds);
        }

        public static DataTable ExecuteQuery(PagedInfo pi, string cmdText, Pair[] pairs)
        {
            DataSet ds = cmd.ExecuteQuery(config, pi, cmdText, pairs);
            return DataSetFirstTable(ds);
        }

        /// <summary>
        /// Paged form of the find query above, with the same optional "order by" handling and
        /// matching parameters.
        /// </summary>
        public static DataTable ExecuteQuery(PagedInfo pi, string findName, List<FindEntity> where, string sort)
        {
            string cmdText = GetSQLText(findName, where);
            if (!string.IsNullOrEmpty(sort))
                cmdText += " order by " + sort;
            return ExecuteQuery(pi, cmdText, FindEntitys2Pairs(where));
        }

        /// <summary>
        /// Any exception is swallowed and returns an empty string, so callers cannot tell a failure
        /// from an empty result. The workflow checks that open a form when the returned message is
        /// empty treat both cases alike.
        /// </summary>
        public static string ExecuteScalarStr(string cmdText)
        {
            try
            {
                return cmd.ExecuteScalarStr(config, cmdText, CommandType.Text);
            }
            catch
            {
                return "";
            }
        }

        public static string ExecuteScalarStr(string tableName, string selFieldName, string fieldName, string fieldValue)
        {
            try
            {
                return cmd.ExecuteScalarStr(config, string.Format("select {1} from {0} where {2} = @value ", tableName, selFieldName, fieldName), CommandType.Text, new Pair[] { new Pair("@value", fieldValue) });
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// No exception handling here, so errors reach the caller.
        /// </summary>
        public static int ExecuteScalarInt(string cmdText)
        {
            return cmd.ExecuteScalarInt(config, cmdText, CommandType.Text);
        }

        /// <summary>
        /// Counts rows where fieldName equals fieldValue. Any error returns -1, which a real count
        /// can never be, so callers can tell the two apart.
        /// </summary>
        public static int ExecuteScalarInt(string tableName, string fieldName, string fieldValue)
        {
            try
            {
                return cmd.ExecuteScalarInt(config, string.Format("select count(*) from {0} where {1} = @value ", tableName, fieldName), CommandType.Text, new Pair[] { new Pair("@value", fieldValue) });
            }
            catch
            {
                return -1;
            }
        }

        public static string isRight(string userId, string Res_Code, int Res_Operate)
        {
            // Calls the dt_IsRight procedure with the user id, resource code and operation as
            // parameters and returns its scalar result as text. An error returns "".
            string sqlText = "exec [dbo].[dt_IsRight] @userId ,@resCode, @resOperate ";
            try
            {
                return cmd.ExecuteScalarStr(config, sqlText, CommandType.Text, new Pair[] { new Pair("@userId", userId), new Pair("@resCode", Res_Code), new Pair("@resOperate", Res_Operate) });
            }
            catch
            {
                return "";
            }
        }


        public static string GetID()
        {
            // A new GUID string in the default format of 36 characters with hyphens.
            return Guid.NewGuid().ToString();
        }

        public static void GetLoginInfo(IDMNOperate dmn, string userId)
        {
            if (dmn != null)
            {
                // Creator fields are filled only when CreateId is empty, so the first save stamps
                // the creator and later saves keep it. The editor fields are overwritten on every
                // call. The two DateTime.Now reads are separate, so CreateDate and EditDate can
                // differ slightly.
                if (string.IsNullOrEmpty(dmn.CreateId))
                {
                    dmn.CreateDate = DateTime.Now;
                    dmn.CreateId = userId;
                }
                dmn.EditId = userId;
                dmn.EditDate = DateTime.Now;
            }
        }

        /// <summary>
        /// Entries that are not IDMNOperate are skipped and left unstamped.
        /// </summary>
        public static void GetLoginInfo(IEnumerable<IIdentifiedBase> dmnList, string userId)
        {
            foreach (IIdentifiedBase base2 in dmnList)
            {
                IDMNOperate dmn = base2 as IDMNOperate;
                if (dmn != null)
                {
                    GetLoginInfo(dmn, userId);
                }
            }
        }

        public static string GetSQLText(string tableName, List<FindEntity> list)
        {
            int index = 0;
            StringBuilder builder = new StringBuilder(1000);
            builder.AppendLine(string.Format("select * from {0} where 1 = 1 ", tableName));
            foreach (FindEntity entity in list)
            {
                builder.AppendLine(
                    string.Format("{3} {4}{0} {1} @{0}_{2}{5} ", 
                    entity.Name, FindEntityTool.ToString(entity.Action), index++
                    ,FindEntityTool.ToString(entity.Relation)
                    ,entity.StartBracket
                    ,entity.EndBracket)
                    );
            }
            return builder.ToString();
        }

        /// <summary>
        /// Same builder with a column list. A null or empty fields value selects "*".
        /// </summary>
        public static string GetSQLText(string tableName,string fields,List<FindEntity> list)
        {
            int index = 0;
            StringBuilder builder = new StringBuilder();
            if(string.IsNullOrEmpty(fields))
                fields = "*";
            builder.AppendLine(string.Format("select {1} from {0} where 1 = 1 ", tableName,fields));
            foreach (FindEntity entity in list)
            {
                builder.AppendLine(
                    string.Format("{3} {4}{0} {1} @{0}_{2}{5} ", 
                    entity.Name, FindEntityTool.ToString(entity.Action), index++
                    ,FindEntityTool.ToString(entity.Relation)
                    ,entity.StartBracket
                    ,entity.EndBracket)
                    );
            }
            return builder.ToString();
        }

        private static string GetTableName(IIdentifiedBase dmn)
        {
            return GetTableName(dmn.GetType());
        }

        /// <summary>
        /// Uses the ClassAttribute table name when there is one and otherwise the class name.
        /// Attributes are looked up without inheritance, so a subclass without its own
        /// ClassAttribute falls back to its own class name.
        /// </summary>
        private static string GetTableName(Type dmnType)
        {
            string name = dmnType.Name;
            ClassAttribute[] attributes = (ClassAttribute[])dmnType.GetCustomAttributes(typeof(ClassAttribute), false);
            if (attributes.Length > 0)
            {
                name = attributes[0].TableName;
            }
            return name;
        }

        private static string GetPKField(IIdentifiedBase dmn)
        {
            return GetPKField(dmn.GetType());
        }
        /// <summary>
        /// Returns an empty string when the type has no ClassAttribute, and that empty column name
        /// then lands in the where clause of every key-based statement.
        /// </summary>
        private static string GetPKField(Type dmnType)
        {
            string pk = "";
            ClassAttribute[] attributes = (ClassAttribute[])dmnType.GetCustomAttributes(typeof(ClassAttribute), false);
            if (attributes.Length > 0)
            {
                pk = attributes[0].PK;
            }
            return pk;
        }

        /// <summary>
        /// Creates a blank instance, sets only its Id and loads the row. The result is null when no
        /// row has that key.
        /// </summary>
        public static IIdentifiedBase LoadEntity(Type type, string id)
        {
            IIdentifiedBase dmn = type.Assembly.CreateInstance(type.FullName) as IIdentifiedBase;
            dmn.Id = id;
            return LoadEntity(dmn);
        }
        /// <summary>
        /// Skips properties without an AllowLoad field name and columns missing from the row, so a
        /// partial select leaves those properties at their current values. DBNull is assigned as
        /// null.
        /// </summary>
        private static void SetColumnData2DMN(System.Reflection.PropertyInfo pi, ref IIdentifiedBase dmn,DataRow row )
        {
            string fieldName = GetFieldNameAllowLoad(pi);
            if (string.IsNullOrEmpty(fieldName))
                return;
            if ( !row.Table.Columns.Contains(fieldName))
                return;
            if (row.IsNull(row.Table.Columns[fieldName]))
            {
                pi.SetValue(dmn, null, null);
            }
            else
            {
                object value = row[fieldName];
                if (value.GetType() == typeof(DateTime))
                {
                    // Any DateTime on 0001-01-01 (DateTime.MinValue, for example) is replaced with
                    // 1900-01-01 00:00:01. The check compares only the formatted date, so the time
                    // of day on that date does not matter.
                    if (((DateTime)value).ToString("yyyy-MM-dd").Equals("0001-01-01"))
                    {
                        value = DateTime.Parse("1900-01-01 00:00:01");
                    } 
                }
                pi.SetValue(dmn, value, null);
            }
        }

        /// <summary>
        /// The table name is wrapped in square brackets here only. When at least one row matches,
        /// the passed object itself is filled from the first row and returned. When none match,
        /// null is returned instead of the object.
        /// </summary>
        public static IIdentifiedBase LoadEntity(IIdentifiedBase dmn)
        {
            Commands commands = new Commands(config);
            string tableName = GetTableName(dmn);
            Type type = dmn.GetType();
            string cmdText = string.Format("select * from [{0}] where {1} = @pk_where", tableName, GetPKField(type));
            DataSet dataSet = commands.ExecuteQuery(config, cmdText, new Pair("@pk_where", dmn.Id));
            DataTable table = DataSetFirstTable(dataSet);
            if ((table != null) && (table.Rows.Count > 0))
            {
                System.Reflection.PropertyInfo[] properties = type.GetProperties();
                foreach (System.Reflection.PropertyInfo pi in properties)
                {
                    SetColumnData2DMN(pi, ref dmn, table.Rows[0]);
                }
            }
            else
            {
                dmn = null;
            }
            return dmn;
        }

        /// <summary>
        /// Returns the first entity whose fkName column equals the value of the fkName property on
        /// dmn, or null when there is none.
        /// </summary>
        public static IIdentifiedBase LoadEntityFK(string fkName, IIdentifiedBase dmn)
        {
            List<IIdentifiedBase> list = LoadEntityFKList(fkName, dmn);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// The foreign key value is set on a fresh instance through a property found
        /// case-insensitively. If there is no such property, null is returned without querying.
        /// fkName serves as both property name and column name.
        /// </summary>
        public static IIdentifiedBase LoadEntityFK(string fkName, object fkValue, Type dmnType)
        {
            IIdentifiedBase dmn = dmnType.Assembly.CreateInstance(dmnType.FullName) as IIdentifiedBase;
            PropertyInfo propertyType = dmnType.GetProperty(fkName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (propertyType != null)
            {
                propertyType.SetValue(dmn, fkValue, null);
                return LoadEntityFK(fkName, dmn);
            }
            return null;
        }

        /// <summary>
        /// fields and addWhere are placed into the text as they stand. addWhere follows the foreign
        /// key condition directly, so it has to start with a connector such as "and ..." or with
        /// "order by ...".
        /// </summary>
        public static DataTable LoadFKListFields(string tableName, string fkName, string fkValue, string fields, string addWhere)
        {
            string cmdText = "select {2} from {0} where {1} = @fk_value {3} ";
            cmdText = string.Format(cmdText, tableName, fkName, fields, addWhere);
            DataSet ds = cmd.ExecuteQuery(config, cmdText, new Pair("@fk_value", fkValue));
            DataTable data = DataSetFirstTable(ds);
            return data;
        }

        public static DataTable LoadEntityFKList(string tableName, string fkName, string fkValue)
        {
            return LoadEntityFKList(tableName, fkName, fkValue, "");
        }
        /// <summary>
        /// Same shape as LoadFKListFields with every column selected. An empty addWhere leaves only
        /// the foreign key condition.
        /// </summary>
        public static DataTable LoadEntityFKList(string tableName, string fkName, string fkValue,string addWhere)
        {
            string cmdText = "select * from {0} where {1} = @fk_value {2}";
            cmdText = string.Format(cmdText, tableName, fkName, addWhere);
            DataSet ds = cmd.ExecuteQuery(config, cmdText, new Pair("@fk_value", fkValue));
            DataTable data = DataSetFirstTable(ds);
            return data;
        }

        /// <summary>
        /// A null dmn returns an empty list. Otherwise the foreign key value is read from dmn's own
        /// fkName property and matched against rows of the same type's table.
        /// </summary>
        public static List<IIdentifiedBase> LoadEntityFKList(string fkName, IIdentifiedBase dmn)
        {
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            if (dmn == null)
                return list;
            Type type = dmn.GetType();
            PropertyInfo propertyType = type.GetProperty(fkName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object fkValue = propertyType.GetValue(dmn, null);
            return LoadEntityFKList(fkName, fkValue, type);
        }

        public static List<IIdentifiedBase> LoadEntityFKList(string fkName, object fkValue, Type dmnType)
        {
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            Commands commands = new Commands(config);
            string tableName = GetTableName(dmnType);
            string cmdText = string.Format("select * from {0} where {1} = @fk_value", tableName, fkName);
            DataSet dataSet = commands.ExecuteQuery(config, cmdText, new Pair("@fk_value", fkValue));
            DataTable table = DataSetFirstTable(dataSet);
            if ((table != null) && (table.Rows.Count > 0))
            {
                foreach (DataRow row in table.Rows)
                {
                    IIdentifiedBase item = dmnType.Assembly.CreateInstance(dmnType.FullName) as IIdentifiedBase;
                    foreach (PropertyInfo pi in dmnType.GetProperties())
                    {
                        SetColumnData2DMN(pi, ref item, row);
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        public static List<IIdentifiedBase> LoadEntityFKList(string fkName, IIdentifiedBase dmn, string sort)
        {
            Type type = dmn.GetType();
            PropertyInfo propertyType = type.GetProperty(fkName, BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.IgnoreCase);
            object fkValue = propertyType.GetValue(dmn, null);
            return LoadEntityFKList(fkName, fkValue, type, sort);
        }

        /// <summary>
        /// sort is placed after "order by" with no empty check, so unlike ExecuteQuery this
        /// overload needs a non-empty sort.
        /// </summary>
        public static List<IIdentifiedBase> LoadEntityFKList(string fkName, object fkValue, Type dmnType, string sort)
        {
            List<IIdentifiedBase> list = new List<IIdentifiedBase>();
            Commands commands = new Commands(config);
            string tableName = GetTableName(dmnType);
            string cmdText = "select * from {0} where {1} = @fk_value order by {2} ";
            cmdText = string.Format(cmdText, tableName, fkName, sort);
            DataSet dataSet = commands.ExecuteQuery(config, cmdText, new Pair("@fk_value", fkValue));
            DataTable table = DataSetFirstTable(dataSet);
            if ((table != null) && (table.Rows.Count > 0))
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    IIdentifiedBase item = dmnType.Assembly.CreateInstance(dmnType.FullName) as IIdentifiedBase;
                    System.Reflection.PropertyInfo[] properties = dmnType.GetProperties();
                    foreach (PropertyInfo pi in properties)
                    {
                        SetColumnData2DMN(pi, ref item, row);
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Checks for an existing row, then updates or inserts. This takes two separate database
        /// calls.
        /// </summary>
        public static int SaveOrUpdate(IIdentifiedBase dmn)
        {
            if (ExistsEntity(dmn))
                return UpdateEntity(dmn);
            else
                return AddEntity(dmn);
        }

        /// <summary>
        /// Each existence check runs on its own before anything is written. Statement i and
        /// parameter set i are kept at the same index so that TransactionCommit receives matching
        /// pairs.
        /// </summary>
        public static int SaveOrUpdate(List<IIdentifiedBase> dmnList)
        {
            int num = 0;
            List<StringBuilder> cmdTextList = new List<StringBuilder>();
            List<List<Pair>> pairList = new List<List<Pair>>();
            foreach (IIdentifiedBase dmn in dmnList)
            {
                StringBuilder cmdText = new StringBuilder();
                List<Pair> pairs = new List<Pair>();
                if (ExistsEntity(dmn))
                {
                    GetUpdateEntitySQL(dmn, cmdText, pairs);
                }
                else
                {
                    GetAddEntitySQL(dmn, cmdText, pairs);
                }
                cmdTextList.Add(cmdText);
                pairList.Add(pairs);
            }
            try
            {
                string[] sqlList = new string[cmdTextList.Count];
                Pair[][] pairs1 = new Pair[cmdTextList.Count][];
                for (int i = 0; i < cmdTextList.Count; i++)
                {
                    pairs1[i] = pairList[i].ToArray();
                    sqlList[i] = cmdTextList[i].ToString();
                }
                num = cmd.TransactionCommit(config, sqlList, pairs1);
                return num;
            }
            catch
            {
                num = -1;
                throw;
            }
        }

        /// <summary>
        /// Passes an empty ignoreList, which never matches a property, so every persistent property
        /// is written.
        /// </summary>
        public static int SaveOrUpdate(List<IIdentifiedBase> dmnList, List<string> sqlList)
        {
            return SaveOrUpdate(dmnList, sqlList, "");
        }

        /// <summary>
        /// Splits the combined list by whether each entity already exists, then saves all adds,
        /// edits and deletes through the three-list overload.
        /// </summary>
        public static int SaveOrUpdate(List<IIdentifiedBase> addOrEditList, List<IIdentifiedBase> delList)
        {
            List<IIdentifiedBase> addList = new List<IIdentifiedBase>();
            List<IIdentifiedBase> editList = new List<IIdentifiedBase>();
            foreach(IIdentifiedBase item in addOrEditList)
            {
                if(ExistsEntity(item))
                    editList.Add(item);
                else
                    addList.Add(item);
            }
            return SaveOrUpdate(addList, editList, delList);
        }

        /// <summary>
        /// Statements are queued as inserts first, then updates, then deletes, and sent in that
        /// order to one TransactionCommit call.
        /// </summary>
        public static int SaveOrUpdate(List<IIdentifiedBase> addList, List<IIdentifiedBase> editList, List<IIdentifiedBase> delList)
        {
            int num = 0;
            List<StringBuilder> cmdTextList = new List<StringBuilder>();
            List<List<Pair>> pairList = new List<List<Pair>>();

            foreach (IIdentifiedBase dmn in addList)
            {
                StringBuilder cmdText = new StringBuilder();
                List<Pair> pairs = new List<Pair>();
                GetAddEntitySQL(dmn, cmdText, pairs, "");
                cmdTextList.Add(cmdText);
                pairList.Add(pairs);
            }
            foreach (IIdentifiedBase dmn in editList)
            {
                StringBuilder cmdText = new StringBuilder();
                List<Pair> pairs = new List<Pair>();
                GetUpdateEntitySQL(dmn, cmdText, pairs, "");
                cmdTextList.Add(cmdText);
                pairList.Add(pairs);
            }
            foreach (IIdentifiedBase dmn in delList)
            {
                StringBuilder cmdText = new StringBuilder();
                List<Pair> pairs = new List<Pair>();
                GetDelEntitySQL(dmn, cmdText, new string[0]);
                cmdTextList.Add(cmdText);
                // The delete text already contains the id as a literal, so an empty parameter list
                // is added only to keep pairList aligned with cmdTextList.
                pairList.Add(pairs); 
            }
            try
            {
                string[] sqlList = new string[cmdTextList.Count];
                Pair[][] pairs1 = new Pair[cmdTextList.Count][];
                for (int i = 0; i < cmdTextList.Count; i++)
                {
                    pairs1[i] = pairList[i].ToArray();
                    sqlList[i] = cmdTextList[i].ToString();
                }
                num = cmd.TransactionCommit(config, sqlList, pairs1);
                return num;
            }
            catch
            {
                num = -1;
                throw;
            }
        }

        /// <summary>
        /// The raw statements in sqlList run first, one call each. Then every generated insert or
        /// update runs as its own ExecuteNonQuery call, and the row counts are added up. Nothing
        /// groups them into one TransactionCommit call.
        /// </summary>
        public static int SaveOrUpdateNonTran(List<IIdentifiedBase> dmnList, List<string> sqlList, string ignoreList)
        {
            foreach (string cmdText in sqlList)
            {
                cmd.ExecuteNonQuery(config, cmdText);
            }
            int num = 0;
            List<StringBuilder> cmdTextList = new List<StringBuilder>();
            List<List<Pair>> pairList = new List<List<Pair>>();
            foreach (IIdentifiedBase dmn in dmnList)
            {
                StringBuilder cmdText = new StringBuilder();
                List<Pair> pairs = new List<Pair>();
                if (ExistsEntity(dmn))
                {
                    GetUpdateEntitySQL(dmn, cmdText, pairs, ignoreList);
                }
                else
                {
                    GetAddEntitySQL(dmn, cmdText, pairs, ignoreList);
                }
                cmdTextList.Add(cmdText);
                pairList.Add(pairs);
            }
            try
            {
                for (int i = 0; i < cmdTextList.Count; i++)
                {
                    StringBuilder cmdText = cmdTextList[i];
                    List<Pair> pairs = pairList[i];
                    num += cmd.ExecuteNonQuery(config, cmdText.ToString(), CommandType.Text, pairs.ToArray());
                }
            }
            catch
            {
                num = -1;
                throw;
            }
            return num;
        }

        /// <summary>
        /// Upcasts each item to IIdentifiedBase and forwards to the overload below.
        /// </summary>
        public static int SaveOrUpdate(List<DMN.IDMNBase> dmnList, List<string> sqlList, string ignoreList)
        {
            return SaveOrUpdate(dmnList.ConvertAll<IIdentifiedBase>(dmn => dmn), sqlList, ignoreList);
        }

        public static int SaveOrUpdate(List<IIdentifiedBase> dmnList, List<string> sqlList, string ignoreList)
        {
            int num = 0;
            List<StringBuilder> cmdTextList = new List<StringBuilder>();
            List<List<Pair>> pairList = new List<List<Pair>>();
            // The raw statements run one by one through ExecuteNonQuery before any existence
            // check, and outside the TransactionCommit call made for the generated statements.
            foreach (string cmdText in sqlList)
            {
                cmd.ExecuteNonQuery(config, cmdText);
            }
            foreach (IIdentifiedBase dmn in dmnList)
            {
                StringBuilder cmdText = new StringBuilder();
                List<Pair> pairs = new List<Pair>();
                if (ExistsEntity(dmn))
                {
                    GetUpdateEntitySQL(dmn, cmdText, pairs, ignoreList);
                }
                else
                {
                    GetAddEntitySQL(dmn, cmdText, pairs, ignoreList);
                }
                cmdTextList.Add(cmdText);
                pairList.Add(pairs);
            }
            try
            {
                string[] sqlList2 = new string[cmdTextList.Count];
                Pair[][] pairs1 = new Pair[cmdTextList.Count][];
                for (int i = 0; i < cmdTextList.Count; i++)
                {
                    pairs1[i] = pairList[i].ToArray();
                    sqlList2[i] = cmdTextList[i].ToString();
                }
                num = cmd.TransactionCommit(config, sqlList2, pairs1);
                return num;
            }
            catch
            {
                num = -1;
                throw;
            }
        }
    }
}
