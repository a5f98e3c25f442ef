/*
 * Holds DMNResources, an entity for the LZ_Resources table keyed by Id, and SRVFindFields, a
 * static service for the Find_Fields table. SRVFindFields keeps a process-wide cache, a list plus
 * a dictionary keyed by CommandId, filled lazily by InitData on the first GetFindFields or
 * GetNodeCode call and reloaded on demand. Save and Update write through named parameters from
 * ToPairs and refresh the matching cached entry, while SaveOrUpdate picks between them after
 * Exists checks by Id or CommandId. The rest run per-table stored procedures, counts and deletes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using JALNENIA.DMN;
using AldaRia.Dal;
using JALNENIA;

namespace JALNENIA.DMN
{
    [Serializable]
    [ClassAttribute("LZ_Resources", "Id")]
    public class DMNResources : DMNNamedBase, IEquatable<DMNResources>
    {
        private int _operate;
        private string _url;
        private string _parentId;
        private string _parentName;
        /// <summary>
        /// Defaults to "0" until a load or caller sets it; it is initialised at declaration rather
        /// than in the constructor.
        /// </summary>
        private string _state = "0";

        public DMNResources()
        {
            _operate = 0;
            _url = string.Empty;
            _parentId = string.Empty;
            _parentName = string.Empty;
        }

        [PropertyAttribute("Operate")]
        public virtual int Operate
        {
            get { return _operate; }
            set { _operate = value; }
        }

        [PropertyAttribute("Url")]
        public virtual string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        [PropertyAttribute("Parent_Id")]
        public virtual string ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }

        [PropertyAttribute("Parent_Name")]
        public virtual string ParentName
        {
            get { return _parentName; }
            set { _parentName = value; }
        }

        /// <summary>
        /// 审核状态：0 未审核，1 已审核
        /// </summary>
        [PropertyAttribute("State")]
        public override string State
        {
            get { return _state; }
            set { _state = value; }
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }
            DMNResources other = (DMNResources)obj;
            // Compares the inherited _id with the other object's Id property, so equality depends
            // on the identifier alone.
            return other != null && _id == other.Id;
        }

        public override int GetHashCode()
        {
            int hash = 57;
            // 27 ^ 57 is a constant, so the hash depends only on _id's hash; a null _id throws
            // here.
            hash = 27 ^ hash ^ _id.GetHashCode();
            return hash;
        }

        public virtual bool Equals(DMNResources other)
        {
            if ((object)other == (object)this)
            {
                return true;
            }
            return other != null && _id == other.Id;
        }
    }
}

namespace JALNENIA.SRV
{
    public class SRVFindFields
    {
        #region FindFields

        /// <summary>
        /// Public and mutable; InitData creates it when null and clears and refills the same list
        /// on reload, so a held reference sees the new contents.
        /// </summary>
        public static List<DMNFindFields> FindFields = null;
        /// <summary>
        /// Lookup by CommandId, cleared and rebuilt together with FindFields so the two stay in
        /// step.
        /// </summary>
        private static Dictionary<string, DMNFindFields> FindFieldsDic = new Dictionary<string, DMNFindFields>();

        public static void InitData(bool strongLoad)
        {
            if (FindFields == null)
                FindFields = new List<DMNFindFields>();
            // A reload happens when forced or when the list is empty, so an empty Find_Fields
            // table is queried again on every call.
            if (strongLoad || FindFields.Count == 0)
            {
                FindFields.Clear();
                FindFieldsDic.Clear();
                DataTable data = CommonSrv.ExecuteQuery("select * from Find_Fields");
                List<IIdentifiedBase> l = CommonSrv.DataTable2DMNList(data, typeof(DMNFindFields));
                foreach (IIdentifiedBase item in l)
                {
                    DMNFindFields t = item as DMNFindFields;
                    if (t == null)
                    {
                        continue;
                    }

                    FindFields.Add(t);
                    // Dictionary.Add throws on a duplicate or null CommandId, which stops the load
                    // with the list and dictionary only partly filled.
                    FindFieldsDic.Add(t.CommandId, t);
                }
            }
        }

        public static string GetFindFields(string commandId)
        {
            // An unknown command id falls back to "*", i.e. all columns.
            InitData(false);

            DMNFindFields item;
            if (FindFieldsDic.TryGetValue(commandId, out item))
                return item.Fields;
            else
                return "*";
        }
        public static string GetNodeCode(string commandId)
        {
            InitData(false);

            DMNFindFields item;
            if (FindFieldsDic.TryGetValue(commandId, out item))
                return item.NodeCode;
            else
                return "";
        }

        /// <summary>
        /// Returns -1 without touching the database when dmn is null or has no CommandId; otherwise
        /// Id is forced to CommandId and the generic CommonSrv.SaveOrUpdate does the write, leaving
        /// the cache as it was.
        /// </summary>
        public static int SaveFindField(DMNFindFields dmn)
        {
            int rst = -1;
            if (dmn == null || string.IsNullOrEmpty(dmn.CommandId))
            {
                return rst;
            }
            dmn.Id = dmn.CommandId;
            rst = CommonSrv.SaveOrUpdate(dmn);
            return rst;
        }

        #endregion FindFields

        #region ToArray

        /// <summary>
        /// to array.
        /// </summary>
        /// <param name="model">DMN out.</param>
        /// <returns></returns>
        public static List<IIdentifiedBase> ToArray(DMNFindFields model)
        {
            // Always returns an empty list.
            List<IIdentifiedBase> _arrayList = new List<IIdentifiedBase>();
            return _arrayList;
        }

        #endregion ToArray

        #region FromArray

        /// <summary>
        /// to obj.
        /// </summary>
        /// <param name="dmnList">string[] list.</param>
        /// <returns></returns>
        public static DMNFindFields FromArray(List<IIdentifiedBase> dmnList)
        {
            if (dmnList == null || dmnList.Count == 0)
            {
                return null;
            }
            // Only the first element is used; the result is null when it is not a DMNFindFields.
            DMNFindFields _model = dmnList[0] as DMNFindFields;
            foreach (IIdentifiedBase _item in dmnList)
            {
            }
            return _model;
        }

        #endregion FromArray

        #region DB

        public static int DeleteList(string idList)
        {
            // The procedure name is built from the table name, giving dbo.dt_delsel_Find_Fields,
            // and the whole id list is passed as one @idlist parameter.
            string _sql = string.Format("exec dbo.dt_delsel_{0} @idlist", "Find_Fields");
            return CommonSrv.ExecuteNonQuery(_sql, new Pair("@idlist", idList));
        }

        public static DataTable GetPrintData(string idList)
        {
            string _sql = string.Format("exec dbo.dt_getsel_{0} @idlist", "Find_Fields");
            return CommonSrv.ExecuteQuery(_sql, new Pair("@idlist", idList));
        }

        public static int AuditList(string idList)
        {
            // Passes 0 as the second procedure argument; UnAuditList calls the same procedure with
            // 1.
            string _sql = string.Format("exec dbo.dt_auditsel_{0} @idlist,0", "Find_Fields");
            return CommonSrv.ExecuteNonQuery(_sql, new Pair("@idlist", idList));
        }

        public static int UnAuditList(string idList)
        {
            string _sql = string.Format("exec dbo.dt_auditsel_{0} @idlist,1"
                                        , "Find_Fields");
            return CommonSrv.ExecuteNonQuery(_sql, new Pair("@idlist", idList));
        }

        #endregion DB

        private static Pair[] ToPairs(DMNFindFields dmn)
        {
            // These names must match the placeholders in Save and Update exactly, numeric suffixes
            // included.
            List<Pair> arrayList = new List<Pair>();

            arrayList.Add(new Pair("@CommandId_1", dmn.CommandId));
            arrayList.Add(new Pair("@NodeCode_2", dmn.NodeCode));
            arrayList.Add(new Pair("@TableName_3", dmn.TableName));
            arrayList.Add(new Pair("@Fields_4", dmn.Fields));
            arrayList.Add(new Pair("@Name_5", dmn.Name));
            arrayList.Add(new Pair("@Comment_6", dmn.Comment));
            arrayList.Add(new Pair("@Id_11", dmn.Id));
            return arrayList.ToArray();
        }

        public static DMNFindFields Load(string id)
        {
            // Tries the primary key first, then a lookup on the CommandId column, so either key
            // can be passed.
            DMNFindFields d = CommonSrv.LoadEntity(typeof(DMNFindFields), id) as DMNFindFields;
            if (d == null)
                d = CommonSrv.LoadEntityFK("CommandId", id, typeof(DMNFindFields)) as DMNFindFields;
            return d;
        }

        /// <summary>
        /// Save a Find_Fields.
        /// </summary>
        /// <param name="dmn">Find_Fields object.</param>
        /// <returns>operate result.</returns>
        public static int Save(DMNFindFields dmn)
        {
            // Id is forced to equal CommandId, so inserted rows have matching Id and CommandId.
            dmn.Id = dmn.CommandId;
            StringBuilder _sql = new StringBuilder(200);
            _sql.Append("insert into Find_Fields (");
            _sql.Append("CommandId, NodeCode, TableName, Fields, Name, Comment, Id ");
            _sql.Append(") values (");
            _sql.Append("@CommandId_1, @NodeCode_2, @TableName_3, @Fields_4, @Name_5, @Comment_6, @Id_11 ");
            _sql.Append(")");

            DMNFindFields ff;
            // Only an entry already cached under this CommandId is refreshed, through
            // CopyEntityValues, before the insert runs; a new CommandId is not added to the cache.
            if (FindFieldsDic.TryGetValue(dmn.CommandId, out ff))
                CommonSrv.CopyEntityValues(dmn, ff);

            return CommonSrv.ExecuteNonQuery(_sql.ToString(), SRVFindFields.ToPairs(dmn));
        }

        /// <summary>
        /// Update a Find_Fields.
        /// </summary>
        /// <param name="dmn">Find_Fields object.</param>
        /// <returns>operate result.</returns>
        public static int Update(DMNFindFields dmn)
        {
            StringBuilder _sql = new StringBuilder(200);
            _sql.Append("update Find_Fields set ");
            _sql.Append("CommandId = @CommandId_1, NodeCode = @NodeCode_2, TableName = @TableName_3, Fields = @Fields_4, Name = @Name_5, Comment = @Comment_6 ");
            // Rows are matched by Id, so CommandId itself can change in an update.
            _sql.Append("where Id = @Id_11");

            DMNFindFields ff;
            if (FindFieldsDic.TryGetValue(dmn.CommandId, out ff))
                CommonSrv.CopyEntityValues(dmn, ff);

            return CommonSrv.ExecuteNonQuery(_sql.ToString(), SRVFindFields.ToPairs(dmn));
        }

        /// <summary>
        /// Save a Find_Fields.
        /// </summary>
        /// <param name="dmn">Find_Fields object.</param>
        /// <returns>operate result.</returns>
        public static int SaveOrUpdate(DMNFindFields dmn)
        {
            // Exists(dmn) matches on Id or CommandId; when only CommandId matched, the stored
            // row's Id is copied into dmn so the update's where clause finds it, e.g. dmn with Id
            // "new" and CommandId "C" against a stored row with Id "C" is updated as Id "C".
            if (Exists(dmn))
            {
                if (!Exists(dmn.Id))
                {
                    DMNFindFields stored = CommonSrv.LoadEntityFK("CommandId", dmn.CommandId, typeof(DMNFindFields)) as DMNFindFields;
                    if (stored != null)
                        dmn.Id = stored.Id;
                }
                return Update(dmn);
            }
            else
            {
                return Save(dmn);
            }
        }

        /// <summary>
        /// Check Find_Fields is exist or not.
        /// </summary>
        /// <param name="dmn">Find_Fields object.</param>
        /// <returns>is exist.</returns>
        public static bool Exists(DMNFindFields dmn)
        {
            // Values go into the SQL text with single quotes doubled by Quote; a null value
            // becomes an empty literal.
            return CommonSrv.ExecuteScalarInt(string.Format("select count(*) from Find_Fields where id = '{0}' or CommandId = '{1}'",
                Quote(dmn.Id), Quote(dmn.CommandId))) > 0;
        }

        /// <summary>
        /// Check Find_Fields is exist or not.
        /// </summary>
        /// <param name="id">id.</param>
        /// <returns>is exist.</returns>
        public static bool Exists(string id)
        {
            string _sql = string.Format("select count(*) from {0} where Id = '{1}'", "Find_Fields", Quote(id));
            return CommonSrv.ExecuteScalarInt(_sql) > 0;
        }

        /// <summary>
        /// Delete a Find_Fields.
        /// </summary>
        /// <param name="id">id.</param>
        /// <returns>operate result.</returns>
        public static int Delete(string id)
        {
            string _sql = string.Format("delete from {0} where Id = @Id", "Find_Fields");
            int rst = -1;
            rst = CommonSrv.ExecuteNonQuery(_sql, new Pair("@Id", id));
            return rst;
        }

        private static string Quote(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; null is
            // returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
