using System.Collections.Generic;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;




namespace AM.Controls
{
    /// <summary>
    /// Инфраструктура для реализации поставщиков автоматизации таблицы.
    /// </summary>
    public static class STGridProviderPeer
    {
        /// <summary>
        /// Поддерживает ли таблица множественный выбор
        /// </summary>
        public static bool CanSelectMultiple
        {
            // Fixed values that do not read the grid's own multi-select setting.
            get { return true; }
        }

        /// <summary>
        /// Обязателен ли выбор в таблице
        /// </summary>
        public static bool IsSelectionRequired
        {
            get { return false; }
        }

        /// <summary>
        /// Является ли таблица "серверным провайдером" и поддерживает "COM thread"
        /// </summary>
        public static ProviderOptions ProviderOptions
        {
            get
            {
                // Same flags as STGridElement.ProviderOptions. Keep the two in step.
                return ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;
            }
        }

        /// <summary>
        /// Таблица должна возвращать свои заголовки как колонки.
        /// </summary>
        public static RowOrColumnMajor RowOrColumnMajor
        {
            // Column-major order tells clients to take column headers as the primary headers; row
            // headers are only a single placeholder.
            get { return RowOrColumnMajor.ColumnMajor; }
        }

        /// <summary>
        /// Метод получения заголовков колонок
        /// </summary>
        /// <returns>Массив заголовков колонок</returns>
        public static IRawElementProviderSimple[] GetColumnHeaders(STGrid grid)
        {
            // The list is filled inside Invoke and converted to an array after the call returns,
            // once the UI thread has finished.
            var columnProviders = new List<IRawElementProviderSimple>();

            //Выделяем только необходимые нам колонки
            grid.Invoke(new MethodInvoker(() => columnProviders.AddRange((from column in grid.MainGridView.VisibleColumns orderby column.VisibleIndex select new ColumnElement(grid, column)) as IEnumerable<IRawElementProviderSimple>)));
            return columnProviders.ToArray();
        }

        /// <summary>
        /// Метод заполения пустого заголовка строки
        /// </summary>
        /// <returns>Пустой заголовок строки</returns>
        public static IRawElementProviderSimple[] GetEmptyRowHeaders()
        {
            // Always a single placeholder element, whatever the number of rows.
            return new IRawElementProviderSimple[] { new EmptyElement() };
        }

        /// <summary>
        /// Метод обработки свойств элемента
        /// </summary>
        /// <param name="className">Класс найденного элемента</param>
        /// <param name="propertyId">Свойство, которое ранее было найдено</param>
        /// <returns>Значение требуемого свойства</returns>
        public static object GetPropertyValue(string className, int propertyId)
        {
            //Полное имя класса
            if (propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                return className;
            // Reported as enabled regardless of the control's actual state.
            if (propertyId == AutomationElementIdentifiers.IsEnabledProperty.Id)
                return true;
            //Тип контрола
            if (propertyId == AutomationElementIdentifiers.ControlTypeProperty.Id)
                return ControlType.Table.Id;
            if (propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
                return true;
            // These availability flags must agree with IsPatternProvider below: Table, Grid and
            // Selection.
            if (propertyId == AutomationElementIdentifiers.IsTablePatternAvailableProperty.Id)
                return true;
            if (propertyId == AutomationElementIdentifiers.IsGridPatternAvailableProperty.Id)
                return true;
            if (propertyId == AutomationElementIdentifiers.IsSelectionPatternAvailableProperty.Id)
                return true;
            // Null for any other property id.
            return null;
        }

        /// <summary>
        /// Поддержка паттерна
        /// </summary>
        /// <param name="patternId">Идентификатор паттерна</param>
        /// <returns></returns>
        public static bool IsPatternProvider(int patternId)
        {
            // Only the table-level patterns are claimed here. Cell patterns are answered by
            // STGridElement.
            return
            ( 
                patternId == TablePatternIdentifiers.Pattern.Id || 
                patternId == GridPatternIdentifiers.Pattern.Id || 
                patternId == SelectionPatternIdentifiers.Pattern.Id 
            );
        }
    }
}
