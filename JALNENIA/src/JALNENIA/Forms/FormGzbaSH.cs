/*
 * Lists company seal filings in a grid, shows the stored seal image for the selected row, and
 * records an approve or reject decision for it. Loading and each completed audit both refill the
 * grid through GetALLRecord, which also refreshes the image; a selection change refreshes only the
 * image. The first cell of the current row supplies the company number used for the picture lookup
 * and the audit call. Auditing checks the module right first, then requires a selection.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Base;

namespace JALNENIA.Forms
{
    /// <summary>
    /// 公章备案审核：列出已上传的公章备案及其图片，审核通过或不通过
    /// </summary>
    public partial class FormGzbaSH : FormDoc
    {
        // 审核按公章备案审核模块的权限判断（与 GzbaSHCommand 所声明的模块相同）
        private static RightInfo rightInfo = new BaseRightInfo("系统管理_公章备案审核", "系统管理_公章备案审核", "管理", "管理");

        /// <summary>
        /// One data-access object serves loading, picture reads and auditing.
        /// </summary>
        BL.DMN.DLTZBLL wb = new BL.DMN.DLTZBLL();

        public FormGzbaSH()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取所有公章备案
        /// </summary>
        private void GetALLRecord()
        {
            this.gvRecord.DataSource = wb.GetDLTZList();
            ShowImg();
        }

        /// <summary>
        /// 当前选中行的企业编号，未选中时为空
        /// </summary>
        private string SelectedQybh
        {
            get
            {
                // With no current row or an empty first cell this returns an empty string, which
                // callers treat as no selection.
                if (gvRecord.CurrentRow == null || gvRecord.CurrentRow.Cells[0].Value == null)
                {
                    return string.Empty;
                }
                return gvRecord.CurrentRow.Cells[0].Value.ToString();
            }
        }

        /// <summary>
        /// 显示选中企业的公章图片
        /// </summary>
        private void ShowImg()
        {
            // Cleared first so a row without a picture does not keep the previous row's image.
            this.picboxShow.Image = null;
            string qybh = SelectedQybh;
            // The bytes are read only when CheckDLTZPic returns 1; any other result leaves the box
            // empty.
            if (qybh != string.Empty && wb.CheckDLTZPic(qybh) == 1)
            {
                byte[] by = wb.RedDLTZPic(qybh);
                if (by != null)
                {
                    // Image.FromStream 要求流与图片同在，故不关闭
                    this.picboxShow.Image = Image.FromStream(new MemoryStream(by));
                }
            }
        }

        /// <summary>
        /// 审核选中的备案："1" 通过，"2" 不通过
        /// </summary>
        private void AuditRecord(string state)
        {
            string msg = RightInfo.HasRight(rightInfo.ModuleCode, rightInfo.ModuleName);
            // An empty string means the right is granted; any other text is shown as the reason.
            if (msg != "")
            {
                UCGUIHelper.MessageToUserError(msg);
                return;
            }

            string qybh = SelectedQybh;
            if (qybh == string.Empty)
            {
                UCGUIHelper.MessageToUserError("请先选择要审核的公章备案！");
                return;
            }

            if (wb.AuditDLTZ(qybh, state))
                MessageBox.Show("审核成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                UCGUIHelper.MessageToUserError("审核失败！");
            // Reloads whether the audit succeeded or failed, so the grid shows the stored state.
            GetALLRecord();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FormGzbaSH_Load(object sender, EventArgs e)
        {
            GetALLRecord();
        }

        private void gvRecord_SelectionChanged(object sender, EventArgs e)
        {
            ShowImg();
        }

        private void btnPass_Click(object sender, EventArgs e)
        {
            AuditRecord("1");
        }

        private void btnNoPass_Click(object sender, EventArgs e)
        {
            AuditRecord("2");
        }
    }
}
