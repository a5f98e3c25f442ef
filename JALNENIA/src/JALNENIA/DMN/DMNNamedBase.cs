/*
 * Adds code, name and comment text to the audit fields of DMNUserBase. Each is mapped to a column
 * of the same name through the Property attribute. All three start as empty strings, not null.
 */
using JALNENIA;

namespace JALNENIA.DMN
{
	/// <summary>
	/// 命名名称项 基础信息类
	/// </summary>
	public class DMNNamedBase : DMNUserBase, IDMNNamedBase
	{
        private string _code = ""; 
        private string _name = "";
        private string _comment = "";
		/// <summary>
		/// 编码
		/// </summary>
		[JALNENIA.Property("Code")]
		public virtual string Code
        {
			get { return _code ; }
            set { _code = value; }
        }
		/// <summary>
		/// 名称
		/// </summary>
		[JALNENIA.Property("Name")]
		public virtual string Name
        {
			get { return _name ; }
            set { _name = value; }
        }
		/// <summary>
		/// 说明
		/// </summary>
		[JALNENIA.Property("Comment")]
		public virtual string Comment
        {
			get { return _comment ; }
            set { _comment = value; }
        }
    }
}
