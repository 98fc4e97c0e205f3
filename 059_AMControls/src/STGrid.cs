using System;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

using DevExpress.XtraGrid;


namespace AM.Controls
{
    /// <summary>
    /// Пользовательский контрол таблицы с поддержкой автоматизации
    /// </summary>
    public class STGrid : GridControl
    {
        #region GridView Implementation

        /// <summary>
        /// Null when the main view is not a GridView; every member below dereferences it without a
        /// check.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView MainGridView => MainView as DevExpress.XtraGrid.Views.Grid.GridView;

        #endregion

        #region GridProviderPeer implementation

        /// <summary>
        /// Базовый метод корректности получения элемента таблицы
        /// </summary>
        /// <param name="provider">Провайдер таблицы</param>
        /// <param name="row">Строка</param>
        /// <param name="column">Колонка</param>
        protected static void ValidateGetItem(IGridProvider provider, int row, int column)
        {
            // Checks run from cheapest to those that query the provider, so a null provider fails
            // before RowCount or ColumnCount is read.
            if (provider == null)
                throw new ArgumentNullException("provider");

            //Нумерация начинается от 0
            if (row < 0)
                throw new ArgumentOutOfRangeException("row");


            if (column < 0)
                throw new ArgumentOutOfRangeException("column");

            // Upper bounds are exclusive. With RowCount 5, row 4 is valid and row 5 throws.
            if (row >= provider.RowCount)
                throw new ArgumentOutOfRangeException("row");

            if (column >= provider.ColumnCount)
                throw new ArgumentOutOfRangeException("column");
        }

        /// <summary>
        /// Метод получения элемента из таблицы по его индексам
        /// </summary>
        /// <param name="row">Строчка</param>
        /// <param name="column">Колонка</param>
        /// <returns>Элемент RawElementProvider</returns>
        protected IRawElementProviderSimple FindElement<TData>(int row, int column)
        {
            // The column index counts visible columns in on-screen order. With visible indexes 0,
            // 1 and 2, column 2 is the rightmost shown column, whatever its position in the full
            // column list. An index past the visible count throws from the array access.
            var c = (from c1 in MainGridView.VisibleColumns orderby c1.VisibleIndex select c1).ToArray()[column];
            // The cell value is read once here. The element keeps that snapshot and does not
            // follow later edits.
            var rowHandle = MainGridView.GetVisibleRowHandle(row);
            return new STGridElement<TData>(this, rowHandle, MainGridView.GetRowCellValue(rowHandle, c));
        }

        #endregion

        /// <summary>
        /// Получить выбранные строки
        /// </summary>
        protected IRawElementProviderSimple[] GetSelectionForAutomation<T>(string fieldName) => 
            MainGridView.GetSelectedRows().Select(rowHandle => new STGridElement<T>(this, rowHandle, MainGridView.GetRowCellValue(rowHandle, fieldName))).Cast<IRawElementProviderSimple>().ToArray();
    }
}
