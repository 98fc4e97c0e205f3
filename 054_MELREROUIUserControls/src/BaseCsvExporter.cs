using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MELRERO.UI.UserControls
{
    /// <summary>
    /// Writes a grid's rows to a CSV file: the derived exporter builds <see cref="Table"/> (one
    /// column per visible grid column, by caption, plus the key column) and names the grid's sort;
    /// <see cref="Run"/> sorts the rows if asked and writes the visible columns, with a header row.
    /// </summary>
    public abstract class BaseCsvExporter : IDisposable
    {
        /// <summary>The name of the table column that holds each row's key; it is not written.</summary>
        protected const string KeyColumnName = "__Key";

        private IReadOnlyList<ColumnDescriptor> _visibleColumns = Array.Empty<ColumnDescriptor>();
        private SortedList<int, Tuple<SortOrder, string>> _sortedColumns = new SortedList<int, Tuple<SortOrder, string>>();

        protected DataTable Table { get; set; }

        protected IReadOnlyList<ColumnDescriptor> VisibleColumns => _visibleColumns;

        /// <exception cref="IOException">The file cannot be written.</exception>
        public void Run(string filePath, bool sort)
        {
            BuildTable();
            if (Table == null)
            {
                throw new InvalidOperationException("The exporter built no table.");
            }

            IEnumerable<DataRow> rows = Table.Rows.Cast<DataRow>();
            if (sort)
            {
                ExtractSortedColumns();
                var order = string.Join(", ", _sortedColumns.Values
                    .Where(column => column.Item1 != SortOrder.None && Table.Columns.Contains(column.Item2))
                    .Select(column => "[" + column.Item2.Replace("]", "\\]") + "]" + (column.Item1 == SortOrder.Descending ? " DESC" : " ASC")));
                if (order.Length != 0)
                {
                    rows = new DataView(Table) { Sort = order }.Cast<DataRowView>().Select(view => view.Row);
                }
            }

            var columns = _visibleColumns.Where(column => Table.Columns.Contains(column.Caption)).Select(column => column.Caption).ToArray();
            using (var writer = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                writer.WriteLine(string.Join(",", columns.Select(Quote)));
                foreach (var row in rows)
                {
                    writer.WriteLine(string.Join(",", columns.Select(column => Quote(Format(row[column])))));
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Table?.Dispose();
                Table = null;
            }
        }

        protected abstract void BuildTable();

        protected abstract void ExtractSortedColumns();

        protected void SetVisibleColumns(IReadOnlyList<ColumnDescriptor> columns)
        {
            _visibleColumns = columns ?? Array.Empty<ColumnDescriptor>();
        }

        protected void SetSortedColumns(SortedList<int, Tuple<SortOrder, string>> columns)
        {
            _sortedColumns = columns ?? new SortedList<int, Tuple<SortOrder, string>>();
        }

        private static string Format(object value) =>
            value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);

        private static string Quote(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
