/*
 * Dialog that loads a workflow's handled history and its current node once, in the constructor,
 * then paints them as a vertical stack of boxes joined by arrows on a picture box inside a
 * scrolling panel. LoadSteps fills _steps and _last and sizes the picture box. picChart_Paint
 * reads those fields and calls DrawBox for each box, so the data must be loaded before the first
 * paint. A finished flow ends in a solid green box, an unfinished one in a dashed yellow box for
 * the current node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AldaRia.Dal;
using JALNENIA;
using JALNENIA.SRV;

namespace BL.FlowChart
{
    /// <summary>
    /// 处理记录：按时间顺序画出流程经过的结点（workflowhistory 中已处理的记录），
    /// 最后一格为流程当前所在结点或“流程结束”
    /// </summary>
    public class FormFlowChart : Form
    {
        /// <summary>
        /// Pixel layout shared by the size calculation in LoadSteps and the drawing in
        /// picChart_Paint; changing one without the other misaligns the picture.
        /// </summary>
        private const int BOX_WIDTH = 420;
        private const int BOX_HEIGHT = 66;
        private const int GAP = 30;
        private const int MARGIN = 16;

        private string _messageId;
        /// <summary>
        /// Each entry holds three text lines: the numbered node name, the handler and time, and the
        /// note.
        /// </summary>
        private List<string[]> _steps = new List<string[]>();
        /// <summary>
        /// Null when the flow is unfinished and has no current-node row; then no final box and no
        /// trailing arrow is drawn.
        /// </summary>
        private string[] _last;
        private bool _lastIsEnd;

        private Label lblTitle;
        private Panel pnlChart;
        private PictureBox picChart;
        private Panel pnlBottom;
        private Button btnClose;

        public FormFlowChart(string messageId)
        {
            _messageId = messageId;
            InitializeComponent();
            LoadSteps();
        }

        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.pnlChart = new Panel();
            this.picChart = new PictureBox();
            this.pnlBottom = new Panel();
            this.btnClose = new Button();
            this.pnlChart.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new Padding(8, 0, 0, 0);
            this.lblTitle.Size = new Size(480, 30);
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlChart
            // 
            this.pnlChart.AutoScroll = true;
            this.pnlChart.BackColor = Color.White;
            this.pnlChart.Controls.Add(this.picChart);
            this.pnlChart.Dock = DockStyle.Fill;
            this.pnlChart.Name = "pnlChart";
            // 
            // picChart
            // 
            this.picChart.Location = new Point(0, 0);
            this.picChart.Name = "picChart";
            this.picChart.Paint += new PaintEventHandler(this.picChart_Paint);
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new Size(480, 40);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Location = new Point(390, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 24);
            this.btnClose.Text = "关  闭";
            // 
            // FormFlowChart
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(480, 560);
            this.Controls.Add(this.pnlChart);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pnlBottom);
            this.MinimizeBox = false;
            this.Name = "FormFlowChart";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "处理记录";
            this.pnlChart.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 读流程的处理记录和当前结点
        /// </summary>
        private void LoadSteps()
        {
            DataTable message = CommonSrv.ExecuteQuery("select name, status from messages where id = @Id", new Pair("@Id", _messageId ?? ""));
            if (message == null || message.Rows.Count == 0)
            {
                lblTitle.Text = "流程不存在";
                return;
            }
            lblTitle.Text = "流程：" + message.Rows[0]["name"];

            DataTable history = CommonSrv.ExecuteQuery(
                "select h.nodename, u.cname, h.handledby, h.handledtime, h.note from workflowhistory h " +
                "left join lz_users u on u.id = h.handledby " +
                "where h.messageid = @MessageId and h.handledtime is not null order by h.handledtime",
                new Pair("@MessageId", _messageId));
            foreach (DataRow row in history.Rows)
            {
                // Falls back to the raw handledby value when no user row matches.
                string handler = row["cname"] == DBNull.Value ? row["handledby"].ToString() : row["cname"].ToString();
                _steps.Add(new string[] {
                    string.Format("{0}. {1}", _steps.Count + 1, row["nodename"]),
                    string.Format("处理人：{0}    时间：{1:yyyy-MM-dd HH:mm}", handler, row["handledtime"]),
                    "意见：" + row["note"] });
            }

            WorkFlowData data = new WorkFlowData();
            data.MessageId = _messageId;
            DataTable current = SRVWorkflow.GetCurrentNodes(data);
            // A status of 2 or more counts as finished, which takes precedence over any
            // current-node rows.
            _lastIsEnd = Convert.ToInt32(message.Rows[0]["status"]) >= 2;
            if (_lastIsEnd)
            {
                _last = new string[] { "流程结束", "", "" };
            }
            else if (current.Rows.Count > 0)
            {
                DataRow row = current.Rows[0];
                _last = new string[] {
                    string.Format("当前：{0}（{1}）", row["Name"], row["State"]),
                    "处理人：" + row["HandlerBy"],
                    string.Format("到达时间：{0:yyyy-MM-dd HH:mm}", row["InTime"]) };
            }
            int count = _steps.Count + (_last == null ? 0 : 1);
            // The height covers every box plus one gap between neighbours: three boxes give 16*2 +
            // 3*66 + 2*30 = 290 pixels by 452 wide, and a taller image makes the panel scroll.
            picChart.Size = new Size(BOX_WIDTH + MARGIN * 2, MARGIN * 2 + count * BOX_HEIGHT + Math.Max(0, count - 1) * GAP);
        }

        private void picChart_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int x = MARGIN;
            int y = MARGIN;
            using (Font bold = new Font(Font, FontStyle.Bold))
            using (Pen arrow = new Pen(Color.DimGray, 2))
            {
                arrow.CustomEndCap = new AdjustableArrowCap(4, 5);
                for (int i = 0; i < _steps.Count; i++)
                {
                    DrawBox(g, bold, new Rectangle(x, y, BOX_WIDTH, BOX_HEIGHT), _steps[i], Color.AliceBlue, false);
                    y += BOX_HEIGHT;
                    // An arrow follows a history box unless it is the very last box drawn.
                    if (i < _steps.Count - 1 || _last != null)
                    {
                        g.DrawLine(arrow, x + BOX_WIDTH / 2, y + 2, x + BOX_WIDTH / 2, y + GAP - 2);
                        y += GAP;
                    }
                }
                if (_last != null)
                {
                    DrawBox(g, bold, new Rectangle(x, y, BOX_WIDTH, BOX_HEIGHT), _last,
                        _lastIsEnd ? Color.Honeydew : Color.LightYellow, !_lastIsEnd);
                }
            }
        }

        private void DrawBox(Graphics g, Font bold, Rectangle rect, string[] lines, Color back, bool dashed)
        {
            using (Brush brush = new SolidBrush(back))
            using (Pen pen = new Pen(Color.SteelBlue, 1.5f))
            {
                if (dashed) pen.DashStyle = DashStyle.Dash;
                g.FillRectangle(brush, rect);
                g.DrawRectangle(pen, rect);
            }
            // Each box has three equal text bands, 66/3 = 22 pixels high, inset 8 pixels on each
            // side; overlong text is cut with an ellipsis.
            int lineHeight = rect.Height / 3;
            for (int i = 0; i < lines.Length; i++)
            {
                Rectangle line = new Rectangle(rect.X + 8, rect.Y + i * lineHeight, rect.Width - 16, lineHeight);
                TextRenderer.DrawText(g, lines[i], i == 0 ? bold : Font, line, Color.Black,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            }
        }
    }
}
