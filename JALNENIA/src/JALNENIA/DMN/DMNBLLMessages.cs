/*
 * A serializable message entity with sender, receiver, content, type, a data payload, an integer
 * status, two per-party delete flags and create/read timestamps. The JALNENIA.Class and
 * JALNENIA.Property attributes map the class and each property to a name. Identity rests only on
 * the inherited _id: GetHashCode and both Equals overloads look at nothing else. Two instances
 * with the same Id therefore compare equal and hash alike, whatever their other fields hold.
 */
using System;


namespace JALNENIA.DMN
{
    [Serializable]
    [JALNENIA.Class("BLLMessages", "Id")]
    public class DMNBLLMessages : DMNNamedBase, IEquatable<DMNBLLMessages>
    {
        #region fields
        private String _sender;
        private String _receiver;
        private String _content;
        private String _type;
        private String _data;
        /// <summary>
        /// UCFindBLLMessages filters this field on the values 0 and 1, chosen by its two radio
        /// buttons.
        /// </summary>
        private int _status;
        /// <summary>
        /// Flag for the sender side; its counterpart below is for the receiver, so each party's
        /// setting is stored separately.
        /// </summary>
        private int _delBySender;
        private int _delByReceiver;
        private DateTime _createTime;
        private DateTime _readTime;

        #endregion

        #region constructors
        /// <summary>
        /// Every string starts empty rather than null and every counter starts at zero. Both
        /// timestamps take the local time at construction, so ReadTime already holds a value even
        /// for a message nobody has read.
        /// </summary>
        public DMNBLLMessages()
        {
            _sender = string.Empty;
            _receiver = string.Empty;
            _content = string.Empty;
            _type = string.Empty;
            _data = string.Empty;
            _status = 0;
            _delBySender = 0;
            _delByReceiver = 0;
            _createTime = DateTime.Now;
            _readTime = DateTime.Now;
        }

        #endregion

        #region properties
        [JALNENIA.Property("Sender")]
        public virtual String Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        [JALNENIA.Property("Receiver")]
        public virtual String Receiver
        {
            get { return _receiver; }
            set { _receiver = value; }
        }

        [JALNENIA.Property("Content")]
        public virtual String Content
        {
            get { return _content; }
            set { _content = value; }
        }

        [JALNENIA.Property("Type")]
        public virtual String Type
        {
            get { return _type; }
            set { _type = value; }
        }

        [JALNENIA.Property("Data")]
        public virtual String Data
        {
            get { return _data; }
            set { _data = value; }
        }

        [JALNENIA.Property("Status")]
        public virtual int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        [JALNENIA.Property("DelBySender")]
        public virtual int DelBySender
        {
            get { return _delBySender; }
            set { _delBySender = value; }
        }

        [JALNENIA.Property("DelByReceiver")]
        public virtual int DelByReceiver
        {
            get { return _delByReceiver; }
            set { _delByReceiver = value; }
        }

        [JALNENIA.Property("CreateTime")]
        public virtual DateTime CreateTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        [JALNENIA.Property("ReadTime")]
        public virtual DateTime ReadTime
        {
            get { return _readTime; }
            set { _readTime = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// 获取对象的hashcode值
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // 27 ^ 57 is 34, so the result is always 34 XOR the hash of _id, and it tracks the
            // same single field that Equals compares.
            int hash = 57;
            hash = (27 ^ hash) ^ _id.GetHashCode();
            return hash;
        }

        /// <summary>
        /// 判断两个对象是否相等，主要通过Id属性来判断
        /// </summary>
        /// <param name="obj">比较对象</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            // The exact runtime-type test means an instance of a subclass never equals a
            // DMNBLLMessages, even when both share an Id.
            if (obj == null || obj.GetType() != this.GetType())
                return false;
            DMNBLLMessages l = (DMNBLLMessages)obj;
            return l != null && _id == l.Id;
        }

        /// <summary>
        /// Unlike the object overload, this one makes no runtime-type check; a non-null argument
        /// with the same Id is equal.
        /// </summary>
        public virtual bool Equals(DMNBLLMessages obj)
        {
            if (obj == this)
                return true;
            return obj != null
                && _id == obj.Id;
        }

        #endregion
    }
}
