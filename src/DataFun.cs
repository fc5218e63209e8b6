using System;
using System.Data;

namespace SWC18
{
    /// <summary>
    /// Reads cells of a DataTable as text for the controls that render rows.
    /// </summary>
    public class DataFun
    {
        /// <summary>
        /// Returns the text of one cell, or "" when the table lacks the column or the cell is DBNull.
        /// </summary>
        public static string GetStringFromDataTable(DataTable table, int row, string column)
        {
            if (!table.Columns.Contains(column) || table.Rows[row][column] == DBNull.Value)
                return "";
            return Convert.ToString(table.Rows[row][column]);
        }
    }
}
