/*
 * Holds one group record (name, parent group, note and sort order) for serialization and binding.
 * Strings start empty and sort starts at zero. Equality and hashing use only the inherited `_id`,
 * so two groups with different names but the same id count as equal. Both `Equals` overloads and
 * `GetHashCode` must keep agreeing on that single key.
 */
using System;

namespace EvnoLix.Common.DMN {
    /// <summary>
    /// 分组表实体类
    /// </summary>
    [Serializable]
    public class DMNGroup : DMNBase, IEquatable<DMNGroup> {
        //分组名称
        private string _group_name;
        //父节点
        private string _parentgroup;
        //备注
        private string _bz;
        //排序
        private int _sort;

        //无参构造方法
        public DMNGroup() {
            // Strings start as `string.Empty` rather than null, so a fresh instance can be read
            // and bound without null checks.
            _group_name = string.Empty;
            _parentgroup = string.Empty;
            _bz = string.Empty;
            _sort = 0;
        }

        //属性集

        /// <summary>
        /// 分组名称
        /// </summary>
        public virtual string Group_name {
            get {
                return _group_name;
            }
            set {
                _group_name = value;
            }
        }

        /// <summary>
        /// 父节点
        /// </summary>
        public virtual string Parentgroup {
            get {
                return _parentgroup;
            }
            set {
                _parentgroup = value;
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Bz {
            get {
                return _bz;
            }
            set {
                _bz = value;
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public virtual int Sort {
            get {
                return _sort;
            }
            set {
                _sort = value;
            }
        }
        #region IEquatable 成员
        public override bool Equals(object obj) {
            if(this == obj) return true;

            // The exact-type check means an instance of a derived type never equals a plain
            // `DMNGroup` through this overload, even with the same id.
            if(obj == null || GetType() != obj.GetType()) return false;

            DMNGroup dmn = (DMNGroup)obj;
            return dmn != null && this._id == dmn.Id;
        }

        /// <summary>
        /// Only `_id` feeds the hash, matching `Equals`. The constants fold to 27 ^ 57 = 34, so the
        /// result is 34 ^ `_id.GetHashCode()`.
        /// </summary>
        public override int GetHashCode() {
            int hashCode = 57;
            hashCode = 27 ^ hashCode ^ _id.GetHashCode();
            return hashCode;
        }

        #region IEquatable<DMNGroup> 成员

        /// <summary>
        /// The typed overload compares ids alone, with no runtime type check.
        /// </summary>
        public virtual bool Equals(DMNGroup other) {
            if(other == this) return true;
            return other != null && this._id == other.Id;
        }

        #endregion

        #endregion
    }
}
