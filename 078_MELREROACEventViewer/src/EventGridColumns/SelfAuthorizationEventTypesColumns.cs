/*
 * Builds the grid layout for self-authorization events: 12 primary and 10 optional columns, one
 * descending sort on RaisedOn, and EnvironmentVariablePath as the primary filter column.
 * ActionTaken takes the place that AuditOnly holds in the privilege management set, and no
 * Information column appears in either list.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    /// <summary>
    /// A static class without state; the getter is its only member.
    /// </summary>
    internal static class SelfAuthorizationEventTypesColumns
    {
        /// <summary>
        /// A new set is constructed on every read, so each caller works on its own lists.
        /// </summary>
        internal static EventsGridColumnDefinitionSet SelfAuthorizationEventTypes
        {
            get
            {
                // The primary list matches the privilege management set up to RuleName and then
                // ends with ActionTaken instead of AuditOnly. The optional list runs from EventId
                // to Path without Information. HasSummary is left unassigned. The sort tuple names
                // RaisedOn.FieldName, so it follows that column's field name.
                EventsGridColumnDefinitionSet selfAuthorizationEventTypes = new EventsGridColumnDefinitionSet
                {
                    PrimaryColumns = new List<EventsGridColumnDefinition> 
                    {
                        EventsGridColumnDefinitions.RaisedOn,
                        EventsGridColumnDefinitions.EnvironmentVariablePath,
                        EventsGridColumnDefinitions.UserName,
                        EventsGridColumnDefinitions.MachineName,
                        EventsGridColumnDefinitions.ClientName,
                        EventsGridColumnDefinitions.FileProductName,
                        EventsGridColumnDefinitions.FileVendor,
                        EventsGridColumnDefinitions.FileHash,
                        EventsGridColumnDefinitions.WindowsInstallerFile,
                        EventsGridColumnDefinitions.WindowsInstallerVendor,
                        EventsGridColumnDefinitions.RuleName,
                        EventsGridColumnDefinitions.ActionTaken
                    },
                    OptionalColumns = new List<EventsGridColumnDefinition> 
                    {
                        EventsGridColumnDefinitions.EventId,
                        EventsGridColumnDefinitions.FileProductVersion,
                        EventsGridColumnDefinitions.FileVersion,
                        EventsGridColumnDefinitions.FileCompanyName,
                        EventsGridColumnDefinitions.FileDescription,
                        EventsGridColumnDefinitions.FileSize,
                        EventsGridColumnDefinitions.ProcessId,
                        EventsGridColumnDefinitions.SessionId,
                        EventsGridColumnDefinitions.ParentProcess,
                        EventsGridColumnDefinitions.Path
                    },
                    SortOrders = new List<Tuple<String, DevExpress.Data.ColumnSortOrder>> 
                    {
                        new Tuple<String, DevExpress.Data.ColumnSortOrder>
                        (
                            EventsGridColumnDefinitions.RaisedOn.FieldName, 
                            DevExpress.Data.ColumnSortOrder.Descending
                        )
                    },
                    PrimaryFilterColumn = EventsGridColumnDefinitions.EnvironmentVariablePath
                };
                // Nothing retains the set; the next read builds another.
                return selfAuthorizationEventTypes;
            }
        }
    }
}
