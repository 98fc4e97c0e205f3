/*
 * Builds the grid layout for privilege discovery events: 11 primary and 10 optional columns, one
 * descending sort on RaisedOn, and EnvironmentVariablePath as the primary filter column. None of
 * RuleName, AuditOnly or ActionTaken appears in it, whereas every other set sorted by RaisedOn has
 * at least one of them.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    /// <summary>
    /// A static class with no fields; the single getter is its only member.
    /// </summary>
    internal static class PrivilegeDiscoveryEventTypesColumns 
    {
        /// <summary>
        /// Each read constructs a new set and new lists, so callers may edit the result freely.
        /// </summary>
        internal static EventsGridColumnDefinitionSet PrivilegeDiscoveryEventTypes 
        {
            get
            {
                // HasSummary is not assigned, so it keeps the type's default. FileOwner stays in
                // the primary list here, as in the allowed and denied sets. The privilege
                // management, self-authorization and self-elevation sets leave FileOwner out
                // entirely. The optional list matches the allowed set's: EventId through Path,
                // without Information.
                EventsGridColumnDefinitionSet privilegeDiscoveryEventTypes = new EventsGridColumnDefinitionSet
                {
                    PrimaryColumns = new List<EventsGridColumnDefinition> 
                    {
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
                        EventsGridColumnDefinitions.WindowsInstallerVendor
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
                // Nothing is cached; the next read produces another set.
                return privilegeDiscoveryEventTypes;
            }
        }
    }
}
