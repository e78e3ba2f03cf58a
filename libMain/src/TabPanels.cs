using System.Collections.Generic;
using talveRia.Panel;

namespace libMain
{
    /// <summary>
    /// Panels open in tabs of the main window.
    /// </summary>
    public static class TabPanels
    {
        private static readonly List<MainPanelClass> panels = new List<MainPanelClass>();

        public static void AddViews(MainPanelClass panel)
        {
            lock (panels)
            {
                panels.Add(panel);
            }
        }

        public static void DelViews(MainPanelClass panel)
        {
            lock (panels)
            {
                panels.Remove(panel);
            }
        }

        /// <summary>
        /// Copy of the open panel list.
        /// </summary>
        public static List<MainPanelClass> GetAllTabPanels()
        {
            lock (panels)
            {
                return new List<MainPanelClass>(panels);
            }
        }
    }
}
