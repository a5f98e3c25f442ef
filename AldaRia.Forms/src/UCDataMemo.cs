/*
 * Multiline memo input built on UCDataItem. The inherited _data text box is made multiline and
 * accepts Enter as a new line.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AldaRia.Forms
{
	/// <summary>
	/// 多行文本(备注)用户输入控件
	/// </summary>
	public partial class UCDataMemo : UCDataItem
	{
		public UCDataMemo()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 获取或设置多行文本的滚动条
		/// </summary>
		[Description("多行文本的滚动条"), Category("Appearance"), Browsable(true)]
		public ScrollBars ScrollBars
		{
			// This reads and writes the text box's own setting, with no separate field.
			get { return _data.ScrollBars; }
			set { _data.ScrollBars = value; }
		}
	}
}
