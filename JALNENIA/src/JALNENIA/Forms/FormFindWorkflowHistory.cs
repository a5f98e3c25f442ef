/*
 * Shows workflow history as a find document: a result grid whose seven columns are built in code,
 * and a pane listing the next and current workflow nodes. The constructor runs the designer setup
 * first, then ties the hidden search control to the base search handling and replaces some
 * designer settings. UpdateData refreshes the base results. Only when SetWorkFlowData has supplied
 * data does it ask SRV.SRVWorkflow for the two node lists and hand them to UCWorkflowNext.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AldaRia;
using AldaRia.Dal;
using AldaRia.Forms;

namespace JALNENIA.Forms
{
    public class FormFindWorkflowHistory : FormFindBase
    {
        #region 构造

        /// <summary>
        /// Order matters here. InitializeComponent must create ucFindWorkflowHistory1 before it
        /// becomes UCFind and is subscribed, and the DockAreas value set here replaces the Float
        /// value the designer assigns.
        /// </summary>
        public FormFindWorkflowHistory()
        {
            InitializeComponent();

            UCFind = ucFindWorkflowHistory1;
            this.ucFindWorkflowHistory1.OnFoundChanged += new FoundChangedHandler(ucFindWorkflowHistory1_OnFoundChanged);

            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.GridHeaderIsAutoChanged = false;
            this.AddGridColumns();
        }

        #endregion

        #region 控件
        /// <summary>
        /// Search control registered as UCFind; the designer adds it to pnlFind but keeps it
        /// hidden.
        /// </summary>
        private UCFindWorkflowHistory ucFindWorkflowHistory1;
        private UCWorkflowNext ucWorkflowNext1;

        #endregion

        #region 私有方法

        /// <summary>
        /// Columns are addressed by index, so each index depends on the AddRange order above. Each
        /// DataPropertyName binds a column to that property of the result rows. Id, MessageId and
        /// NodeCode are bound but hidden, leaving action, handler, time and note visible.
        /// </summary>
        private void AddGridColumns()
        {
            this.dgResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            new System.Windows.Forms.DataGridViewTextBoxColumn(),
            new System.Windows.Forms.DataGridViewTextBoxColumn(),
            new System.Windows.Forms.DataGridViewTextBoxColumn(),
            new System.Windows.Forms.DataGridViewTextBoxColumn(),
            new System.Windows.Forms.DataGridViewTextBoxColumn(),
            new System.Windows.Forms.DataGridViewTextBoxColumn(),
            new System.Windows.Forms.DataGridViewTextBoxColumn()});
            this.dgResult.Columns[0].DataPropertyName = "Id";
            this.dgResult.Columns[0].HeaderText = "系统Id";
            this.dgResult.Columns[0].Name = "colId2";
            this.dgResult.Columns[0].ReadOnly = false;
            this.dgResult.Columns[0].Visible = false;
            this.dgResult.Columns[1].DataPropertyName = "MessageId";
            this.dgResult.Columns[1].HeaderText = "信息Id";
            this.dgResult.Columns[1].Name = "colMessageId2";
            this.dgResult.Columns[1].ReadOnly = false;
            this.dgResult.Columns[1].Visible = false;
            this.dgResult.Columns[2].DataPropertyName = "NodeName";
            this.dgResult.Columns[2].HeaderText = "动作";
            this.dgResult.Columns[2].Name = "colNodeName2";
            this.dgResult.Columns[2].ReadOnly = false;
            this.dgResult.Columns[3].DataPropertyName = "NodeCode";
            this.dgResult.Columns[3].HeaderText = "结点编号";
            this.dgResult.Columns[3].Name = "colNodeCode2";
            this.dgResult.Columns[3].ReadOnly = false;
            this.dgResult.Columns[3].Visible = false;
            this.dgResult.Columns[4].DataPropertyName = "HandledBy";
            this.dgResult.Columns[4].HeaderText = "处理人";
            this.dgResult.Columns[4].Name = "colHandledBy2";
            this.dgResult.Columns[4].ReadOnly = false;
            this.dgResult.Columns[5].DataPropertyName = "HandledTime";
            this.dgResult.Columns[5].HeaderText = "提交时间";
            this.dgResult.Columns[5].Name = "colHandledTime2";
            this.dgResult.Columns[5].ReadOnly = false;
            this.dgResult.Columns[6].DataPropertyName = "Note";
            this.dgResult.Columns[6].HeaderText = "备注";
            this.dgResult.Columns[6].Name = "colNote2";
            this.dgResult.Columns[6].ReadOnly = false;

        }
        #endregion
        #region 事件处理

        /// <summary>
        /// Lets the base class process the new result first, then sets lblResult to the same fixed
        /// text InitializeComponent gives it.
        /// </summary>
        void ucFindWorkflowHistory1_OnFoundChanged(object sender, FoundEventArgs e)
        {
            this.DoOnFoundChanged(sender, e);
            this.lblResult.Text = "已经处理";
        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// InitNeedUpdate is called ahead of base.ShowDoc each time the document is shown.
        /// </summary>
        public override void ShowDoc()
        {
            this.InitNeedUpdate();
            base.ShowDoc();
        }
        /// <summary>
        /// Workflow context from SetWorkFlowData; it stays null until that is called.
        /// </summary>
        WorkFlowData wfdata;

        /// <summary>
        /// 设置相关的WorkFlow数据
        /// </summary>
        /// <param name="data"></param>
        public void SetWorkFlowData(WorkFlowData data)
        {
            wfdata = data;
        }

        /// <summary>
        /// Without SetWorkFlowData (the all-history listing) the next and current step panes are
        /// left empty.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();
            if (wfdata == null) return;
            // NodeCode is blanked on the stored object before both lookups, so GetNextNodes and
            // GetCurrentNodes receive the same input, and the blank value stays in wfdata for
            // later refreshes.
            wfdata.NodeCode = "";
            this.ucWorkflowNext1.SetNextData(SRV.SRVWorkflow.GetNextNodes(wfdata));
            this.ucWorkflowNext1.SetCurrentData( SRV.SRVWorkflow.GetCurrentNodes(wfdata));
        }
        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// pnlFind, lblResult and dgResult are not declared here and come from FormFindBase.
        /// UCWorkflowNext docks to fill the 808×200 pnlFind.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindWorkflowHistory1 = new JALNENIA.Forms.UCFindWorkflowHistory();
            this.ucWorkflowNext1 = new JALNENIA.Forms.UCWorkflowNext();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucWorkflowNext1);
            this.pnlFind.Controls.Add(this.ucFindWorkflowHistory1);
            this.pnlFind.Size = new System.Drawing.Size(808, 200);
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(0, 204);
            this.lblResult.Text = "已经处理";
            // 
            // ucFindWorkflowHistory1
            // 
            this.ucFindWorkflowHistory1.CommandId = "";
            this.ucFindWorkflowHistory1.FindFields = "*";
            this.ucFindWorkflowHistory1.FindName = "User";
            this.ucFindWorkflowHistory1.Location = new System.Drawing.Point(0, 0);
            this.ucFindWorkflowHistory1.Name = "ucFindWorkflowHistory1";
            this.ucFindWorkflowHistory1.Size = new System.Drawing.Size(808, 36);
            this.ucFindWorkflowHistory1.TabIndex = 0;
            this.ucFindWorkflowHistory1.Visible = false;
            // 
            // ucWorkflowNext1
            // 
            this.ucWorkflowNext1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucWorkflowNext1.Location = new System.Drawing.Point(0, 0);
            this.ucWorkflowNext1.Name = "ucWorkflowNext1";
            this.ucWorkflowNext1.Size = new System.Drawing.Size(808, 200);
            this.ucWorkflowNext1.TabIndex = 1;
            // 
            // FormFindWorkflowHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(WeifenLuo.WinFormsUI.Docking.DockAreas.Float));
            this.FindName = "WorkflowHistory";
            this.FindVisible = true;
            this.Name = "FormFindWorkflowHistory";
            this.TabText = "工作历史查询";
            this.Text = "工作历史查询";
            this.Title = "工作历史查询";
            this.ToolTipText = "工作历史查询";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
