/*
 * Plain data entity for one competitive-contracting user row: each property stores a private field
 * and carries a PropertyAttribute naming its column, and the class attribute names JZXFBMMGL and
 * Id, the table that JZSFBBLL.UpdateJZXFBUser writes by Yhbh. The properties hold no logic or
 * validation. String fields stay null until set, and the two DateTime fields start at
 * DateTime.MinValue.
 */
using System;
using JALNENIA;
using JALNENIA.DMN;

namespace BL.DMN
{
    ///<summary>
    ///【DMN】竞争性发包用户（保存用户时写入的副本，Yhbh 为用户帐号）
    ///</summary>
    [System.SerializableAttribute()]
    [JALNENIA.ClassAttribute("JZXFBMMGL", "Id")]
    public class DMNJZXFBMMGL : DMNBase
    {
        private string _yhlx;
        private string _yhxm;
        /// <summary>
        /// Match key for JZSFBBLL.UpdateJZXFBUser; a null value there is sent as an empty string
        /// and so matches rows whose Yhbh is empty.
        /// </summary>
        private string _yhbh;
        private string _sfzhm;
        private string _yddh;
        /// <summary>
        /// Written by UpdateJZXFBUser; as with the other string fields, null becomes an empty
        /// string in the stored row.
        /// </summary>
        private string _dwbh;
        private string _dwdh;
        private string _szdw;
        private string _szmm;
        /// <summary>
        /// Not part of the UpdateJZXFBUser statement, so that method does not write a change here;
        /// the same holds for Operater, Loginid, Loginname and Createdate.
        /// </summary>
        private DateTime _blrq;
        private string _operater;
        /// <summary>
        /// Status code written by UpdateJZXFBUser along with the other profile fields; null is
        /// stored as an empty string.
        /// </summary>
        private string _state;
        private string _loginid;
        private string _loginname;
        /// <summary>
        /// Stays DateTime.MinValue unless a caller sets it, since that is the default of the
        /// DateTime value type.
        /// </summary>
        private DateTime _createdate;

        ///<summary>
        ///用户类型
        ///</summary>
        [PropertyAttribute("Yhlx")]
        public virtual string Yhlx
        {
            // Getters and setters pass values through unchanged, so null and an empty string stay
            // distinct until the update method turns null into empty.
            get { return _yhlx; }
            set { _yhlx = value; }
        }

        ///<summary>
        ///用户姓名
        ///</summary>
        [PropertyAttribute("Yhxm")]
        public virtual string Yhxm
        {
            get { return _yhxm; }
            set { _yhxm = value; }
        }

        ///<summary>
        ///用户编号（登录帐号）
        ///</summary>
        [PropertyAttribute("Yhbh")]
        public virtual string Yhbh
        {
            get { return _yhbh; }
            set { _yhbh = value; }
        }

        ///<summary>
        ///身份证号码
        ///</summary>
        [PropertyAttribute("Sfzhm")]
        public virtual string Sfzhm
        {
            get { return _sfzhm; }
            set { _sfzhm = value; }
        }

        ///<summary>
        ///移动电话
        ///</summary>
        [PropertyAttribute("Yddh")]
        public virtual string Yddh
        {
            get { return _yddh; }
            set { _yddh = value; }
        }

        ///<summary>
        ///单位编号
        ///</summary>
        [PropertyAttribute("Dwbh")]
        public virtual string Dwbh
        {
            get { return _dwbh; }
            set { _dwbh = value; }
        }

        ///<summary>
        ///单位电话
        ///</summary>
        [PropertyAttribute("Dwdh")]
        public virtual string Dwdh
        {
            get { return _dwdh; }
            set { _dwdh = value; }
        }

        ///<summary>
        ///所在单位
        ///</summary>
        [PropertyAttribute("Szdw")]
        public virtual string Szdw
        {
            get { return _szdw; }
            set { _szdw = value; }
        }

        ///<summary>
        ///密码
        ///</summary>
        [PropertyAttribute("Szmm")]
        public virtual string Szmm
        {
            get { return _szmm; }
            set { _szmm = value; }
        }

        ///<summary>
        ///办理日期
        ///</summary>
        [PropertyAttribute("Blrq")]
        public virtual DateTime Blrq
        {
            get { return _blrq; }
            set { _blrq = value; }
        }

        ///<summary>
        ///操作人
        ///</summary>
        [PropertyAttribute("Operater")]
        public virtual string Operater
        {
            get { return _operater; }
            set { _operater = value; }
        }

        ///<summary>
        ///审核状态
        ///</summary>
        [PropertyAttribute("State")]
        public virtual string State
        {
            get { return _state; }
            set { _state = value; }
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
        ///创建时间
        ///</summary>
        [PropertyAttribute("Createdate")]
        public virtual DateTime Createdate
        {
            get { return _createdate; }
            set { _createdate = value; }
        }
    }
}
