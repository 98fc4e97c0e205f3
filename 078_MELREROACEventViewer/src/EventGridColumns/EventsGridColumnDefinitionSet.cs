/*
 * Groups the column definitions for one event grid: primary and optional columns, the primary
 * filter column, sort orders as string and ColumnSortOrder pairs, and a summary flag.
 */
using System;
using System.Collections.Generic;
using DevExpress.Data;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    internal class EventsGridColumnDefinitionSet
    {
        internal EventsGridColumnDefinitionSet()
        {
            // HasSummary starts false, which is also the bool default, so a set that never assigns
            // it carries no summary.
            HasSummary = false;
        }

        internal bool HasSummary { get; set; }

        internal IReadOnlyCollection<EventsGridColumnDefinition> OptionalColumns { get; set; }

        internal IReadOnlyCollection<EventsGridColumnDefinition> PrimaryColumns { get; set; }

        internal EventsGridColumnDefinition PrimaryFilterColumn { get; set; }

        internal IReadOnlyCollection<Tuple<string, ColumnSortOrder>> SortOrders { get; set; }
    }
}
