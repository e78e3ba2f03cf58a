using System.Collections.Generic;
using System.Windows.Forms;

namespace libMain
{
    /// <summary>
    /// Shared main window controls by name: status bar ("StatusBar"), scanner field of the current
    /// panel ("BarControl"). Usable from background threads.
    /// </summary>
    public static class Components
    {
        private static readonly Dictionary<string, Control> components = new Dictionary<string, Control>();

        /// <summary>
        /// Registers a control by name; an earlier control with that name is replaced.
        /// </summary>
        public static void AddComponent(Control component, string name)
        {
            lock (components)
            {
                components[name] = component;
            }
        }

        /// <summary>
        /// Control by name, or null.
        /// </summary>
        public static Control GetComponent(string name)
        {
            lock (components)
            {
                return components.TryGetValue(name, out var component) ? component : null;
            }
        }

        public static void DelComponent(string name)
        {
            lock (components)
            {
                components.Remove(name);
            }
        }

        public static void Clear()
        {
            lock (components)
            {
                components.Clear();
            }
        }
    }
}
