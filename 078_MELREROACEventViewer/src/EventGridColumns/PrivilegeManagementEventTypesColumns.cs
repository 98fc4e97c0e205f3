/*
 * Builds the grid layout for privilege management events: 12 primary and 11 optional columns, one
 * descending sort on RaisedOn, and EnvironmentVariablePath as the primary filter column. RuleName
 * and AuditOnly are primary columns, FileOwner is absent, and Information is optional.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns
{
    /// <summary>
    /// Stateless static class. Its one getter returns a newly built set.
    /// </summary>
    internal static class PrivilegeManagementEventTypesColumns 
    {
        /// <summary>
        /// Each read builds its own set and lists, so changes a caller makes to one result never
        /// reach another.
        /// </summary>
        internal static EventsGridColumnDefinitionSet PrivilegeManagementEventTypes
        {
            get 
            {
                // The primary list is the privilege discovery list without FileOwner, with
                // RuleName and AuditOnly appended. The optional list places Information just
                // before Path, as the denied set does. HasSummary is not assigned and keeps the
                // type's default. Each definition appears in only one of the two lists.
                EventsGridColumnDefinitionSet privilegeManagementEventTypes = new EventsGridColumnDefinitionSet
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
                        EventsGridColumnDefinitions.AuditOnly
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
                        EventsGridColumnDefinitions.Information,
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
                // The set is returned directly; no copy is kept.
                return privilegeManagementEventTypes;
            }
        }
    }
}
