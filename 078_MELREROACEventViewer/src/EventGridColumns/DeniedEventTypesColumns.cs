/*
 * Defines two grid layouts for denied events: a detailed set with one row per event and a summary
 * set. Both are rebuilt on every property read, set HasSummary to true and use
 * EnvironmentVariablePath as the primary filter column. The detailed set sorts descending on
 * RaisedOn. The summary set puts Total and UserCount first and sorts descending on Total, so the
 * row with the largest Total is listed first.
 */
using System;
using System.Collections.Generic;

namespace MELRERO.AC.EventViewer.EventGridColumns 
{
    /// <summary>
    /// Holds no state. The getters share nothing, so they can be read in any order.
    /// </summary>
    internal static class DeniedEventTypesColumns 
    {
        /// <summary>
        /// The detailed layout has 14 primary columns, the same entries in the same order as the
        /// all-events set, including EventId and RuleName. It has 10 optional columns. Unlike the
        /// allowed set, Information is among the optional columns.
        /// </summary>
        internal static EventsGridColumnDefinitionSet DeniedEventTypes 
        {
            get 
            {
                // HasSummary is set to true on this detailed set as well. The trailing comma after
                // AuditOnly adds no entry. Each definition sits in only one of the two lists, and
                // the sort targets the field named by RaisedOn.FieldName.
                EventsGridColumnDefinitionSet deniedEventTypes = new EventsGridColumnDefinitionSet
                {
                    HasSummary = true,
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
                        EventsGridColumnDefinitions.AuditOnly,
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
                // The returned set belongs to the caller; the next read builds another one.
                return deniedEventTypes;
            }
        }

        /// <summary>
        /// The summary layout has 12 primary columns led by Total and UserCount, with FileSize as
        /// its one optional column. Its column lists are identical to those of
        /// SummaryAllowedEventTypes, so changes to one often need the same change in the other.
        /// </summary>
        internal static EventsGridColumnDefinitionSet SummaryDeniedEventTypes
        {
            get 
            {
                // The sort is descending on Total.FieldName. For example, rows whose Totals are 3,
                // 12 and 5 appear in the order 12, 5, 3. EnvironmentVariablePath is the primary
                // filter column here as in the detailed set.
                EventsGridColumnDefinitionSet summaryDeniedEventTypes = new EventsGridColumnDefinitionSet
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
                // A newly constructed set is returned on each read.
                return summaryDeniedEventTypes;
            }
        }
    }
}
