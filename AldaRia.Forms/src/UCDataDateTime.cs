/*
 * Keeps a text box and a date picker in step and turns the text into the string Value. Every text
 * change runs SyncValue, which writes into Value a normalized date string, the raw text, or a
 * DefaultMode fallback. It then copies a parseable, in-range date into dtData while _syncing is
 * raised. A date picked in dtData is written back as text, which starts the same path again.
 * GetDate and GetDefaultDate give StartDate and EndDate a real date even when Value is empty, null
 * or not a date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AldaRia.Forms
{
	/// <summary>
	/// 日期时间用户输入控件：文本框中输入日期(按正则表达式校验)，右侧的日期下拉按钮选择日期写入文本；
	/// Value 随文本改变，为 "yyyy-MM-dd HH:mm:ss" 形式，文本为空时按 DefaultMode 取值。
	/// </summary>
	public partial class UCDataDateTime : UCDataItem
	{
		/// <summary>
		/// Value, StartDate, EndDate and the text filled in by Init all use DATETIME_FORMAT;
		/// DATE_FORMAT is used only for the Date-mode empty Value and for picker dates written
		/// without time.
		/// </summary>
		private const string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
		private const string DATE_FORMAT = "yyyy-MM-dd";

		private DateTimeDefaultMode _defaultMode = DateTimeDefaultMode.Second;
		private DateTime _defaultValue = new DateTime(1900, 1, 1);
		/// <summary>
		/// 正在由文本同步下拉日期，此时不回写文本
		/// </summary>
		private bool _syncing;

		public UCDataDateTime()
		{
			InitializeComponent();
		}

		#region 属性
		/// <summary>
		/// 获取或设置文本为空时的取值方式
		/// </summary>
		[Description("文本为空时的取值方式"), Category("Behavior"), Browsable(true)]
		public DateTimeDefaultMode DefaultMode
		{
			get { return _defaultMode; }
			set { _defaultMode = value; }
		}

		/// <summary>
		/// 获取或设置空日期：DefaultMode 为 Empty 时文本为空的取值；为 Empty、NullString、Null 时也是文本为空时 StartDate/EndDate 的日期
		/// </summary>
		[Description("空日期"), Category("Behavior"), Browsable(true)]
		public DateTime DefaultValue
		{
			get { return _defaultValue; }
			set { _defaultValue = value; }
		}

		/// <summary>
		/// 获取或设置日期下拉的格式：Time 或 Custom 时选择的日期连同时间写入文本，否则只写日期
		/// </summary>
		[Description("日期下拉的格式"), Category("Appearance"), Browsable(true)]
		public DateTimePickerFormat Format
		{
			get { return dtData.Format; }
			set { dtData.Format = value; }
		}

		/// <summary>
		/// 获取当前日期的开始时间(当天 00:00:00)，作查询条件的起始时间
		/// </summary>
		[Browsable(false)]
		public string StartDate
		{
			get { return GetDate().Date.ToString(DATETIME_FORMAT); }
		}

		/// <summary>
		/// 获取当前日期的结束时间(当天 23:59:59)，作查询条件的结束时间
		/// </summary>
		[Browsable(false)]
		public string EndDate
		{
			// Midnight of the next day minus one second gives the same day at 23:59:59; the
			// fallback date is treated the same way when the text is not a date.
			get { return GetDate().Date.AddDays(1).AddSeconds(-1).ToString(DATETIME_FORMAT); }
		}
		#endregion

		#region 方法
		/// <summary>
		/// 清除文本；DefaultMode 为 Init 时填入当前时间
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			if (_defaultMode == DateTimeDefaultMode.Init)
				_data.Text = DateTime.Now.ToString(DATETIME_FORMAT);
			// 文本原本为空时 Clear 不触发文本改变事件，这里补上取值
			SyncValue();
		}

		/// <summary>
		/// 文本为空时按 DefaultMode 得到的日期
		/// </summary>
		private DateTime GetDefaultDate()
		{
			switch (_defaultMode)
			{
				// Init differs from Second only in Clear, which also fills the text with the
				// current time.
				case DateTimeDefaultMode.Second:
				case DateTimeDefaultMode.Init:
					return DateTime.Now;
				case DateTimeDefaultMode.Date:
					return DateTime.Today;
				// Empty, NullString and Null all fall back to _defaultValue here, so StartDate and
				// EndDate still return the DefaultValue day in those modes while Value itself is
				// empty or null.
				default:
					return _defaultValue;
			}
		}

		/// <summary>
		/// 文本中的日期；文本为空或不是日期时按 DefaultMode 取
		/// </summary>
		private DateTime GetDate()
		{
			DateTime date;
			if (DateTime.TryParse(_data.Text.Trim(), out date))
				return date;
			return GetDefaultDate();
		}

		/// <summary>
		/// 由文本计算 Value：日期文本统一为 "yyyy-MM-dd HH:mm:ss"，不是日期的文本原样保留(保存时再报错)，
		/// 文本为空时按 DefaultMode 取值
		/// </summary>
		private void SyncValue()
		{
			string text = _data.Text.Trim();
			DateTime date;
			if (text.Length > 0)
			{
				this.Value = DateTime.TryParse(text, out date) ? date.ToString(DATETIME_FORMAT) : text;
				return;
			}
			switch (_defaultMode)
			{
				// Date mode leaves out the time part, so its empty-text Value has the shape
				// yyyy-MM-dd, not the full timestamp the other modes give.
				case DateTimeDefaultMode.Date:
					this.Value = DateTime.Today.ToString(DATE_FORMAT);
					break;
				case DateTimeDefaultMode.NullString:
					this.Value = "";
					break;
				case DateTimeDefaultMode.Null:
					this.Value = null;
					break;
				default:
					this.Value = GetDefaultDate().ToString(DATETIME_FORMAT);
					break;
			}
		}
		#endregion

		#region 事件处理
		/// <summary>
		/// 文本改变时更新 Value，并让下拉日期跟随文本
		/// </summary>
		private void _data_TextChanged(object sender, EventArgs e)
		{
			SyncValue();
			DateTime date;
			// 下拉日期有取值范围(1753年起)，超出范围的日期(如 0001-01-01)只留在文本中
			if (DateTime.TryParse(_data.Text.Trim(), out date) && date >= dtData.MinDate && date <= dtData.MaxDate)
			{
				// Without the flag, dtData_ValueChanged would rewrite the text, and in a date-only
				// format the typed time would be cut down to the date.
				_syncing = true;
				dtData.Value = date;
				_syncing = false;
			}
		}

		/// <summary>
		/// 在下拉日历中选定日期后写入文本
		/// </summary>
		private void dtData_ValueChanged(object sender, EventArgs e)
		{
			if (_syncing)
				return;
			// Long and Short formats write only the date, so the Value that follows carries
			// 00:00:00 as its time.
			bool withTime = dtData.Format == DateTimePickerFormat.Time || dtData.Format == DateTimePickerFormat.Custom;
			_data.Text = dtData.Value.ToString(withTime ? DATETIME_FORMAT : DATE_FORMAT);
		}

		/// <summary>
		/// 只读时隐藏日期下拉按钮
		/// </summary>
		protected override void ReadOnlyChanged(bool readOnly)
		{
			base.ReadOnlyChanged(readOnly);
			dtData.Visible = !readOnly;
		}
		#endregion
	}
}
