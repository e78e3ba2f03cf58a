using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace talveRia.CTabControl
{
    /// <summary>
    /// TabControl of the main window: it draws its own headers (colours from DisplayStyleProvider),
    /// and a tab is closed by its closer or the middle mouse button. TabClosing is raised first;
    /// unless the handler cancels or removes the tab itself, the tab is removed.
    /// </summary>
    public class CustomTabControl : TabControl
    {
        private const int CloserSize = 9;
        private TabStyle displayStyle = TabStyle.Default;
        private int hotIndex = -1;
        private bool closerHot;

        public event EventHandler<TabControlCancelEventArgs> TabClosing;

        public CustomTabControl()
        {
            DisplayStyleProvider = new TabStyleProvider(this);
            DrawMode = TabDrawMode.OwnerDrawFixed;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TabStyleProvider DisplayStyleProvider { get; }

        /// <summary>
        /// None - plain system headers without a closer; any other style - own drawing.
        /// </summary>
        public TabStyle DisplayStyle
        {
            get { return displayStyle; }
            set
            {
                displayStyle = value;
                DrawMode = value == TabStyle.None ? TabDrawMode.Normal : TabDrawMode.OwnerDrawFixed;
                UpdatePadding();
                Invalidate();
            }
        }

        /// <summary>
        /// First control of the selected tab (the section panel), or null.
        /// </summary>
        public Control GetSelectedComponent()
        {
            var page = SelectedTab;
            return page != null && page.Controls.Count > 0 ? page.Controls[0] : null;
        }

        /// <summary>
        /// Selects the tab that holds component.
        /// </summary>
        public void SetSelectedComponent(Control component)
        {
            foreach (TabPage page in TabPages)
            {
                if (page.Controls.Contains(component))
                {
                    SelectTab(page);
                    return;
                }
            }
        }

        internal void UpdatePadding()
        {
            var p = DisplayStyleProvider.Padding;
            // Tab width is text plus Padding.X on both sides, so half the closer goes to each side.
            base.Padding = ShowsCloser ? new Point(p.X + CloserSize / 2 + 3, p.Y) : p;
        }

        private bool ShowsCloser
        {
            get { return DisplayStyle != TabStyle.None && DisplayStyleProvider.ShowTabCloser; }
        }

        private Rectangle GetCloserRect(int index)
        {
            var tab = GetTabRect(index);
            return new Rectangle(tab.Right - CloserSize - 5, tab.Top + (tab.Height - CloserSize) / 2, CloserSize, CloserSize);
        }

        /// <summary>
        /// A tab without a panel yet reports no change: Mono selects the first added tab as soon as
        /// it is added, before the panel is put on it.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (GetSelectedComponent() == null && SelectedTab != null)
            {
                return;
            }
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0 || e.Index >= TabCount)
            {
                return;
            }
            var provider = DisplayStyleProvider;
            var page = TabPages[e.Index];
            var rect = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            bool hot = provider.HotTrack && e.Index == hotIndex;
            int alpha = (int)(Math.Max(0f, Math.Min(1f, provider.Opacity)) * 255);
            var back = Color.FromArgb(alpha, selected ? SystemColors.Window : SystemColors.Control);
            using (var brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            var border = selected ? provider.BorderColorSelected : hot ? provider.BorderColorHot : provider.BorderColor;
            using (var pen = new Pen(border))
            {
                e.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                if (selected && provider.FocusTrack && Focused)
                {
                    e.Graphics.DrawLine(pen, rect.X + 1, rect.Y + 1, rect.Right - 2, rect.Y + 1);
                }
            }
            var textRect = rect;
            if (ShowsCloser)
            {
                textRect.Width -= CloserSize + 6;
            }
            var textColor = !page.Enabled ? provider.TextColorDisabled : selected ? provider.TextColorSelected : provider.TextColor;
            TextRenderer.DrawText(e.Graphics, page.Text, Font, textRect, textColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
            if (ShowsCloser)
            {
                var closer = GetCloserRect(e.Index);
                var xColor = provider.CloserColor;
                if (closerHot && e.Index == hotIndex)
                {
                    using (var brush = new SolidBrush(provider.CloserColor))
                    {
                        e.Graphics.FillEllipse(brush, Rectangle.Inflate(closer, 3, 3));
                    }
                    xColor = provider.CloserColorActive;
                }
                using (var pen = new Pen(xColor, 2f))
                {
                    e.Graphics.DrawLine(pen, closer.Left, closer.Top, closer.Right, closer.Bottom);
                    e.Graphics.DrawLine(pen, closer.Right, closer.Top, closer.Left, closer.Bottom);
                }
            }
            base.OnDrawItem(e);
        }

        private int TabIndexAt(Point pt)
        {
            for (int i = 0; i < TabCount; i++)
            {
                if (GetTabRect(i).Contains(pt))
                {
                    return i;
                }
            }
            return -1;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = TabIndexAt(e.Location);
            bool onCloser = index >= 0 && ShowsCloser && GetCloserRect(index).Contains(e.Location);
            if (index != hotIndex || onCloser != closerHot)
            {
                hotIndex = index;
                closerHot = onCloser;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hotIndex = -1;
            closerHot = false;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int index = TabIndexAt(e.Location);
            if (index < 0)
            {
                return;
            }
            if (e.Button == MouseButtons.Middle || (e.Button == MouseButtons.Left && ShowsCloser && GetCloserRect(index).Contains(e.Location)))
            {
                CloseTab(index);
            }
        }

        /// <summary>
        /// The tab is selected first: the handler works on the selected tab.
        /// </summary>
        private void CloseTab(int index)
        {
            var page = TabPages[index];
            SelectedIndex = index;
            var args = new TabControlCancelEventArgs(page, index, false, TabControlAction.Deselecting);
            TabClosing?.Invoke(this, args);
            if (!args.Cancel && TabPages.Contains(page))
            {
                TabPages.Remove(page);
            }
            // Mono keeps the index when the selected tab goes: the tab now at it is neither shown nor reported.
            if (!args.Cancel && index == SelectedIndex && index < TabCount)
            {
                SelectedIndex = -1;
                SelectedIndex = index;
            }
            hotIndex = -1;
            closerHot = false;
            Invalidate();
        }
    }
}
