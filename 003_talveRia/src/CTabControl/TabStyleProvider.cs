using System.ComponentModel;
using System.Drawing;

namespace talveRia.CTabControl
{
    /// <summary>
    /// Colours and sizes that CustomTabControl draws the tab headers with.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TabStyleProvider
    {
        private readonly CustomTabControl owner;
        private Point padding = new Point(6, 3);
        private bool showTabCloser;

        public TabStyleProvider(CustomTabControl owner)
        {
            this.owner = owner;
        }

        public Color BorderColor { get; set; } = SystemColors.ControlDark;
        public Color BorderColorHot { get; set; } = SystemColors.ControlDark;
        public Color BorderColorSelected { get; set; } = SystemColors.ControlDark;
        public Color CloserColor { get; set; } = Color.DarkGray;
        public Color CloserColorActive { get; set; } = Color.White;
        public Color TextColor { get; set; } = SystemColors.ControlText;
        public Color TextColorSelected { get; set; } = SystemColors.ControlText;
        public Color TextColorDisabled { get; set; } = SystemColors.ControlDark;

        /// <summary>
        /// Highlight the hovered tab's border with BorderColorHot.
        /// </summary>
        public bool HotTrack { get; set; } = true;

        /// <summary>
        /// Mark the focused tab with a line of BorderColorSelected.
        /// </summary>
        public bool FocusTrack { get; set; }

        /// <summary>
        /// Opacity of the header fill, 0..1.
        /// </summary>
        public float Opacity { get; set; } = 1f;

        /// <summary>
        /// Kept from the designer settings of the styled (rounded, overlapping) look; the plain
        /// renderer draws rectangular tabs side by side.
        /// </summary>
        public int Overlap { get; set; }
        public int Radius { get; set; }
        public ContentAlignment ImageAlign { get; set; } = ContentAlignment.MiddleLeft;

        /// <summary>
        /// Text margins in the header; ShowTabCloser adds room for the closer on the right.
        /// </summary>
        public Point Padding
        {
            get { return padding; }
            set
            {
                padding = value;
                owner.UpdatePadding();
            }
        }

        /// <summary>
        /// Draw a close button on the tabs.
        /// </summary>
        public bool ShowTabCloser
        {
            get { return showTabCloser; }
            set
            {
                showTabCloser = value;
                owner.UpdatePadding();
            }
        }
    }
}
