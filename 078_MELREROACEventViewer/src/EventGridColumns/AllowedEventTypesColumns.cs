/*
 * Defines two grid layouts for allowed events: a detailed set with one row per event and a summary
 * set. Both are built fresh on each property read, set HasSummary to true and use
 * EnvironmentVariablePath as the primary filter column. The detailed set sorts descending on
 * RaisedOn. The summary set leads with the Total and UserCount columns and sorts descending on
 * Total.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns 
{
    /// <summary>
    /// Holds no state. Its two getters are independent and can be read in any order.
    /// </summary>
    internal static class AllowedEventTypesColumns 
    {
        /// <summary>
        /// The detailed layout has 12 primary and 10 optional columns. Compared with the all-events
        /// set, EventId moves from primary to optional, RuleName is dropped, and the optional list
        /// ends at Path.
        /// </summary>
        internal static EventsGridColumnDefinitionSet AllowedEventTypes 
        {
            get 
            {
                // HasSummary is true for this detailed set as well as for the summary set below.
                // No definition appears in both the primary and the optional list. The sort is
                // descending on the field named by RaisedOn.FieldName.
                EventsGridColumnDefinitionSet allowedEventTypes = new EventsGridColumnDefinitionSet
                {
                    HasSummary = true,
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
                        EventsGridColumnDefinitions.WindowsInstallerVendor,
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
                // A new set is returned on each read, so a caller may change its lists without
                // affecting any other caller.
                return allowedEventTypes;
            }
        }

        /// <summary>
        /// The summary layout has 12 primary columns. Total and UserCount come first, followed by
        /// file and path details, and FileSize is the one optional column. It has no RaisedOn,
        /// UserName, MachineName or ClientName column.
        /// </summary>
        internal static EventsGridColumnDefinitionSet SummaryAllowedEventTypes 
        {
            get 
            {
                // The sort uses Total.FieldName in descending order. For example, a row whose
                // Total is 40 is placed above a row whose Total is 7. The primary and optional
                // lists here match SummaryDeniedEventTypes entry for entry, so a change to one
                // summary set usually needs the same change in the other.
                EventsGridColumnDefinitionSet summaryAllowedEventTypes = new EventsGridColumnDefinitionSet
                {
                    HasSummary = true,
                    PrimaryColumns = new List<EventsGridColumnDefinition> 
                    {
                        EventsGridColumnDefinitions.Total,
                        EventsGridColumnDefinitions.UserCount,
                        EventsGridColumnDefinitions.EventId,
                        EventsGridColumnDefinitions.FileCompanyName,
                        EventsGridColumnDefinitions.EnvironmentVariablePath,
                        EventsGridColumnDefinitions.FileDescription,
                        EventsGridColumnDefinitions.FileHash,
                        EventsGridColumnDefinitions.FileVersion,
                        EventsGridColumnDefinitions.FileVendor,
                        EventsGridColumnDefinitions.Path,
                        EventsGridColumnDefinitions.FileProductName,
                        EventsGridColumnDefinitions.FileProductVersion
                    },
                    OptionalColumns = new List<EventsGridColumnDefinition> 
                    {
                        EventsGridColumnDefinitions.FileSize
                    },
                    SortOrders = new List<Tuple<String, DevExpress.Data.ColumnSortOrder>> 
                    {
                        new Tuple<String, DevExpress.Data.ColumnSortOrder>
                        (
                            EventsGridColumnDefinitions.Total.FieldName, 
                            DevExpress.Data.ColumnSortOrder.Descending
                        )
                    },
                    PrimaryFilterColumn = EventsGridColumnDefinitions.EnvironmentVariablePath
                };
                // A fresh set is built per read, as in the detailed getter.
                return summaryAllowedEventTypes;
            }
        }
    }
}
