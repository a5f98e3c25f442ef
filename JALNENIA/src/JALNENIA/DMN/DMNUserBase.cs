/*
 * Adds the creator's and editor's ids and timestamps to DMNBase. Each is mapped to its column
 * through a Property attribute that also passes true as a second argument.
 */
using System;
using JALNENIA;

namespace JALNENIA.DMN
{
	public class DMNUserBase : DMNBase, IDMNUserBase
	{
        #region 数据定义
        /// <summary>
        /// These strings start as null, unlike the named fields in DMNNamedBase. The two DateTime
        /// fields hold DateTime.MinValue until something assigns them.
        /// </summary>
        private string _createId;
        private DateTime _createDate;
        private string _editId;
        private DateTime _editDate;
        #endregion

        #region IDMNUserBase 成员

        /// <summary>
        /// 创建Id
        /// </summary>
        [JALNENIA.Property("Create_Id",true)]
        public virtual string CreateId
        {
			get { return _createId; }
            set { _createId = value; }
        }
		
        /// <summary>
        /// 创建时间
        /// </summary>
        [JALNENIA.Property("Create_Date",true)]
        public virtual DateTime CreateDate
        {
			get { return _createDate; }
            set { _createDate = value; }
        }
		
        /// <summary>
        /// 修改Id
        /// </summary>
        [JALNENIA.Property("Edit_Id",true)]
        public virtual string EditId
        {
			get { return _editId; }
            set { _editId = value; }
        }
		
        /// <summary>
        /// 修改时间
        /// </summary>
        [JALNENIA.Property("Edit_Date",true)]
        public virtual DateTime EditDate
        {
			get { return _editDate; }
            set { _editDate = value; }
        }

        #endregion
    }
}
