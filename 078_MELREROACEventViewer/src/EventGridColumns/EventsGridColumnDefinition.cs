/*
 * Describes one event-grid column: its localizable caption, column name, bound field name and
 * DevExpress format type.
 */
using System.ComponentModel;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    internal class EventsGridColumnDefinition
    {
        [Localizable(true)]
        internal string Caption { get; set; }

        internal string FieldName { get; set; }

        internal DevExpress.Utils.FormatType FormatType { get; set; }

        internal string Name { get; set; }
    }
}
