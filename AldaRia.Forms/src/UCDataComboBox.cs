using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AldaRia.Forms
{
	/// <summary>
	/// 组合下拉框用户输入控件
	/// </summary>
	public partial class UCDataComboBox : UCDataItem
	{
		#region 构造
		public UCDataComboBox()
		{
			InitializeComponent();
			//添加事件
			this.cbData.SelectedValueChanged +=new EventHandler(cbData_SelectedValueChanged);
		}
		void cbData_SelectedValueChanged(object sender, EventArgs e)
		{ 
			if(SelectedValueChanged != null)
				this.SelectedValueChanged(sender,e);
		}
		#endregion
		
		#region 组合框属性
		/// <summary>
		/// 获取或设置组合框对象
		/// </summary>
		public ComboBox CBData
		{
			get
			{
				return cbData;
			}
			set
			{
				cbData = value;
			}
		}
		/// <summary>
		/// 获取该对象中所有包含的项对象集合
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Localizable(true), MergableProperty(false), Editor("System.Windows.Forms.Design.ListControlStringCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
		public new ComboBox.ObjectCollection Items
		{
			get { return cbData.Items; }
		}
		/// <summary>
		/// 获取返回组合框选中的选项，没有选中为-1
		/// </summary>
		public int SelectedIndex
		{
			get { return cbData.SelectedIndex; }
			set { cbData.SelectedIndex = value; }
		}
		/// <summary>
		/// 获取选择项实际值
		/// </summary>
		public object SelectedValue
		{
			get { return cbData.SelectedValue; }
			set { cbData.SelectedValue = value;}
		}
		#endregion
		#region 事件
		/// <summary>
		/// 索引改变事件
		/// </summary>
		[Description("选择项索引改变")]
		public new event EventHandler SelectedIndexChanged;
		
		/// <summary>
		/// 选择项实际值改变事件
		/// </summary>
		[Description("选择项值改变")]
		public event EventHandler SelectedValueChanged;
		#endregion
		#region 事件处理
		#region 组合框与文本框的事件链接
		/// <summary>
		/// 文本框值发生改变时，将改变对应组合框的值
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _data_TextChanged(object sender, EventArgs e)
		{
			// The comparison stops the text box and combo box from updating each other endlessly.
			if(cbData.Text != _data.Text)
				cbData.Text = _data.Text;
		}
		/// <summary>
		/// 组合框的值发生改变时，将改变对应文本框的值
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbData_SelectedIndexChanged(object sender, EventArgs e)
		{
			// this.Text returns DefaultText when the box is empty. If that equals the combo text,
			// the sync and Value update are skipped.
			if(this.Text != cbData.Text)
			{
				this.Text  = cbData.Text;
				// Value is null when nothing is selected.
				this.Value = cbData.SelectedValue == null ? null : cbData.SelectedValue.ToString();
			}
			//触发索引改变事件
			if(this.SelectedIndexChanged != null)
			{
				this.SelectedIndexChanged(sender,e);
			}
		}
		
		#endregion
		protected override void DoValueChanged(string svalue)

		{
			// Selecting by value needs a bound DataSource. A null value is ignored instead of
			// clearing the selection, and so is the value of the item already selected.
			if(cbData.DataSource == null || string.IsNullOrEmpty(this.cbData.ValueMember) || svalue == null || svalue == Convert.ToString(cbData.SelectedValue))
				return;
			
			//找出适当的项，使其与集合元素相匹配（如果有）。
			//如果列表中不包含所搜索的项，则为 -1。
			cbData.SelectedValue = svalue;
		}
		/// <summary>
		/// 当进行验证时发生改变事件
		/// </summary>
		/// <param name="isValidated"></param>
		protected override void DoValidateChanged(bool isValidated)
		{
			// The base class colours the text box, and this override colours the combo box as
			// well, so both stay consistent whichever one is visible.
			base.DoValidateChanged(isValidated);
			
			//设置组合框的属性颜色
			ChangeControlBackColor(cbData, isValidated);
		}
		///<summary>
		///是否为只读发生改变时，触发事件的处理方法。
		///其中，设置文本输入框和组合框的可见性
		///</summary>
		protected override void ReadOnlyChanged(bool readOnly)
		{
			base.ReadOnlyChanged(readOnly);
			// Read-only mode shows the plain text box and hides the combo box. Editable mode does
			// the reverse. The two controls share the same docked space.
			_data.Visible = readOnly;
			cbData.Visible = !readOnly;
		}
		#endregion
		
		#region 额外属性
		private string _dataName = "";
		/// <summary>
		/// DataName属性。子窗口中类可能不用到
		/// </summary>
		[Description("绑定数据字段名称")]
		public string DataName
		{
			get{return _dataName;}
			set{_dataName = value;}
		}
		/// <summary>
		/// 获取或设置绑定的数据源
		/// </summary>
		[Description("绑定的数据")]
	    public override  object DataSource
	    {
	    	get
	    	{
	    		return cbData.DataSource;
	    	}
	    	set
	    	{
	    		cbData.DataSource = value;
	    	}
	    }
		/// <summary>
		/// 获取或设置显示属性
		/// </summary>
		[Description("获取或设置显示属性")]

		public string DisplayMember
		{
			get{return cbData.DisplayMember;}
			set{cbData.DisplayMember = value;}
		}
		/// <summary>
		/// 获取或设置实际值
		/// </summary>
		[Description("项中实际值")]
		public string ValueMember
		{
			get{return cbData.ValueMember;}
			set{cbData.ValueMember = value;}
		}

		#endregion
	}
}
