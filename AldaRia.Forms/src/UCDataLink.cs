/*
 * Wraps a text item with a link label and passes its click on as OnLinkClick. Whether the link is
 * enabled depends on AllowLinkClick, AlwaysLinkClick and ReadOnly, and SetLinkEnabled recomputes
 * it whenever any of the three changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AldaRia.Forms
{
	/// <summary>
	/// 带选择链接的文本用户输入控件，单击链接时触发 OnLinkClick(通常打开选择窗体，把选中结果写回 Text/Tag)
	/// </summary>
	public partial class UCDataLink : UCDataItem
	{
		/// <summary>
		/// 是否允许单击链接
		/// </summary>
		private bool _allowLinkClick = true;
		/// <summary>
		/// 只读时是否仍可单击链接
		/// </summary>
		private bool _alwaysLinkClick = false;

		public UCDataLink()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 单击链接事件，sender 为本控件
		/// </summary>
		[Description("单击链接事件"), Browsable(true)]
		public event EventHandler OnLinkClick;

		private void lnkData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// 处理方法把 sender 当作 UCDataLink，读取其 Text、Tag 和 ParentForm
			if (OnLinkClick != null)
				this.OnLinkClick(this, EventArgs.Empty);
		}

		/// <summary>
		/// 获取或设置是否允许单击链接
		/// </summary>
		[Description("是否允许单击链接"), Category("Behavior"), Browsable(true)]
		public bool AllowLinkClick
		{
			get { return _allowLinkClick; }
			set
			{
				_allowLinkClick = value;
				// Uses the current ReadOnly, so a flag change takes effect at once instead of
				// waiting for the next read-only change.
				SetLinkEnabled(this.ReadOnly);
			}
		}

		/// <summary>
		/// 获取或设置只读时是否仍可单击链接(为false时链接随只读状态禁用)
		/// </summary>
		[Description("只读时是否仍可单击链接"), Category("Behavior"), Browsable(true)]
		public bool AlwaysLinkClick
		{
			get { return _alwaysLinkClick; }
			set
			{
				_alwaysLinkClick = value;
				SetLinkEnabled(this.ReadOnly);
			}
		}

		/// <summary>
		/// 只读状态改变时(文本框状态改变之前调用)，同步链接是否可用
		/// </summary>
		protected override void ReadOnlyChanged(bool readOnly)
		{
			base.ReadOnlyChanged(readOnly);
			SetLinkEnabled(readOnly);
		}

		private void SetLinkEnabled(bool readOnly)
		{
			// AllowLinkClick false always disables the link; otherwise the link is enabled while
			// editable, and also while read-only when AlwaysLinkClick is true.
			lnkData.Enabled = _allowLinkClick && (_alwaysLinkClick || !readOnly);
		}
	}
}
