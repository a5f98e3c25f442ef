/*
 * Two read-only grids are stacked in a horizontal split. The upper one lists next nodes with
 * action and handler; the lower one lists current nodes with action, handler, arrival time, state
 * and comment. Callers fill the grids only through SetNextData and SetCurrentData, which bind the
 * object passed in as the grid's DataSource. The columns then find their values by
 * DataPropertyName.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JALNENIA.Forms
{
    public class UCWorkflowNext : UserControl
    {
        #region 构造&Dispose

        public UCWorkflowNext()
        {
            InitializeComponent();
        }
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

        #endregion

        #region 控件

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.DataGridView dgCurrent;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.DataGridView dgNext;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNodeName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNodeName2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserId2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInTime2;
        /// <summary>
        /// colStatus2 and colState2 share the same header text, but only State is shown; Status is
        /// bound with Visible false.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colState2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNote;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 初始化

        /// <summary>
        /// Users cannot add rows to either grid, and both scroll only vertically.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgNext = new System.Windows.Forms.DataGridView();
            this.colNodeName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblNext = new System.Windows.Forms.Label();
            this.dgCurrent = new System.Windows.Forms.DataGridView();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.colNodeName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserId2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInTime2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCurrent)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dgNext);
            this.splitContainer1.Panel1.Controls.Add(this.lblNext);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.dgCurrent);
            this.splitContainer1.Panel2.Controls.Add(this.lblCurrent);
            this.splitContainer1.Size = new System.Drawing.Size(800, 200);
            this.splitContainer1.SplitterDistance = 94;
            this.splitContainer1.TabIndex = 9;
            // 
            // dgNext
            // 
            this.dgNext.AllowUserToAddRows = false;
            this.dgNext.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgNext.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNodeName,
            this.colUserId});
            this.dgNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgNext.Location = new System.Drawing.Point(0, 24);
            this.dgNext.Name = "dgNext";
            this.dgNext.ReadOnly = true;
            this.dgNext.RowTemplate.Height = 23;
            this.dgNext.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgNext.Size = new System.Drawing.Size(800, 70);
            this.dgNext.TabIndex = 12;
            // 
            // colNodeName
            // 
            this.colNodeName.DataPropertyName = "Name";
            this.colNodeName.FillWeight = 200F;
            this.colNodeName.HeaderText = "动作";
            this.colNodeName.Name = "colNodeName";
            this.colNodeName.ReadOnly = true;
            this.colNodeName.Width = 200;
            // 
            // colUserId
            // 
            this.colUserId.DataPropertyName = "HandlerBy";
            this.colUserId.FillWeight = 120F;
            this.colUserId.HeaderText = "操作者";
            this.colUserId.Name = "colUserId";
            this.colUserId.ReadOnly = true;
            this.colUserId.Width = 120;
            // 
            // lblNext
            // 
            this.lblNext.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblNext.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNext.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNext.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblNext.Location = new System.Drawing.Point(0, 0);
            this.lblNext.Name = "lblNext";
            this.lblNext.Size = new System.Drawing.Size(800, 24);
            this.lblNext.TabIndex = 11;
            this.lblNext.Text = "下一步处理";
            this.lblNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgCurrent
            // 
            this.dgCurrent.AllowUserToAddRows = false;
            this.dgCurrent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCurrent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNodeName2,
            this.colUserId2,
            this.colInTime2,
            this.colStatus2,
            this.colState2,
            this.colNote});
            this.dgCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgCurrent.Location = new System.Drawing.Point(0, 24);
            this.dgCurrent.Name = "dgCurrent";
            this.dgCurrent.ReadOnly = true;
            this.dgCurrent.RowTemplate.Height = 23;
            this.dgCurrent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgCurrent.Size = new System.Drawing.Size(800, 78);
            this.dgCurrent.TabIndex = 13;
            // 
            // lblCurrent
            // 
            this.lblCurrent.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblCurrent.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCurrent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrent.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblCurrent.Location = new System.Drawing.Point(0, 0);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Size = new System.Drawing.Size(800, 24);
            this.lblCurrent.TabIndex = 12;
            this.lblCurrent.Text = "当前处理";
            this.lblCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colNodeName2
            // 
            this.colNodeName2.DataPropertyName = "Name";
            this.colNodeName2.HeaderText = "动作";
            this.colNodeName2.Name = "colNodeName2";
            this.colNodeName2.ReadOnly = true;
            // 
            // colUserId2
            // 
            this.colUserId2.DataPropertyName = "HandlerBy";
            this.colUserId2.HeaderText = "操作者";
            this.colUserId2.Name = "colUserId2";
            this.colUserId2.ReadOnly = true;
            // 
            // colInTime2
            // 
            this.colInTime2.DataPropertyName = "InTime";
            this.colInTime2.HeaderText = "到达时间";
            this.colInTime2.Name = "colInTime2";
            this.colInTime2.ReadOnly = true;
            // 
            // colStatus2
            // 
            this.colStatus2.DataPropertyName = "Status";
            this.colStatus2.HeaderText = "状态";
            this.colStatus2.Name = "colStatus2";
            this.colStatus2.ReadOnly = true;
            this.colStatus2.Visible = false;
            // 
            // colState2
            // 
            this.colState2.DataPropertyName = "State";
            this.colState2.HeaderText = "状态";
            this.colState2.Name = "colState2";
            this.colState2.ReadOnly = true;
            // 
            // colNote
            // 
            this.colNote.DataPropertyName = "Comment";
            this.colNote.FillWeight = 400F;
            this.colNote.HeaderText = "备注";
            this.colNote.Name = "colNote";
            this.colNote.ReadOnly = true;
            // 
            // UCWorkflowNext
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UCWorkflowNext";
            this.Size = new System.Drawing.Size(800, 200);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgCurrent)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region 自定义

        #region 方法
        /// <summary>
        /// 设置显示的当前可以处理的Node集合
        /// </summary>
        /// <param name="data"></param>
        public void SetNextData(object data)
        {
            // Binding replaces any previous rows. The object must be something DataGridView
            // accepts as a data source, such as a list or DataTable, and null empties the grid.
            dgNext.DataSource = data;
        }

        /// <summary>
        /// 设置显示的Node集合
        /// </summary>
        /// <param name="data"></param>
        public void SetCurrentData(object data)
        {
            // Same binding rule as SetNextData, applied to the lower grid.
            dgCurrent.DataSource = data;
        }

        #endregion

        #endregion
    }
}
