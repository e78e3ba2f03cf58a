using System.Collections.Generic;
using System.Windows.Forms;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;

namespace talveRia.Panel
{
    /// <summary>
    /// Base of the main window panels. The window puts a panel on its tab, calls Init before
    /// showing it, takes from it the tab caption, the «Действия» menu items and the scanner field,
    /// refreshes it from background threads and asks Closing before closing.
    /// </summary>
    public class MainPanelClass : UserControl
    {
        /// <summary>
        /// Document open in the panel.
        /// </summary>
        protected DocIdNumberType currentAct = new DocIdNumberType();

        /// <summary>
        /// The open document has unsaved changes.
        /// </summary>
        protected bool isModify;

        /// <summary>
        /// First fill of the panel, before it is shown on a tab.
        /// </summary>
        public virtual void Init()
        {
            UpdatePanel(false);
        }

        /// <summary>
        /// Reloads the panel data; noCloseDoc - keep the open document.
        /// </summary>
        public virtual void UpdatePanel(bool noCloseDoc = false)
        {
            Refresh();
        }

        /// <summary>
        /// Whether the panel can close; unsaved changes are dropped only with the user's
        /// consent.
        /// </summary>
        public virtual bool Closing()
        {
            return !isModify || Messages.Question(this, "Документ изменён. Закрыть без сохранения изменений?") == DialogResult.Yes;
        }

        /// <summary>
        /// Tab and window caption.
        /// </summary>
        public virtual string GetTip()
        {
            return Text;
        }

        /// <summary>
        /// Own items of the «Действия» menu; null - none.
        /// </summary>
        public virtual ToolStripItem[] GetMenu()
        {
            return null;
        }

        /// <summary>
        /// Section the panel shows; 0 - a section without documents.
        /// </summary>
        public virtual EnumTabType GetTabType()
        {
            return 0;
        }

        /// <summary>
        /// Id of the current document; -1 - no document selected.
        /// </summary>
        public virtual int GetDocId()
        {
            return -1;
        }

        /// <summary>
        /// Shows records by the filter (when a section opens filtered); a panel without its own
        /// filter just reloads.
        /// </summary>
        public virtual void Find(Dictionary<EnumFilter, string> filter)
        {
            UpdatePanel(true);
        }

        /// <summary>
        /// Field that takes scanner input; null - none.
        /// </summary>
        public virtual Control GetBarcodeControl()
        {
            return null;
        }
    }
}
