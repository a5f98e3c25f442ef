/*
 * Search panel for groups, built on the base find control: it names the source "[group]", and
 * GetData adds one FindEntity per non-blank input to the base filter list. Only the group-name box
 * is visible. The other three boxes are hidden, yet each still adds a filter if it holds text.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using EvnoLix.Common.SRV;
using EvnoLix.Common;

namespace EvnoLix.Forms.Controls
{
    #region 组控件类UCGroup
    /// <summary>
	/// 组信息查询人服类
	/// </summary>
	public class UCFindGroup:Base.Forms.UCAjFindBase
	{
        #region 控件生成
        private MelreNo.Forms.Common.UCDataItem ucGroup_name;
        private MelreNo.Forms.Common.UCDataItem ucParentgroup;
        private MelreNo.Forms.Common.UCDataItem ucBz;
        private MelreNo.Forms.Common.UCDataItem ucSort;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion
		public UCFindGroup()
		{
			base.FindName = "[group]";
			InitializeComponent();
		}

		//清理所有正在使用的资源。
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
			
		#region 控件生成代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
        {
            this.ucGroup_name = new MelreNo.Forms.Common.UCDataItem();
            this.ucParentgroup = new MelreNo.Forms.Common.UCDataItem();
            this.ucBz = new MelreNo.Forms.Common.UCDataItem();
            this.ucSort = new MelreNo.Forms.Common.UCDataItem();
            this.SuspendLayout();
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(504, 13);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(423, 13);
            // 
            // ucGroup_name
            // 
            this.ucGroup_name.AutoValidated = true;
            this.ucGroup_name.DataSource = null;
            this.ucGroup_name.DefaultText = "";
            this.ucGroup_name.Empty = false;
            this.ucGroup_name.LabelHeight = 15;
            this.ucGroup_name.LabelLeft = 0;
            this.ucGroup_name.LabelText = "组名";
            this.ucGroup_name.LabelWidth = 30;
            this.ucGroup_name.Location = new System.Drawing.Point(20, 13);
            this.ucGroup_name.Multiline = false;
            this.ucGroup_name.Name = "ucGroup_name";
            this.ucGroup_name.Need = false;
            this.ucGroup_name.ReadOnly = false;
            this.ucGroup_name.RegexMessage = "组名输入无效，请重新输入！\r\n长度在50内！";
            this.ucGroup_name.RegexText = "^[\\s\\S]{0,50}$";
            this.ucGroup_name.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucGroup_name.Size = new System.Drawing.Size(178, 21);
            this.ucGroup_name.TabIndex = 1;
            this.ucGroup_name.Value = "";
            // 
            // ucParentgroup
            // 
            this.ucParentgroup.AutoValidated = true;
            this.ucParentgroup.DataSource = null;
            this.ucParentgroup.DefaultText = "";
            this.ucParentgroup.Empty = false;
            this.ucParentgroup.LabelHeight = 15;
            this.ucParentgroup.LabelLeft = 0;
            this.ucParentgroup.LabelText = "上级分组";
            this.ucParentgroup.LabelWidth = 54;
            this.ucParentgroup.Location = new System.Drawing.Point(210, 13);
            this.ucParentgroup.Multiline = false;
            this.ucParentgroup.Name = "ucParentgroup";
            this.ucParentgroup.Need = false;
            this.ucParentgroup.ReadOnly = false;
            this.ucParentgroup.RegexMessage = "上级分组输入无效，请重新输入！\r\n长度在50内！";
            this.ucParentgroup.RegexText = "^[\\s\\S]{0,50}$";
            this.ucParentgroup.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucParentgroup.Size = new System.Drawing.Size(188, 21);
            this.ucParentgroup.TabIndex = 2;
            this.ucParentgroup.Value = "";
            this.ucParentgroup.Visible = false;
            // 
            // ucBz
            // 
            this.ucBz.AutoValidated = true;
            this.ucBz.DataSource = null;
            this.ucBz.DefaultText = "";
            this.ucBz.Empty = false;
            this.ucBz.LabelHeight = 15;
            this.ucBz.LabelLeft = 0;
            this.ucBz.LabelText = "备注";
            this.ucBz.LabelWidth = 30;
            this.ucBz.Location = new System.Drawing.Point(210, 43);
            this.ucBz.Multiline = false;
            this.ucBz.Name = "ucBz";
            this.ucBz.Need = false;
            this.ucBz.ReadOnly = false;
            this.ucBz.RegexMessage = "备注输入无效，请重新输入！\r\n长度在50内！";
            this.ucBz.RegexText = "^[\\s\\S]{1,50}$";
            this.ucBz.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucBz.Size = new System.Drawing.Size(188, 21);
            this.ucBz.TabIndex = 3;
            this.ucBz.Value = "";
            this.ucBz.Visible = false;
            // 
            // ucSort
            // 
            this.ucSort.AutoValidated = true;
            this.ucSort.DataSource = null;
            this.ucSort.DefaultText = "";
            this.ucSort.Empty = false;
            this.ucSort.LabelHeight = 15;
            this.ucSort.LabelLeft = 0;
            this.ucSort.LabelText = "排序值";
            this.ucSort.LabelWidth = 42;
            this.ucSort.Location = new System.Drawing.Point(20, 43);
            this.ucSort.Multiline = false;
            this.ucSort.Name = "ucSort";
            this.ucSort.Need = false;
            this.ucSort.ReadOnly = false;
            this.ucSort.RegexMessage = "排序值输入无效，必须为数字,请重新输入！";
            this.ucSort.RegexText = "^\\d+$";
            this.ucSort.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ucSort.Size = new System.Drawing.Size(178, 21);
            this.ucSort.TabIndex = 4;
            this.ucSort.Value = "";
            this.ucSort.Visible = false;
            // 
            // UCFindGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucGroup_name);
            this.Controls.Add(this.ucParentgroup);
            this.Controls.Add(this.ucSort);
            this.Controls.Add(this.ucBz);
            this.Name = "UCFindGroup";
            this.Size = new System.Drawing.Size(800, 90);
            this.Controls.SetChildIndex(this.ucBz, 0);
            this.Controls.SetChildIndex(this.ucSort, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.Controls.SetChildIndex(this.ucParentgroup, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.ucGroup_name, 0);
            this.ResumeLayout(false);

        }
		#endregion
 
		#region 获取控件输入值，设置sql语句filter	
		protected override List<FindEntity> GetData()
		{
			List<FindEntity> list = base.GetData();
			// Blankness is tested on the trimmed text, but the untrimmed text is stored, so " a "
			// is sent with its spaces.
			if(this.ucGroup_name.Text.Trim()!="")
			{
				list.Add( new FindEntity("Group_name",this.ucGroup_name.Text));
			}
			if(this.ucParentgroup.Text.Trim()!="")
			{
				list.Add( new FindEntity("Parentgroup",this.ucParentgroup.Text));
			}
			if(this.ucBz.Text.Trim()!="")
			{
				list.Add( new FindEntity("Bz",this.ucBz.Text));
			}
			if(this.ucSort.Text.Trim()!="")
			{
				list.Add( new FindEntity("Sort",this.ucSort.Text));
			}

			return list;
		}
		#endregion
       
		#region IAjFrom用户接口,初始数据
		public override void InitData()
		{
		}
        #endregion 
	}
	#endregion
}
