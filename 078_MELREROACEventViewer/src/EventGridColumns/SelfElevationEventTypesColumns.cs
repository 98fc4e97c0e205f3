/*
 * Builds the grid layout for self-elevation events: 14 primary and 10 optional columns, one
 * descending sort on RaisedOn, and EnvironmentVariablePath as the primary filter column. It is the
 * only set that has AuditOnly, ActionTaken and Information all as primary columns. No other set
 * has Information as a primary column.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    /// <summary>
    /// Holds no state; its single getter does all the work.
    /// </summary>
    internal static class SelfElevationEventTypesColumns 
    {
        /// <summary>
        /// Each read returns a freshly built set, so callers can change its lists without affecting
        /// later reads.
        /// </summary>
        internal static EventsGridColumnDefinitionSet SelfElevationEventTypes
        {
            get
            {
                // The primary list is the privilege management primary list with ActionTaken and
                // Information added after AuditOnly. Because Information is primary here, it is
                // left out of the optional list, which runs from EventId to Path. This keeps each
                // definition in only one list. HasSummary is not assigned and keeps the type's
                // default.
                EventsGridColumnDefinitionSet selfElevationEventTypes = new EventsGridColumnDefinitionSet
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
                        EventsGridColumnDefinitions.AuditOnly,
                        EventsGridColumnDefinitions.ActionTaken,
                        EventsGridColumnDefinitions.Information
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
                // The set is handed to the caller as built; nothing caches it.
                return selfElevationEventTypes;
            }
        }
    }
}
