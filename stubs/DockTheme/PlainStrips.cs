// Stand-in for the DockPanelSuite theme packages (not served): the plain tab strip, caption and auto-hide strip.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
    internal static class Plain
    {
        public const TextFormatFlags TextFlags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
            | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

        public static string TabText(IDockContent content)
        {
            return content.DockHandler.TabText ?? "";
        }

        /// <summary>按钮：关闭为 ×，自动隐藏为一个小方框。</summary>
        public static void Button(Graphics g, Rectangle r, bool close, Color color)
        {
            using (Pen pen = new Pen(color, 2))
            {
                r.Inflate(-4, -4);
                if (close)
                {
                    g.DrawLine(pen, r.Left, r.Top, r.Right, r.Bottom);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Top);
                }
                else
                {
                    g.DrawRectangle(pen, r.Left + 2, r.Top, r.Width - 4, r.Height - 3);
                    g.DrawLine(pen, r.Left, r.Bottom, r.Right, r.Bottom);
                }
            }
        }
    }

    /// <summary>标签条：文档在上方，工具窗口（多于一个时）在下方；标签放不下时等比缩窄。</summary>
    internal class PlainPaneStrip : DockPaneStripBase
    {
        public PlainPaneStrip(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private bool IsDocument
        {
            get { return Appearance == DockPane.AppearanceStyle.Document; }
        }

        private Rectangle CloseRectangle
        {
            get { return IsDocument ? new Rectangle(Width - Height, 2, Height - 4, Height - 4) : Rectangle.Empty; }
        }

        protected override int MeasureHeight()
        {
            return IsDocument || Tabs.Count > 1 ? Font.Height + 8 : 0;
        }

        private void CalculateTabs()
        {
            int room = IsDocument ? CloseRectangle.Left - 2 : Width;
            int[] widths = new int[Tabs.Count];
            int total = 0;
            for (int i = 0; i < Tabs.Count; i++)
            {
                widths[i] = TextRenderer.MeasureText(Plain.TabText(Tabs[i].Content), Font).Width + 16;
                total += widths[i];
            }
            int x = 0;
            for (int i = 0; i < Tabs.Count; i++)
            {
                int width = total > room && room > 0 ? widths[i] * room / total : widths[i];
                Tabs[i].Rectangle = new Rectangle(x, 0, width, Height);
                x += width;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            CalculateTabs();
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            IDockContent active = DockPane.ActiveContent;
            for (int i = 0; i < Tabs.Count; i++)
            {
                Rectangle r = Tabs[i].Rectangle.Value;
                bool selected = Tabs[i].Content == active;
                if (selected)
                {
                    g.FillRectangle(SystemBrushes.Window, r);
                    if (DockPane.IsActivated || DockPane.IsActiveDocumentPane)
                        g.FillRectangle(SystemBrushes.Highlight, r.X, IsDocument ? r.Y : r.Bottom - 3, r.Width, 3);
                }
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                TextRenderer.DrawText(g, Plain.TabText(Tabs[i].Content), Font, r, SystemColors.ControlText, Plain.TextFlags);
            }
            if (IsDocument && active != null && active.DockHandler.CloseButtonVisible)
                Plain.Button(g, CloseRectangle, true, SystemColors.ControlText);
        }

        protected override int HitTest(Point point)
        {
            CalculateTabs();
            for (int i = 0; i < Tabs.Count; i++)
                if (Tabs[i].Rectangle.Value.Contains(point)) return i;
            return -1;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            CalculateTabs();
            return tab.Rectangle ?? Rectangle.Empty;
        }

        public override GraphicsPath GetOutline(int index)
        {
            CalculateTabs();
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(RectangleToScreen(Tabs[index].Rectangle.Value));
            path.AddRectangle(DockPane.RectangleToScreen(DockPane.DisplayingRectangle));
            return path;
        }

        // 标签总是全部可见（放不下时缩窄），只需重画
        protected override void EnsureTabVisible(IDockContent content)
        {
            Invalidate();
        }

        protected override void OnRefreshChanges()
        {
            base.OnRefreshChanges();
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CloseRectangle.Contains(e.Location)) return;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CloseRectangle.Contains(e.Location))
            {
                int index = DockPane.ActiveContent == null ? -1 : Tabs.IndexOf(DockPane.ActiveContent);
                if (index >= 0 && DockPane.ActiveContent.DockHandler.CloseButton) TryCloseTab(index);
                return;
            }
            base.OnMouseUp(e);
        }
    }

    /// <summary>工具窗口的标题栏：标题、自动隐藏按钮和关闭按钮。</summary>
    internal class PlainCaption : DockPaneCaptionBase
    {
        public PlainCaption(DockPane pane) : base(pane)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }

        private Rectangle CloseRectangle
        {
            get { return new Rectangle(Width - Height, 2, Height - 4, Height - 4); }
        }

        private Rectangle AutoHideRectangle
        {
            get { return new Rectangle(Width - 2 * Height, 2, Height - 4, Height - 4); }
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 8;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool active = DockPane.IsActivated;
            g.Clear(active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption);
            Color text = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
            Rectangle r = new Rectangle(4, 0, AutoHideRectangle.Left - 4, Height);
            TextRenderer.DrawText(g, DockPane.CaptionText, Font, r, text,
                (Plain.TextFlags & ~TextFormatFlags.HorizontalCenter) | TextFormatFlags.Left);
            IDockContent content = DockPane.ActiveContent;
            if (content != null && content.DockHandler.CloseButtonVisible) Plain.Button(g, CloseRectangle, true, text);
            Plain.Button(g, AutoHideRectangle, false, text);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && (CloseRectangle.Contains(e.Location) || AutoHideRectangle.Contains(e.Location))) return;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && CloseRectangle.Contains(e.Location))
            {
                if (DockPane.ActiveContent != null && DockPane.ActiveContent.DockHandler.CloseButton) DockPane.CloseActiveContent();
                return;
            }
            if (e.Button == MouseButtons.Left && AutoHideRectangle.Contains(e.Location))
            {
                DockPane.DockState = DockHelper.ToggleAutoHideState(DockPane.DockState);
                return;
            }
            base.OnMouseUp(e);
        }

        protected override void OnRefreshChanges()
        {
            base.OnRefreshChanges();
            Invalidate();
        }
    }

    /// <summary>自动隐藏条：沿停靠区四边排列已隐藏窗口的标签，左右两边文字竖排。</summary>
    internal class PlainAutoHideStrip : AutoHideStripBase
    {
        private static readonly DockState[] States =
            { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

        public PlainAutoHideStrip(DockPanel panel) : base(panel)
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override int MeasureHeight()
        {
            return Font.Height + 8;
        }

        private IEnumerable<(Tab Tab, Rectangle Bounds, bool Vertical)> TabRectangles()
        {
            foreach (DockState state in States)
            {
                Rectangle strip = GetTabStripRectangle(state);
                bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                int position = vertical ? strip.Top : strip.Left;
                PaneCollection panes = GetPanes(state);
                for (int p = 0; p < panes.Count; p++)
                {
                    TabCollection tabs = panes[p].AutoHideTabs;
                    for (int t = 0; t < tabs.Count; t++)
                    {
                        int length = TextRenderer.MeasureText(Plain.TabText(tabs[t].Content), Font).Width + 16;
                        yield return (tabs[t], vertical
                            ? new Rectangle(strip.Left, position, strip.Width, length)
                            : new Rectangle(position, strip.Top, length, strip.Height), vertical);
                        position += length;
                    }
                    position += 8;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(SystemColors.Control);
            foreach (var item in TabRectangles())
            {
                Rectangle r = item.Bounds;
                Color back = item.Tab.Content == DockPanel.ActiveAutoHideContent ? SystemColors.Window : SystemColors.ControlLight;
                string text = Plain.TabText(item.Tab.Content);
                if (item.Vertical)
                {
                    // 竖排：先横着画到位图上再转 90 度（Mono 上在旋转的坐标系里画字不可靠）
                    using (Bitmap bitmap = new Bitmap(r.Height, r.Width))
                    {
                        using (Graphics bg = Graphics.FromImage(bitmap))
                        {
                            bg.Clear(back);
                            TextRenderer.DrawText(bg, text, Font, new Rectangle(0, 0, r.Height, r.Width), SystemColors.ControlText, Plain.TextFlags);
                        }
                        bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        g.DrawImage(bitmap, r);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(back)) g.FillRectangle(brush, r);
                    TextRenderer.DrawText(g, text, Font, r, SystemColors.ControlText, Plain.TextFlags);
                }
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
        }

        // 条占满整个停靠面板，只靠 Region 露出四边；Mono 不按 Region 裁剪子窗口，
        // 所以每次面板布局时把它放到最底层，免得盖住停靠窗口（停靠窗口不会压到四边的条上）。
        private Control host;

        protected override void OnParentChanged(System.EventArgs e)
        {
            base.OnParentChanged(e);
            if (host != null) host.Layout -= HostLayout;
            host = Parent;
            if (host != null) host.Layout += HostLayout;
        }

        private void HostLayout(object sender, LayoutEventArgs e)
        {
            SendToBack();
        }

        protected override IDockContent HitTest(Point point)
        {
            foreach (var item in TabRectangles())
                if (item.Bounds.Contains(point)) return item.Tab.Content;
            return null;
        }

        protected override Rectangle GetTabBounds(Tab tab)
        {
            foreach (var item in TabRectangles())
                if (item.Tab == tab) return item.Bounds;
            return Rectangle.Empty;
        }

        protected override void OnRefreshChanges()
        {
            base.OnRefreshChanges();
            Invalidate();
        }
    }
}
