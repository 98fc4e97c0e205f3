/*
 * Builds the grid layout for browser control events. Its 8 primary columns carry
 * ProhibitedResource and RedirectedResource instead of path and file details, and
 * ProhibitedResource replaces EnvironmentVariablePath as the primary filter column. Rows sort
 * descending on RaisedOn.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    internal static class BrowserControlEventTypesColumns 
    {
        /// <summary>
        /// A new set is built on each read. Only EventId, SessionId and ProcessId are optional.
        /// </summary>
        internal static EventsGridColumnDefinitionSet BrowserControlEventTypes 
        {
            get 
            {
                // HasSummary is left unassigned, so it takes the default of
                // EventsGridColumnDefinitionSet. The sort names RaisedOn.FieldName, so it follows
                // that column's field name.
                EventsGridColumnDefinitionSet browserControlEventTypes = new EventsGridColumnDefinitionSet
                {
                    PrimaryColumns = new List<EventsGridColumnDefinition> 
                    {
                        EventsGridColumnDefinitions.RaisedOn,
                        EventsGridColumnDefinitions.ProhibitedResource,
                        EventsGridColumnDefinitions.RedirectedResource,
                        EventsGridColumnDefinitions.UserName,
                        EventsGridColumnDefinitions.MachineName,
                        EventsGridColumnDefinitions.ClientName,
                        EventsGridColumnDefinitions.RuleName,
                        EventsGridColumnDefinitions.AuditOnly
                    },
                    OptionalColumns = new List<EventsGridColumnDefinition> 
                    {
                        EventsGridColumnDefinitions.EventId,
                        EventsGridColumnDefinitions.SessionId,
                        EventsGridColumnDefinitions.ProcessId
                    },
                    SortOrders = new List<Tuple<String, DevExpress.Data.ColumnSortOrder>> 
                    {
                        new Tuple<String, DevExpress.Data.ColumnSortOrder>
                        (
                            EventsGridColumnDefinitions.RaisedOn.FieldName,
                            DevExpress.Data.ColumnSortOrder.Descending
                        )
                    },
                    PrimaryFilterColumn = EventsGridColumnDefinitions.ProhibitedResource
                };
                return browserControlEventTypes;
            }
        }
    }
}
