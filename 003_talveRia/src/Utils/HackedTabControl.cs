using System.Drawing;
using System.Windows.Forms;

namespace talveRia.Utils
{
    /// <summary>
    /// TabControl without tab headers: code switches the pages (list / document), and a
    /// page fills the whole area. The headers show in the designer.
    /// </summary>
    public class HackedTabControl : TabControl
    {
        private const int TCM_ADJUSTRECT = 0x1328;

        /// <summary>
        /// Mono lays the pages out in DisplayRectangle, so the page covers the header strip.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get { return DesignMode ? base.DisplayRectangle : ClientRectangle; }
        }

        /// <summary>
        /// The Windows control asks for its page area with TCM_ADJUSTRECT; answering it without
        /// subtracting the header hides the tabs there.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == TCM_ADJUSTRECT && !DesignMode)
            {
                m.Result = (System.IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
