namespace AldaRia.Forms
{
	/// <summary>
	/// 日期控件(UCDataDateTime)文本为空时的取值方式
	/// </summary>
	public enum DateTimeDefaultMode
	{
		/// <summary>
		/// 为空时取当前时间(精确到秒)
		/// </summary>
		Second,
		/// <summary>
		/// 为空时取当天日期
		/// </summary>
		Date,
		/// <summary>
		/// 清空时以当前时间填入文本，为空时同样取当前时间
		/// </summary>
		Init,
		/// <summary>
		/// 为空时取空日期(DefaultValue，默认1900-01-01)
		/// </summary>
		Empty,
		/// <summary>
		/// 为空时值为空字符串
		/// </summary>
		NullString,
		/// <summary>
		/// 为空时值为null
		/// </summary>
		Null
	}
}
