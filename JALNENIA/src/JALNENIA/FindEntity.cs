/*
 * A query condition is made of a field name, a comparison, a value, a relation and optional
 * brackets. FindEntityTool turns the comparison and the relation into SQL operator text. Relation
 * defaults to And and both brackets to empty, and nothing in FindEntity changes them after
 * construction.
 */
using System;

namespace JALNENIA
{
    /// <summary>
    /// 查询条件的比较方式
    /// </summary>
    public enum FindEntityAction
    {
        Equal,
        EQ,
        NotEqual,
        NotEq,
        Not,
        Like,
        IS
    }

    /// <summary>
    /// 查询条件之间的关系
    /// </summary>
    public enum FindEntityRelation
    {
        And,
        Or
    }

    /// <summary>
    /// 一个查询条件：字段 比较方式 值，由 CommonSrv.GetSQLText 生成 where 子句
    /// </summary>
    [Serializable]
    public class FindEntity
    {
        private string _name;
        private object _value;
        private FindEntityAction _action;
        private FindEntityRelation _relation = FindEntityRelation.And;
        private string _startBracket = "";
        private string _endBracket = "";

        /// <summary>
        /// 自由录入的查询项，按包含查询
        /// </summary>
        public FindEntity(string name, object value)
            : this(name, value, FindEntityAction.Like)
        {
        }

        /// <summary>
        /// Like wraps the value, so name "Name" with value "abc" stores "%abc%". A null value
        /// becomes "%%" because string concatenation treats null as empty, and every other action
        /// keeps the value object unchanged.
        /// </summary>
        public FindEntity(string name, object value, FindEntityAction action)
        {
            _name = name;
            _action = action;
            // 包含查询：值两端加通配符
            _value = action == FindEntityAction.Like ? "%" + value + "%" : value;
        }

        public string Name
        {
            get { return _name; }
        }

        public object Value
        {
            get { return _value; }
        }

        public FindEntityAction Action
        {
            get { return _action; }
        }

        public FindEntityRelation Relation
        {
            get { return _relation; }
        }

        public string StartBracket
        {
            get { return _startBracket; }
        }

        public string EndBracket
        {
            get { return _endBracket; }
        }
    }

    /// <summary>
    /// 查询条件的 SQL 文本
    /// </summary>
    public static class FindEntityTool
    {
        public static string ToString(FindEntityAction action)
        {
            // Equal, EQ, IS and any value not listed fall to the default "=". NotEqual, NotEq and
            // Not all give "<>", and Like gives "like".
            switch (action)
            {
                case FindEntityAction.NotEqual:
                case FindEntityAction.NotEq:
                case FindEntityAction.Not:
                    return "<>";
                case FindEntityAction.Like:
                    return "like";
                default:
                    return "=";
            }
        }

        public static string ToString(FindEntityRelation relation)
        {
            // Only Or yields "or"; every other value, including And, yields "and".
            return relation == FindEntityRelation.Or ? "or" : "and";
        }
    }
}
