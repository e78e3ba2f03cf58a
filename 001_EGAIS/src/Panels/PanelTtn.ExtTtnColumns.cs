/*
 * Adds to the partial panel class a private enum that numbers the columns of the TTN grid,
 * starting from zero.
 */
using System.Windows.Forms;
using System.Xml.XPath;
using EGAIS;
using talveRia.Panel;
using talveRia.Enums;

namespace EGAIS.Panels
{
    public partial class PanelTtn : MainPanelClass
    {
		/// <summary>
		/// Колонки DataGridViewExt of Ttn
		/// </summary>
		private enum ColumnExtTtn
		{
			/// <summary>
			/// Later members count up by one without explicit values, so IdEgais is 1 and Sum is 8.
			/// </summary>
			Id = 0,
			IdEgais,
			Article,
			Name,
			Quantity,
			Price,
			Capacity,
			ProductVCode,
			Sum,
		}
    }
}
