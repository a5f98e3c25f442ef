/*
 * A serializable dictionary entry with a code, value, sort order, parent code and name, and an
 * audit state, mapped by attributes to LZ_Dictionary keyed by Code. The code acts as the identity.
 * The Id setter fills it the first time, and the getter returns it. Both Equals overloads and
 * GetHashCode compare or hash only the code, so two entries with the same code count as the same
 * entry. ToArray returns the base entity list unchanged.
 */
using System;
using System.Collections.Generic;

namespace JALNENIA.DMN
{
    /// <summary>
    /// 字典对象
    /// </summary>
    [Serializable]
    [ClassAttribute("LZ_Dictionary", "Code")]
    public class DMNDictionary : DMNNamedBase, IEquatable<DMNDictionary>
    {
        private string _code;
        private string _name;
        private string _comment;
        private string _value;
        private double _sort;
        private string _parentCode;
        private string _parentName;
        /// <summary>
        /// Only this field gets a non-empty start value, and the constructor leaves it alone, so
        /// every new entry begins with State "0", which the State summary lists as not audited.
        /// </summary>
        private string _state = "0";

        /// <summary>
        /// 字典构造器
        /// </summary>
        public DMNDictionary()
        {
            _code = string.Empty;
            _name = string.Empty;
            _comment = string.Empty;
            _value = string.Empty;
            _sort = 0D;
            _parentCode = string.Empty;
            _parentName = string.Empty;
        }

        #region 属性
        /// <summary>
        /// 编码
        /// </summary>
        [PropertyAttribute("Id")]
        public override string Id
        {
            get { return _code; }
            set
            {
                // base.Id always takes the new value, but _code is captured only while it is still
                // empty. For example, setting "A" and then "B" makes Id return "A" while base.Id
                // holds "B".
                base.Id = value;
                if (string.IsNullOrEmpty(_code)) _code = value;
            }
        }

        /// <summary>
        /// 值
        /// </summary>
        [PropertyAttribute("Value")]
        public virtual string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// 序列
        /// </summary>
        [PropertyAttribute("Sort")]
        public virtual double Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }

        /// <summary>
        /// 上级编码
        /// </summary>
        [PropertyAttribute("Parent_Code")]
        public virtual string ParentCode
        {
            get { return _parentCode; }
            set { _parentCode = value; }
        }

        /// <summary>
        /// 上级名称
        /// </summary>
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
        #endregion

        #region 重载方法
        /// <summary>
        /// 转换成实体数组
        /// </summary>
        /// <returns></returns>
        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> list = base.ToArray();
            if (HasLoaded)
            {
            }
            return list;
        }

        /// <summary>
        /// 重写GetHashCode方法
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Mixes two constants with the code's hash, so entries with equal codes hash alike, as
            // Equals requires.
            int hashCode = 57;
            hashCode = 27 ^ hashCode ^ this._code.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// 比较实体对象是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // The reference check short-circuits self-comparison. The exact GetType match means an
            // instance of a derived type never equals a plain DMNDictionary, even with the same
            // code.
            if (this == obj) return true;
            if ((obj == null) || (obj.GetType() != this.GetType())) return false;
            DMNDictionary castObj = (DMNDictionary)obj;
            return (castObj != null)
                && (this._code == castObj.Code);
        }

        /// <summary>
        /// 比较实体对象是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public virtual bool Equals(DMNDictionary obj)
        {
            // Unlike Equals(object), this overload does no type check, so any DMNDictionary with a
            // matching Code is equal.
            if (obj == null)
                return false;
            if (ReferenceEquals(obj, this))
                return true;
            return (obj.Code == _code);
        }
        #endregion
    }
}
