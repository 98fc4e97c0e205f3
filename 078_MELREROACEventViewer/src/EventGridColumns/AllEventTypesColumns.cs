/*
 * Builds the grid layout used when every event type is shown. It is one set of 14 primary and 18
 * optional column definitions taken from EventsGridColumnDefinitions, with one descending sort on
 * RaisedOn and EnvironmentVariablePath as the primary filter column. Its optional list includes
 * Line, Position, PrivilegeUserName, ServiceName, Source and TimeoutPeriod, which no other
 * event-type column set uses.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    /// <summary>
    /// A static class with no fields. Its single getter is the only way to reach this layout.
    /// </summary>
    internal static class AllEventTypesColumns
    {
        /// <summary>
        /// The set is rebuilt from scratch on every read. Each caller gets its own set object and
        /// its own lists, so it can add, remove or reorder columns without changing what the next
        /// read returns.
        /// </summary>
        internal static EventsGridColumnDefinitionSet AllEventTypes
        {
            get
            {
                // HasSummary is not assigned, so it keeps whatever default
                // EventsGridColumnDefinitionSet gives it. Each definition sits in only one of
                // PrimaryColumns and OptionalColumns. The sort tuple reads RaisedOn.FieldName
                // instead of repeating a literal, so the sort stays tied to that column if its
                // field name changes.
                EventsGridColumnDefinitionSet allEventTypes = new EventsGridColumnDefinitionSet
                {
                    PrimaryColumns = new List<EventsGridColumnDefinition>
                    {
                        EventsGridColumnDefinitions.EventId,
                        EventsGridColumnDefinitions.RaisedOn,
                        EventsGridColumnDefinitions.EnvironmentVariablePath,
                        EventsGridColumnDefinitions.UserName,
                        EventsGridColumnDefinitions.MachineName,
                        EventsGridColumnDefinitions.ClientName,
                        EventsGridColumnDefinitions.FileOwner,
                        EventsGridColumnDefinitions.FileProductName,
                        EventsGridColumnDefinitions.FileVendor,
                        EventsGridColumnDefinitions.FileHash,
                        EventsGridColumnDefinitions.WindowsInstallerFile,
                        EventsGridColumnDefinitions.WindowsInstallerVendor,
                        EventsGridColumnDefinitions.RuleName,
                        EventsGridColumnDefinitions.AuditOnly
                    },
                    OptionalColumns = new List<EventsGridColumnDefinition>
                    {
                        EventsGridColumnDefinitions.FileProductVersion,
                        EventsGridColumnDefinitions.FileVersion,
                        EventsGridColumnDefinitions.FileCompanyName,
                        EventsGridColumnDefinitions.FileDescription,
                        EventsGridColumnDefinitions.FileSize,
                        EventsGridColumnDefinitions.ProcessId,
                        EventsGridColumnDefinitions.SessionId,
                        EventsGridColumnDefinitions.ParentProcess,
                        EventsGridColumnDefinitions.Information,
                        EventsGridColumnDefinitions.Path,
                        EventsGridColumnDefinitions.Line,
                        EventsGridColumnDefinitions.Position,
                        EventsGridColumnDefinitions.PrivilegeUserName,
                        EventsGridColumnDefinitions.ProhibitedResource,
                        EventsGridColumnDefinitions.RedirectedResource,
                        EventsGridColumnDefinitions.ServiceName,
                        EventsGridColumnDefinitions.Source,
                        EventsGridColumnDefinitions.TimeoutPeriod
                    },
                    SortOrders = new List<Tuple<String, DevExpress.Data.ColumnSortOrder>>
                    {
                        new Tuple<String,DevExpress.Data.ColumnSortOrder>(
                            EventsGridColumnDefinitions.RaisedOn.FieldName,
                            DevExpress.Data.ColumnSortOrder.Descending)
                    },
                    PrimaryFilterColumn = EventsGridColumnDefinitions.EnvironmentVariablePath
                };
                // Nothing caches the result; the next read constructs another set.
                return allEventTypes;
            }
        }
    }
}
