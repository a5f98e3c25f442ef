/*
 * A find form for received short messages that queries v_zb_BLL_Qry through an embedded
 * UCFindBLLMessages panel. When the panel reports found data, the base DoOnFoundChanged handler
 * runs first, then dgvBind rebinds and relabels the result grid. AddWhere pushes the form's extra
 * conditions into the panel, and InitData starts a search right away. Reading SelectedPK returns
 * the current row's Id and, when the panel's isReadOK is false, also calls
 * SRVBLLMessages.UpdateStatus for that row.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Base;
using Base.Forms;
using JALNENIA;
using JALNENIA.Forms;
using JALNENIA.DMN;
using JALNENIA.SRV;
using AldaRia.Forms;
using AldaRia;
using ICSharpCode.Core;

namespace JALNENIA.Forms
{
    public class FormFindBLLMessages : FormFindBase
    {
        private UCFindBLLMessages ucFindBLLMessages1;
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 收件(短消息)
        /// </summary>
        public FormFindBLLMessages()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            components = null;
            InitializeComponent();
            // UCFind must be assigned here, after InitializeComponent, because the AddWhere setter
            // works through UCFind. The two handlers then fire in the order they are added.
            UCFind = ucFindBLLMessages1;
            ucFindBLLMessages1.OnFoundChanged += new FoundChangedHandler(DoOnFoundChanged);
            ucFindBLLMessages1.OnFoundChanged += new FoundChangedHandler(dgvBind);
            ViewCommand = new BLLMessagesViewCommand();
        }

        void dgvBind(object sender, FoundEventArgs e)
        {
            dgResult.DataSource = e.Data;
            // Works by fixed column position, so the grid's columns must follow the view's column
            // order with at least ten columns. Column 9 is relabelled and column 5 is hidden.
            dgResult.Columns[9].HeaderText = "发送时间";
            dgResult.Columns[5].Visible = false;
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ucFindBLLMessages1 = new JALNENIA.Forms.UCFindBLLMessages();
            this.pnlFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFind
            // 
            this.pnlFind.Controls.Add(this.ucFindBLLMessages1);
            this.pnlFind.Size = new System.Drawing.Size(808, 106);
            // 
            // lblResult
            // 
            this.lblResult.Dock = System.Windows.Forms.DockStyle.None;
            this.lblResult.Location = new System.Drawing.Point(0, 83);
            this.lblResult.Size = new System.Drawing.Size(808, 27);
            // 
            // ucFindBLLMessages1
            // 
            this.ucFindBLLMessages1.CommandId = "";
            this.ucFindBLLMessages1.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucFindBLLMessages1.FindFields = "*";
            this.ucFindBLLMessages1.FindName = "User";
            this.ucFindBLLMessages1.Location = new System.Drawing.Point(0, 0);
            this.ucFindBLLMessages1.Name = "ucFindBLLMessages1";
            this.ucFindBLLMessages1.Size = new System.Drawing.Size(808, 98);
            this.ucFindBLLMessages1.TabIndex = 0;
            // 
            // FormFindBLLMessages
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(808, 452);
            this.FindName = "v_zb_BLL_Qry";
            this.FindVisible = true;
            this.Name = "FormFindBLLMessages";
            this.TabText = "收件(短消息)";
            this.Text = "收件(短消息)";
            this.Title = "收件(短消息)";
            this.ToolTipText = "收件(短消息)";
            this.pnlFind.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 增加WHERE子串
        /// </summary>
        public override string AddWhere
        {
            set
            {
                base.AddWhere = value;
                // Clearing before AddRange replaces the panel's conditions with the current
                // AddWhereList, so setting AddWhere again does not pile up old conditions.
                UCFind.AddWhere.Clear();
                UCFind.AddWhere.AddRange(AddWhereList);
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public override void InitData()
        {
            ucFindBLLMessages1.DoSearch();
        }


        /// <summary>
        /// 当前选择主键
        /// </summary>
        public override string SelectedPK
        {
            get
            {
                
                // The getter has a side effect: each read while isReadOK is false calls
                // UpdateStatus with the selected Id.
                if (!ucFindBLLMessages1.isReadOK) 
                    SRVBLLMessages.UpdateStatus(UCGUIHelper.GetColumnByName(dgResult, "Id").ToString());
                return UCGUIHelper.GetColumnByName(dgResult, "Id");
            }       
        }      
    }
}
