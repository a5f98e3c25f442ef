/*
 * Shows workflow details for one message: the id given to the constructor is kept in msgId and
 * passed to the embedded workflow control. When that control loads, any void record for the id is
 * read and shown as a red notice. The history button opens a flow chart dialog for the same id.
 */
using System;

using System.Data;
using System.Windows.Forms;
using JALNENIA;
using Base;
using JALNENIA.DMN;
using JALNENIA.SRV;
using Base.Forms;


namespace JALNENIA.Forms
{
    /// <summary>
    /// 工作流信息窗体
    /// </summary>
    public partial class FormWorkFlowInfo : FormDoc
    {
        public FormWorkFlowInfo()
        {
            InitializeComponent();
        }
        public string msgId;
        public FormWorkFlowInfo(string id)
        {
            InitializeComponent();

            msgId = id;
            ucWorkflowInfo1.messageId = id;
            
        }

        private void ucWorkflowInfo1_Load(object sender, EventArgs e)
        {
            // With the parameterless constructor msgId stays null, so no lookup is made and the
            // notice label stays empty.
            if (string.IsNullOrEmpty(msgId)) return;
            DataTable dtZFInfo = BL.DMN.ZBGGBLL.FindBDZF(msgId);
            if (dtZFInfo == null || dtZFInfo.Rows.Count <= 0) return;
            // Only the first row is used; CREATEDATE is parsed by FormatDateTimeByString and shown
            // to the minute, followed by the operator and the reason.
            lblGGZFMessage.Text = "本公告已于" + BL.DMN.BaseBLL.FormatDateTimeByString(dtZFInfo.Rows[0]["CREATEDATE"].ToString()).ToString("yyyy-MM-dd HH:mm") + "被[" + dtZFInfo.Rows[0]["OPERATER"].ToString() + "]作废，原因：" + dtZFInfo.Rows[0]["ZFYY"].ToString();
      
        }

        private void btnHistroy_Click(object sender, EventArgs e)
        {
            BL.FlowChart.FormFlowChart frmFlowChart = new BL.FlowChart.FormFlowChart(msgId);
            frmFlowChart.ShowDialog(); 
        }
    }
}
