/*
 * Provides a search panel for workflow messages. The constructor fills the status and
 * review-method lists, and InitData loads node names into the current-node list. DoSearch builds
 * an exec call to one of two stored procedures from the filter controls and stores the result in
 * the inherited found table. RecordHandle then replaces the raw Status and messagestatus code
 * columns with text columns, and RaiseFoundChanged passes the table on. Changing the status list
 * shows or hides the ckFb check box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace JALNENIA.Forms
{
    public class UCFindWorkflowExpert : UCFindBase
    {
        private AldaRia.Forms.UCDataItem ucWFType;
        private AldaRia.Forms.UCDataItem ucCurrentNode1;
        private AldaRia.Forms.UCDataItem ucKey;
        private AldaRia.Forms.UCDataItem ucRange;
        private AldaRia.Forms.UCDataDateTime ucCreateTime2;
        private AldaRia.Forms.UCDataDateTime ucCreateTime1;
        private System.Windows.Forms.ComboBox ucStats;
        private System.Windows.Forms.Label ucStatus;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox ucCurrentNode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Label label2;
        private AldaRia.Forms.UCDataDateTime txtGgjssj;
        private System.Windows.Forms.ComboBox drpGglx;
        private System.Windows.Forms.ComboBox drpScfs;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ckFb;
               
        private System.ComponentModel.IContainer components = null;

        public UCFindWorkflowExpert()
        {
            InitializeComponent();
            // Sets the start of the creation range to the first day of the current month, as text
            // in the form yyyy-MM-01.
            ucCreateTime1.Text = DateTime.Now.ToString("yyyy-MM-01");

            //设置当前流程状态
            DataTable dt = new DataTable();
            // Code is typed int because DoSearch casts SelectedValue directly to int, and a string
            // column would make that cast throw.
            dt.Columns.AddRange(new DataColumn[] { new DataColumn("Name"), new DataColumn("Code", typeof(int)) });
            dt.Rows.Add("全部", 4);
            dt.Rows.Add("处理中", 1);
            dt.Rows.Add("已完成", 2);
            dt.Rows.Add("已作废", 9);
            this.ucStats.DataSource = dt;
            this.ucStats.DisplayMember = "Name";
            this.ucStats.ValueMember = "Code";
            // Index 1 makes the default status code 1 (处理中). Because its text is neither 全部 nor
            // 已完成, the change handler leaves ckFb hidden.
            this.ucStats.SelectedIndex = 1;


            DataTable dt1 = new DataTable();
            dt1.Columns.AddRange(new DataColumn[] { new DataColumn("Name"), new DataColumn("Code") });
            dt1.Rows.Add("全部", "");
            dt1.Rows.Add("资格后审", "1");
            dt1.Rows.Add("资格预审", "0");
            this.drpScfs.DataSource = dt1;
            this.drpScfs.DisplayMember = "Name";
            this.drpScfs.ValueMember = "Code";
            // Selects the 全部 row by its empty code, which DoSearch then sends as an empty string
            // for the review-method argument.
            this.drpScfs.SelectedValue = "";
        }       

        #region 组件设计器生成的代码
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucWFType = new AldaRia.Forms.UCDataItem();
            this.ucCurrentNode1 = new AldaRia.Forms.UCDataItem();
            this.ucKey = new AldaRia.Forms.UCDataItem();
            this.ucRange = new AldaRia.Forms.UCDataItem();
            this.ucCreateTime2 = new AldaRia.Forms.UCDataDateTime();
            this.ucCreateTime1 = new AldaRia.Forms.UCDataDateTime();
            this.ucStats = new System.Windows.Forms.ComboBox();
            this.ucStatus = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.ucCurrentNode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGgjssj = new AldaRia.Forms.UCDataDateTime();
            this.drpGglx = new System.Windows.Forms.ComboBox();
            this.drpScfs = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.ckFb = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(700, 21);
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(619, 21);
            // 
            // ucWFType
            // 
            this.ucWFType.AutoValidated = true;
            this.ucWFType.DataSource = null;
            this.ucWFType.DefaultText = "";
            this.ucWFType.Empty = false;
            this.ucWFType.IsValid = false;
            this.ucWFType.LabelText = "工作类型";
            this.ucWFType.LabelWidth = 53;
            this.ucWFType.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucWFType.Location = new System.Drawing.Point(33, 166);
            this.ucWFType.Name = "ucWFType";
            this.ucWFType.Need = false;
            this.ucWFType.ReadOnly = false;
            this.ucWFType.RegexMessage = "工作类型输入无效！请重新输入。长度在100以内";
            this.ucWFType.RegexText = "^[\\s\\S]{0,100}$";
            this.ucWFType.Size = new System.Drawing.Size(285, 21);
            this.ucWFType.TabIndex = 327;
            this.ucWFType.Value = "";
            this.ucWFType.Visible = false;
            // 
            // ucCurrentNode1
            // 
            this.ucCurrentNode1.AutoValidated = true;
            this.ucCurrentNode1.DataSource = null;
            this.ucCurrentNode1.DefaultText = "";
            this.ucCurrentNode1.Empty = false;
            this.ucCurrentNode1.IsValid = false;
            this.ucCurrentNode1.LabelText = "当前结点";
            this.ucCurrentNode1.LabelWidth = 66;
            this.ucCurrentNode1.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCurrentNode1.Location = new System.Drawing.Point(516, 135);
            this.ucCurrentNode1.Name = "ucCurrentNode1";
            this.ucCurrentNode1.Need = false;
            this.ucCurrentNode1.ReadOnly = false;
            this.ucCurrentNode1.RegexMessage = "当前节点输入无效！请重新输入。长度在100以内";
            this.ucCurrentNode1.RegexText = "^[\\s\\S]{0,100}$";
            this.ucCurrentNode1.Size = new System.Drawing.Size(221, 21);
            this.ucCurrentNode1.TabIndex = 329;
            this.ucCurrentNode1.Value = "";
            // 
            // ucKey
            // 
            this.ucKey.AutoValidated = true;
            this.ucKey.DataSource = null;
            this.ucKey.DefaultText = "";
            this.ucKey.Empty = false;
            this.ucKey.IsValid = false;
            this.ucKey.LabelText = "关键字";
            this.ucKey.LabelWidth = 53;
            this.ucKey.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucKey.Location = new System.Drawing.Point(16, 12);
            this.ucKey.Name = "ucKey";
            this.ucKey.Need = false;
            this.ucKey.ReadOnly = false;
            this.ucKey.RegexMessage = "搜索条件输入无效！请重新输入。长度在100以内";
            this.ucKey.RegexText = "^[\\s\\S]{0,100}$";
            this.ucKey.Size = new System.Drawing.Size(345, 21);
            this.ucKey.TabIndex = 330;
            this.ucKey.Value = "";
            // 
            // ucRange
            // 
            this.ucRange.AutoValidated = true;
            this.ucRange.DataSource = null;
            this.ucRange.DefaultText = "";
            this.ucRange.Empty = false;
            this.ucRange.IsValid = false;
            this.ucRange.LabelText = "查找范围";
            this.ucRange.LabelWidth = 53;
            this.ucRange.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucRange.Location = new System.Drawing.Point(341, 166);
            this.ucRange.Name = "ucRange";
            this.ucRange.Need = false;
            this.ucRange.ReadOnly = false;
            this.ucRange.RegexMessage = "查找范围输入无效！请重新输入。长度在100以内";
            this.ucRange.RegexText = "^[\\s\\S]{0,100}$";
            this.ucRange.Size = new System.Drawing.Size(209, 21);
            this.ucRange.TabIndex = 331;
            this.ucRange.Value = "";
            this.ucRange.Visible = false;
            // 
            // ucCreateTime2
            // 
            this.ucCreateTime2.AutoValidated = false;
            this.ucCreateTime2.DataSource = null;
            this.ucCreateTime2.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Second;
            this.ucCreateTime2.DefaultText = "";
            this.ucCreateTime2.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucCreateTime2.Empty = false;
            this.ucCreateTime2.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucCreateTime2.IsValid = true;
            this.ucCreateTime2.LabelText = "到";
            this.ucCreateTime2.LabelWidth = 20;
            this.ucCreateTime2.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCreateTime2.Location = new System.Drawing.Point(219, 75);
            this.ucCreateTime2.Name = "ucCreateTime2";
            this.ucCreateTime2.Need = false;
            this.ucCreateTime2.ReadOnly = false;
            this.ucCreateTime2.RegexMessage = "结束时间输入无效!";
            this.ucCreateTime2.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1,2}:\\d{1,2}:\\d{1,2})$";
            this.ucCreateTime2.Size = new System.Drawing.Size(146, 21);
            this.ucCreateTime2.TabIndex = 334;
            this.ucCreateTime2.Value = "2009-10-31 04:10:19";
            // 
            // ucCreateTime1
            // 
            this.ucCreateTime1.AutoValidated = false;
            this.ucCreateTime1.DataSource = null;
            this.ucCreateTime1.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Date;
            this.ucCreateTime1.DefaultText = "";
            this.ucCreateTime1.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.ucCreateTime1.Empty = false;
            this.ucCreateTime1.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.ucCreateTime1.IsValid = true;
            this.ucCreateTime1.LabelText = "创建时间从";
            this.ucCreateTime1.LabelWidth = 66;
            this.ucCreateTime1.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ucCreateTime1.Location = new System.Drawing.Point(44, 76);
            this.ucCreateTime1.Name = "ucCreateTime1";
            this.ucCreateTime1.Need = false;
            this.ucCreateTime1.ReadOnly = false;
            this.ucCreateTime1.RegexMessage = "创建时间输入无效！";
            this.ucCreateTime1.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1,2}:\\d{1,2}:\\d{1,2})$";
            this.ucCreateTime1.Size = new System.Drawing.Size(173, 21);
            this.ucCreateTime1.TabIndex = 333;
            this.ucCreateTime1.Value = "";
            // 
            // ucStats
            // 
            this.ucStats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucStats.FormattingEnabled = true;
            this.ucStats.Location = new System.Drawing.Point(425, 16);
            this.ucStats.Name = "ucStats";
            this.ucStats.Size = new System.Drawing.Size(81, 20);
            this.ucStats.TabIndex = 335;
            this.ucStats.SelectedIndexChanged += new System.EventHandler(this.ucStats_SelectedIndexChanged);
            // 
            // ucStatus
            // 
            this.ucStatus.AutoSize = true;
            this.ucStatus.Location = new System.Drawing.Point(367, 21);
            this.ucStatus.Name = "ucStatus";
            this.ucStatus.Size = new System.Drawing.Size(53, 12);
            this.ucStatus.TabIndex = 336;
            this.ucStatus.Text = "当前状态";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(17, 79);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(15, 14);
            this.checkBox1.TabIndex = 337;
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // ucCurrentNode
            // 
            this.ucCurrentNode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ucCurrentNode.FormattingEnabled = true;
            this.ucCurrentNode.Location = new System.Drawing.Point(427, 76);
            this.ucCurrentNode.Name = "ucCurrentNode";
            this.ucCurrentNode.Size = new System.Drawing.Size(156, 20);
            this.ucCurrentNode.TabIndex = 338;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(371, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 339;
            this.label1.Text = "当前节点";
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(16, 47);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(15, 14);
            this.checkBox2.TabIndex = 340;
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(370, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 343;
            this.label2.Text = "公告类型";
            // 
            // txtGgjssj
            // 
            this.txtGgjssj.AutoValidated = false;
            this.txtGgjssj.DataSource = null;
            this.txtGgjssj.DefaultMode = AldaRia.Forms.DateTimeDefaultMode.Second;
            this.txtGgjssj.DefaultText = "";
            this.txtGgjssj.DefaultValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.txtGgjssj.Empty = false;
            this.txtGgjssj.Format = System.Windows.Forms.DateTimePickerFormat.Long;
            this.txtGgjssj.IsValid = true;
            this.txtGgjssj.LabelText = "公告结束时间";
            this.txtGgjssj.LabelWidth = 80;
            this.txtGgjssj.LableAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.txtGgjssj.Location = new System.Drawing.Point(30, 45);
            this.txtGgjssj.Name = "txtGgjssj";
            this.txtGgjssj.Need = false;
            this.txtGgjssj.ReadOnly = false;
            this.txtGgjssj.RegexMessage = "结束时间输入无效!";
            this.txtGgjssj.RegexText = "^(\\d{4}-\\d{1,2}-\\d{1,2})|(\\d{4}-\\d{1,2}-\\d{1,2} \\d{1,2}:\\d{1,2}:\\d{1,2})$";
            this.txtGgjssj.Size = new System.Drawing.Size(187, 21);
            this.txtGgjssj.TabIndex = 348;
            this.txtGgjssj.Value = "2009-10-31 04:10:19";
            // 
            // drpGglx
            // 
            this.drpGglx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpGglx.FormattingEnabled = true;
            this.drpGglx.Items.AddRange(new object[] {
            "全部",
            "公开招标",
            "竞争性发包",
            "邀请招标"});
            this.drpGglx.Location = new System.Drawing.Point(426, 45);
            this.drpGglx.Name = "drpGglx";
            this.drpGglx.Size = new System.Drawing.Size(158, 20);
            this.drpGglx.TabIndex = 349;
            // 
            // drpScfs
            // 
            this.drpScfs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drpScfs.FormattingEnabled = true;
            this.drpScfs.Items.AddRange(new object[] {
            "全部",
            "资格后审",
            "资格预审"});
            this.drpScfs.Location = new System.Drawing.Point(277, 45);
            this.drpScfs.Name = "drpScfs";
            this.drpScfs.Size = new System.Drawing.Size(87, 20);
            this.drpScfs.TabIndex = 351;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(221, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 350;
            this.label3.Text = "审查方式";
            // 
            // ckFb
            // 
            this.ckFb.AutoSize = true;
            this.ckFb.Location = new System.Drawing.Point(512, 17);
            this.ckFb.Name = "ckFb";
            this.ckFb.Size = new System.Drawing.Size(72, 16);
            this.ckFb.TabIndex = 352;
            this.ckFb.Text = "是否费标";
            this.ckFb.UseVisualStyleBackColor = true;
            this.ckFb.Visible = false;
            // 
            // UCFindWorkflowExpert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckFb);
            this.Controls.Add(this.drpScfs);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.drpGglx);
            this.Controls.Add(this.txtGgjssj);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ucCurrentNode);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.ucStatus);
            this.Controls.Add(this.ucStats);
            this.Controls.Add(this.ucCreateTime1);
            this.Controls.Add(this.ucCreateTime2);
            this.Controls.Add(this.ucRange);
            this.Controls.Add(this.ucKey);
            this.Controls.Add(this.ucCurrentNode1);
            this.Controls.Add(this.ucWFType);
            this.Name = "UCFindWorkflowExpert";
            this.Size = new System.Drawing.Size(800, 111);
            this.Controls.SetChildIndex(this.ucWFType, 0);
            this.Controls.SetChildIndex(this.ucCurrentNode1, 0);
            this.Controls.SetChildIndex(this.ucKey, 0);
            this.Controls.SetChildIndex(this.ucRange, 0);
            this.Controls.SetChildIndex(this.btnExcel, 0);
            this.Controls.SetChildIndex(this.btnFind, 0);
            this.Controls.SetChildIndex(this.ucCreateTime2, 0);
            this.Controls.SetChildIndex(this.ucCreateTime1, 0);
            this.Controls.SetChildIndex(this.ucStats, 0);
            this.Controls.SetChildIndex(this.ucStatus, 0);
            this.Controls.SetChildIndex(this.checkBox1, 0);
            this.Controls.SetChildIndex(this.ucCurrentNode, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.checkBox2, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.txtGgjssj, 0);
            this.Controls.SetChildIndex(this.drpGglx, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.drpScfs, 0);
            this.Controls.SetChildIndex(this.ckFb, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion

        /// <summary>
        /// Returns the base list unchanged.
        /// </summary>
        protected override List<FindEntity> GetData()
        {
            List<FindEntity> list = base.GetData();
          
            return list;
        }

        /// <summary>
        /// 处理搜索
        /// </summary>
        public override void DoSearch()
        {
            // The wait indicator opens before the try block, and the finally block closes it even
            // when the query throws.
            AldaRia.Forms.FormWait.StartWait();

            try
            {
                //Now 表示当前窗体
                Base.IFormFind now = this.ParentForm as Base.IFormFind;

                //表示当前窗体的角色类型
                string role = now == null ? "" : now.RightInfo.UserId;

                // Reads the bound Code column, so choosing 全部 sends code 4 to the procedure.
                int stats = (int)ucStats.SelectedValue;
                string SQL = string.Empty;

                // With checkBox2 checked, the gsy procedure runs. It takes the txtGgjssj end date
                // as its ninth argument and the notice type as its tenth, with no review-method
                // filter, and the creation range is fixed to 1900-1-1 through 2999-12-30.
                if (checkBox2.Checked == true)
                {
                    SQL = @"exec dbo.dt_message_search_gsy '{0}','{1}','{2}','{3}','{4}','{5}' ,'{6}','{7}','{8}','{9}'";
                    // Arguments fill the placeholders by position, so their order must match the
                    // procedure's parameter order.
                    SQL = string.Format(SQL, SqlText(this.ucRange.Value), SqlText(role), SqlText(ucKey.Text), SqlText(ucWFType.Value), stats, Convert.ToDateTime("1900-1-1"), Convert.ToDateTime("2999-12-30"), SqlText(ucCurrentNode.Text.Trim()), txtGgjssj.EndDate, SqlText(drpGglx.SelectedItem));
                    found = JALNENIA.SRV.CommonSrv.ExecuteQuery(SQL);
                }
                else
                {
                    // With checkBox1 unchecked, the creation range is widened to 1900-1-1 through
                    // 2999-12-30, so any creation date matches.
                    if (checkBox1.Checked == false)
                    {
                        SQL = @"exec dbo.dt_message_search2 '{0}','{1}','{2}','{3}','{4}','{5}' ,'{6}','{7}','{8}','{9}'";
                        SQL = string.Format(SQL, SqlText(this.ucRange.Value), SqlText(role), SqlText(ucKey.Text), SqlText(ucWFType.Value), stats, Convert.ToDateTime("1900-1-1"), Convert.ToDateTime("2999-12-30"), SqlText(ucCurrentNode.Text.Trim()), SqlText(drpGglx.SelectedItem), SqlText(drpScfs.SelectedValue));
                    }
                    else
                    {
                        SQL = @"exec dbo.dt_message_search2 '{0}','{1}','{2}','{3}','{4}','{5}' ,'{6}','{7}','{8}','{9}'";
                        // With checkBox1 checked, the start of ucCreateTime1 and the end of
                        // ucCreateTime2 bound the creation range.
                        SQL = string.Format(SQL, SqlText(this.ucRange.Value), SqlText(role), SqlText(ucKey.Text), SqlText(ucWFType.Value), stats, ucCreateTime1.StartDate, ucCreateTime2.EndDate, SqlText(ucCurrentNode.Text.Trim()), SqlText(drpGglx.SelectedItem), SqlText(drpScfs.SelectedValue));
                    }
                    try
                    {
                        found = JALNENIA.SRV.CommonSrv.ExecuteQuery(SQL);
                    }
                    catch
                    { throw; }
                }
                // RecordHandle runs before RaiseFoundChanged so that listeners receive the text
                // status columns instead of the raw codes.
                RecordHandle();
                RaiseFoundChanged(found);
            }
            finally
            {
                AldaRia.Forms.FormWait.EndWait();
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Doubling single quotes keeps a value inside its quoted literal, so it's becomes
            // it''s. A null value becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 查询结果处理
        /// </summary>
        private void RecordHandle()
        {
            #region 新的处理 //解决性能的问题

            // A null result leaves nothing to convert.
            if (found == null) return;
            if (found != null || found.Rows.Count != 0)
            {
                //获取当前数据集中的所有列名
                List<string> cols = new List<string>();
                // Names are upper-cased so that the checks below match whatever case the procedure
                // uses for these columns.
                foreach (DataColumn col in found.Columns)
                {
                    cols.Add(col.ColumnName.ToUpper());
                }
                //并根据列名，及相应的值添加并设置新的列值
                if (cols.Contains("Status".ToUpper()))
                {
                    // The added columns take DataColumn's default string type and start out null
                    // in every row.
                    found.Columns.Add("finishStatus");
                }
                if (cols.Contains("messagestatus".ToUpper()))
                {
                    found.Columns.Add("messagestatus1");
                }
                // Status maps 1 to 未阅读, 2 to 已阅读 and 3 to 已完成. Any other value, including an empty
                // or DBNull value, also becomes 未阅读.
                for (int i = 0; i < found.Rows.Count; i++)
                {
                    if (cols.Contains("Status".ToUpper()))
                    {
                        if (found.Rows[i]["Status"].ToString() == "1")
                        {
                            found.Rows[i]["finishStatus"] = "未阅读";
                        }
                        else if (found.Rows[i]["Status"].ToString() == "2")
                        {
                            found.Rows[i]["finishStatus"] = "已阅读";
                        }
                        else if (found.Rows[i]["Status"].ToString() == "3")
                        {
                            found.Rows[i]["finishStatus"] = "已完成";
                        }
                        else found.Rows[i]["finishStatus"] = "未阅读";

                    }

                    if (cols.Contains("messagestatus".ToUpper()))
                    {
                        // messagestatus maps 0 or 1 to 处理中. The value 2 gives 已完成 and also
                        // overwrites the finishStatus set from Status in the same row. Other
                        // values leave messagestatus1 null.
                        if (found.Rows[i]["messagestatus"].ToString() == "1" || found.Rows[i]["messagestatus"].ToString() == "0")
                        {
                            found.Rows[i]["messagestatus1"] = "处理中";

                        }
                        else if (found.Rows[i]["messagestatus"].ToString() == "2")
                        {
                            found.Rows[i]["messagestatus1"] = "已完成";
                            found.Rows[i]["finishStatus"] = "已完成";
                        }
                    }
                }
                // The raw code columns are removed only after the loop, because the loop still
                // reads them, so the result keeps only the text columns.
                if (cols.Contains("Status".ToUpper()))
                {
                    found.Columns.Remove("Status");
                }
                if (cols.Contains("messagestatus".ToUpper()))
                {
                    found.Columns.Remove("messagestatus");
                }
            }
            #endregion
        }
        private void ucStats_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ckFb is shown only when the selected status text is 全部 or 已完成.
            if (ucStats.Text == "全部" || ucStats.Text == "已完成")
            {
                ckFb.Visible = true;
            }
            else
            {
                ckFb.Visible = false;
            }
        }

        public override void InitData()
        {
            // Loads node names from messages whose istemplate is neither 0 nor 1.
            string sql = "select nodes.name from messages inner join nodes on nodes.messageid=messages.id where istemplate <> 0 and istemplate <> 1";
            DataTable entitylist = JALNENIA.SRV.CommonSrv.ExecuteQuery(sql);
            // When the query returns no rows, the node list keeps no data source and stays empty.
            if (entitylist != null && entitylist.Rows.Count > 0)
            {
               List<String> entiyList = new List<string>();
               // The empty first entry lets the user choose no node, in which case DoSearch sends
               // an empty node name.
               entiyList.Add("");
               foreach (DataRow dr in entitylist.Rows)
               {
                   // Skips names already added, so each node name appears once even when many
                   // messages share it.
                   if(!entiyList.Contains(dr[0].ToString()))
                   {
                       entiyList.Add(dr[0].ToString());
                   }
               }
               // Sorting keeps the empty entry first, since an empty string sorts before every
               // other string.
               entiyList.Sort();
                    
               ucCurrentNode.DataSource = entiyList;
            }
        }
    }
}
