using System;
using System.Linq;
using System.Windows.Forms;

namespace talveRia.Utils
{
    public static class UtilsDataGrid
    {
        public static int GetMaxValueDataGrid(this DataGridView dataGrid, int col)
        {
            if (dataGrid.RowCount == 0)
                return 0;
            var ret = 0;
            try
            {
                // Values go through Convert.ToInt32: null counts as 0. Out-of-range or non-numeric
                // values are logged and the result falls back to 0.
                ret = dataGrid.Rows.Cast<DataGridViewRow>().Max(r => Convert.ToInt32(r.Cells[col].Value));
            }
            catch (Exception e)
            {
                Log.Add(e.Message, e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// Sort order of two non-null cell values: values of one comparable type (dates, numbers)
        /// are compared by value, other values as ordinal text.
        /// </summary>
        public static int CompareCellValues(object value1, object value2)
        {
            if (value1.GetType() == value2.GetType() && value1 is IComparable comparable)
                return comparable.CompareTo(value2);
            return string.CompareOrdinal(value1.ToString(), value2.ToString());
        }

        public static decimal Sum(this DataGridView dataGrid, int col)
        {
            // Null or empty cells count as 0. Other values are parsed with the current culture and
            // throw if not numeric.
            return dataGrid.Rows.Cast<DataGridViewRow>().Sum(row => (String.IsNullOrEmpty(row.Cells[col].Value?.ToString() + string.Empty)) ? 0 : decimal.Parse(row.Cells[col].Value.ToString()));
        }

        public static int IndexOf(this DataGridView dataGrid, int colIdx, string value)
        {
            // The comparison ignores case under the current culture. The overload below is exact
            // and case-sensitive.
            var c = dataGrid.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.Cells[colIdx].Value != null && x.Cells[colIdx].Value.ToString().Equals(value, StringComparison.CurrentCultureIgnoreCase));
            if (c == null)
                return -1;
            return c.Index;
        }

        public static int IndexOf(this DataGridView dataGrid, int colIdx, string value, int from)
        {
            // The search starts at row "from", inclusive, and returns -1 if no row matches.
            for (int i = from; i < dataGrid.RowCount; i++)
            {
                if (dataGrid.Rows[i].Cells[colIdx].Value != null && dataGrid.Rows[i].Cells[colIdx].Value.ToString() == value)
                    return dataGrid.Rows[i].Index;
            }
            return -1;
        }

        /// <summary>
        /// New grid row already holding its values: under Mono Rows.Add(values) raises RowsAdded before the
        /// values are written, while panel handlers read the cells of the added row. A button that shows
        /// the column text gets no value.
        /// </summary>
        public static DataGridViewRow NewRow(this DataGridView dataGrid, object[] values)
        {
            var row = (DataGridViewRow)dataGrid.RowTemplate.Clone();
            row.CreateCells(dataGrid);
            for (int i = 0; i < values.Length && i < row.Cells.Count; i++)
            {
                if (!(dataGrid.Columns[i] is DataGridViewButtonColumn button && button.UseColumnTextForButtonValue))
                    row.Cells[i].Value = values[i];
            }
            return row;
        }
    }
}
