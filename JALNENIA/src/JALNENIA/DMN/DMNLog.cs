/*
 * Serializable log record that ClassAttribute maps to table LZ_Log with key column Id. Each
 * virtual property carries a PropertyAttribute naming its column. The record holds a note, the
 * module name, an operation and its result, the user's code and name, and a time.
 */
using System;

namespace JALNENIA.DMN
{
    ///<summary>
    ///【DMN】操作日志（登录日志）
    ///</summary>
    [System.SerializableAttribute()]
    [JALNENIA.ClassAttribute("LZ_Log", "Id")]
    public class DMNLog : DMNBase
    {
        /// <summary>
        /// String fields start as null and are kept exactly as assigned; no trimming or length
        /// check happens in this class.
        /// </summary>
        private string _bz;
        private string _mkmc;
        private string _opera;
        private string _operater;
        private string _loginid;
        private string _loginname;
        /// <summary>
        /// DateTime is a value type, so an unassigned Createdate reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        private DateTime _createdate;

        ///<summary>
        ///备注（登录方式）
        ///</summary>
        [PropertyAttribute("Bz")]
        public virtual string Bz
        {
            get { return _bz; }
            set { _bz = value; }
        }

        ///<summary>
        ///模块名称
        ///</summary>
        [PropertyAttribute("Mkmc")]
        public virtual string Mkmc
        {
            get { return _mkmc; }
            set { _mkmc = value; }
        }

        ///<summary>
        ///操作结果
        ///</summary>
        [PropertyAttribute("Opera")]
        public virtual string Opera
        {
            get { return _opera; }
            set { _opera = value; }
        }

        ///<summary>
        ///操作
        ///</summary>
        [PropertyAttribute("Operater")]
        public virtual string Operater
        {
            get { return _operater; }
            set { _operater = value; }
        }

        ///<summary>
        ///登录用户编码
        ///</summary>
        [PropertyAttribute("Loginid")]
        public virtual string Loginid
        {
            get { return _loginid; }
            set { _loginid = value; }
        }

        ///<summary>
        ///登录用户姓名
        ///</summary>
        [PropertyAttribute("Loginname")]
        public virtual string Loginname
        {
            get { return _loginname; }
            set { _loginname = value; }
        }

        ///<summary>
        ///时间
        ///</summary>
        [PropertyAttribute("Createdate")]
        public virtual DateTime Createdate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
    }
}
