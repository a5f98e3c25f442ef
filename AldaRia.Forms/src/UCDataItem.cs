/*
 * A labelled text input control that checks its text against a regular expression and colours the
 * box white or red by the result. DoValidate computes the result, stores it and passes it to the
 * DoValidateChanged hook; the AutoValidated and Empty setters rerun it. Subclasses such as
 * UCDataComboBox override the hooks DoValueChanged, DoValidateChanged and ReadOnlyChanged, which
 * the Value and ReadOnly setters call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace AldaRia.Forms
{
	/// <summary>
	/// 数据(文本)用户控件,还同时实现了文本数据的规则验证。
	/// </summary>
	public partial class UCDataItem : UserControl
	{
		/// <summary>
		/// 空是否有效
		/// </summary>
		private bool _empty;
		private bool _isValidated;
		/// <summary>
		/// 文本改变事件
		/// </summary>
		[Description("文本内容改变事件"),Browsable(true)]
		public event EventHandler TextChanged;
		private bool _autoValidate=true;
		/// <summary>
		/// 校验错误信息
		/// </summary>
		private string _regexMessage=string.Empty;
		/// <summary>
		/// 正则表达式
		/// </summary>
		private string _regexText=string.Empty;
		/// <summary>
		/// 文本中默认内容
		/// </summary>
		private string _defaultText = "";
		/// <summary>
		/// 文本中当前值
		/// </summary>
		private string _value="";
		public UCDataItem()
		{
			InitializeComponent();

			_data.TextChanged +=new EventHandler(_data_TextChanged);
			
		}
		/// <summary>
		/// Re-raises the inner TextBox's TextChanged with this control as sender, so handlers see
		/// the UCDataItem rather than the TextBox.
		/// </summary>
		void _data_TextChanged(object sender, EventArgs e)
		{
			if(TextChanged != null)
				this.TextChanged(this,e);
		}
		/// <summary>
		/// 清除文本内容
		/// </summary>
		public virtual void Clear()
		{
			_data.Clear();
		}
		protected virtual void ReadOnlyChanged(bool readOnly)
		{}
		/// <summary>
		/// 验证
		/// </summary>
		/// <returns></returns>
		public bool DoValidate()
		{
			// 界面不可见时不进行验证
			if(this.ParentForm == null || !this.ParentForm.Visible)
			   return true;
			
			// When automatic validation is off, this starts as true, every check is skipped and
			// the field reports valid. When it is on, it starts false and a branch below must set
			// it.
			_isValidated = !AutoValidated;
			//自动验证时才进行如下验证
			if(AutoValidated)
			{
				// With no pattern or no message, the message is replaced by a notice naming the
				// label and the result stays false, so the field shows red.
				if(this._regexText=="" || this._regexMessage=="")
				{
					this._regexMessage=string.Format("[ {0} ]，没有校验表达式或校验失败信息！",this._label.Text);
				}
				//是否进行数据得为空判断
				else if(_data.Text.Trim() == string.Empty && Empty)
				{
					_isValidated = true;
				}
					//内容为空时，用正则表达式匹配原文本
				else if (_data.Text.Trim().Length == 0)
				{
					// Blank or whitespace-only text with Empty off is still matched, untrimmed,
					// against the regex; with ^\d+$ an empty box fails.
					_isValidated = new Regex(_regexText).IsMatch(_data.Text);
				}
					//根据正则表达式进行匹配
				else
				{
					// A disabled control always counts as valid. IsMatch finds a match anywhere
					// unless the pattern is anchored, so \d+ accepts "a1" but ^\d+$ does not.
					_isValidated = !Enabled || new Regex(_regexText).IsMatch(_data.Text);
				}
			}
			// Runs even when validation is off, which resets the colour to white.
			DoValidateChanged(_isValidated);
			return _isValidated;
		}
		/// <summary>
		/// 当进行验证时发生
		/// </summary>
		protected virtual void DoValidateChanged(bool isValidated)
		{
			ChangeControlBackColor(this.Data, isValidated);
		}
		/// <summary>
		/// 改变某控件的颜色
		/// </summary>
		/// <param name="con"></param>
		/// <param name="isValidated"></param>
		protected void ChangeControlBackColor(Control con, bool isValidated)
		{
			if (isValidated)
			{
				con.BackColor = Color.White;
			}
			else
			{
				con.BackColor = Color.Red;
			}
		}
		#region 属性
		/// <summary>
		/// 获取或设置是否自动进行验证
		/// </summary>
		[Browsable(true), Description("是否自动验证")]
		public bool AutoValidated
		{
			get
			{
				return _autoValidate;
			}
			set
			{
				_autoValidate = value;
				if(value)
				   DoValidate() ;
			}
		}
		/// <summary>
		/// 获取或设置是否允许为空
		/// </summary>
		[Description("为空时数据有效")]
		[Browsable(true)]
		public bool Empty
		{
			get
			{
				return _empty;
			}
			set
			{
				_empty = value;
				// Unlike AutoValidated, any assignment here revalidates, whatever the value.
				DoValidate();
			}
		}
		/// <summary>
		/// 获取或设置输入内容的文本对象
		/// </summary>
		[Description("文本对象"),Browsable(true)]
		public TextBox Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}
		/// <summary>
		/// 获取或设置左边标签对象
		/// </summary>
		[Browsable(true), Description("标签对象")]
		public Label Label
		{
			get { return _label; }
			set { _label = value; }
		}
		/// <summary>
		/// 获取或设置左边标签对应的文本
		/// </summary>
		[Category("Appearance"), Browsable(true), Description("标签对象文本")]
		public string LabelText
		{
			get { return _label.Text; }
			set { _label.Text = value; }
		}
		/// <summary>
		/// 获取或设置左边标签的宽度
		/// </summary>
		[Description("标签宽度"), Category("Layout"),Browsable(true)]
		public int LabelWidth
		{
			get
			{
				return this.pnlLeft.Width;
			}
			set
			{
				// The label fills pnlLeft, so widening the panel is what moves the docked input
				// box; the label's own width and position are set to match.
				pnlLeft.Width = value;
				_label.Width = value;
				_label.Left = 0;
			}
		}
		/// <summary>
		/// 获取或设置左边标签对应的方式
		/// </summary>
		[Description("获取或设置标签对应方式"), Category("Layout"), Browsable(true)]
		public ContentAlignment LableAlign
		{
			get { return this._label.TextAlign; }
			set
			{
				this._label.TextAlign = value;
			}
		}
		
		/// <summary>
		/// 获取或设置是否为需要输入的数据
		/// </summary>
		[Description("是否必须输入的数据"),Browsable(true)]
		public bool Need
		{
			// The right panel, holding the red asterisk, is the only storage for this flag.
			// DoNeedChanged runs only on an actual change.
			get { return pnlRight.Visible; }
			set
			{
				if (pnlRight.Visible != value)
				{
					pnlRight.Visible = value;
					this.DoNeedChanged(value);
				}
			}
		}
		/// <summary>
		/// 需要输入数据是否发生变化
		/// </summary>
		/// <param name="isNeed"></param>
		protected virtual void DoNeedChanged(bool isNeed)
		{
		}
		/// <summary>
		/// 获取或设置文本是否只读
		/// </summary>
		[Browsable(true), Category("Behavior"), Description("获取或设置文本是否只读")]
		public virtual bool ReadOnly
		{
			get { return _data.ReadOnly; }
			set
			{
				if (_data.ReadOnly != value)
				{
					// The hook runs before _data.ReadOnly changes and only when the value differs;
					// UCDataComboBox uses it to swap the text box for the combo box.
					ReadOnlyChanged(value);
				}
				_data.ReadOnly = value;
			}
		}
		/// <summary>
		/// 获取或设置校验错误信息
		/// </summary>
		[Description("数据校验错误信息"),Browsable(true)]
		public string RegexMessage
		{
			get { return _regexMessage; }
			set { _regexMessage = value; }
		}
		/// <summary>
		/// 获取或设置校验正则表达式
		/// </summary>
		[Description("正则表达式"),Browsable(true)]
		public string RegexText
		{
			get { return _regexText; }
			set { _regexText = value; }
		}
		/// <summary>
		/// 获取或设置是否满足校验
		/// </summary>
		public bool IsValid
		{
			get { return _isValidated; }
			set { _isValidated = value; }
		}
		/// <summary>
		/// 获取或设置输入的文本内容
		/// </summary>
		[Description("文本内容"),Browsable(true)]
		public override string Text
		{
			get 
			{ 
				// An empty box reads as DefaultText while the TextBox itself stays empty.
				if(_data.Text == "")
				   return this._defaultText;
				return _data.Text; 
			}
			set { _data.Text = value; }
		}
		/// <summary>
		/// 获取或设置文本的默认值，当输入为空时默认显示的值
		/// </summary>
		[Description("当Text为空里，返回的默认文本内容"),Browsable(true)]
		public string DefaultText
		{
			get { return _defaultText; }
			set { _defaultText = value; }
		}
		/// <summary>
		/// 获取或设置数据的实际值，用来从数据库中保存的真实值
		/// </summary>
		[Description("文本内容的值"),Browsable(true)]
		public string Value
		{
			get { return _value; }
			set 
			{ 
				// The field is stored first, so an override already sees the new Value. The hook
				// runs on every assignment, even an unchanged one.
				_value = value;
				DoValueChanged(value);
			}
		}
		/// <summary>
		/// 当文本内容实际值发生改变时发生
		/// </summary>
		/// <param name="svalue"></param>
		protected virtual void DoValueChanged(string svalue)
		{}
		/// <summary>
		/// 获取或设置绑定的数据对象
		/// </summary>
		[Description("获取或设置绑定的数据对象")]
		public virtual object DataSource
		{
			get { return null; }
			set {}
		}
		#endregion
	}
}
