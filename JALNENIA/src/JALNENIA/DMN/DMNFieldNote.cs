/*
 * Field-note entity mapped through ClassAttribute to "LZ_Field_Note" keyed by "Id", adding a group
 * name and an overridden State to DMNNamedBase. Equality and hashing rest only on the identifier,
 * so two notes with the same _id count as the same note whatever their other values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using JALNENIA;

namespace JALNENIA.DMN
{
    [Serializable]
    [ClassAttribute("LZ_Field_Note", "Id")]
    public class DMNFieldNote : DMNNamedBase, IEquatable<DMNFieldNote>
    {
        string _groupName;
        /// <summary>
        /// New notes start at "0" until State is assigned.
        /// </summary>
        string _state = "0";
        public DMNFieldNote()
        {
            // A freshly built note reports an empty string rather than null for GroupName.
            _groupName = string.Empty;
        }
        [PropertyAttribute("GroupName")]
        public virtual string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }
        /// <summary>
        /// 审核状态：'0' 未审定，'1' 已审定（字段注释的未审定、已审定列表按它过滤）
        /// </summary>
        [PropertyAttribute("State")]
        public override string State
        {
            get { return _state; }
            set { _state = value; }
        }

        public override List<IIdentifiedBase> ToArray()
        {
            List<IIdentifiedBase> list = base.ToArray();
            if (this.HasLoaded)
            {
            }
            return list;

        }
        public override int GetHashCode()
        {
            // 27 ^ 57 is 34, so the result is 34 XOR the identifier's hash; equal ids give equal
            // hashes, as Equals requires.
            int hash = 57;
            hash = 27 ^ hash ^ this._id.GetHashCode();
            return hash;
        }
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if ((obj == null) || (obj.GetType() != this.GetType()))
                return false;

            DMNFieldNote other = (DMNFieldNote)obj;

            return other != null && this._id == other.Id;
        }

        /// <summary>
        /// Unlike Equals(object), this overload compares only the identifier and not the runtime
        /// types.
        /// </summary>
        public virtual bool Equals(DMNFieldNote obj)
        {
            if (obj == this)
                return true;

            return obj != null && this._id == obj.Id;
        }
    }
}
