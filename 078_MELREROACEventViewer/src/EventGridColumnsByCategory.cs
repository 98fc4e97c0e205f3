/*
 * Maps an event category to the column definition set used by the events grid. One method reports
 * whether a category's full column set has a summary, and the other returns the set to use for
 * that category. A summary-only variant exists only for denied and allowed executables. An
 * unrecognised category falls back to false or to the all-event-types set.
 */
using MELRERO.Data.Protect.ApplicationControl;
using MELRERO.AC.EventViewer.EventGridColumns;

namespace MELRERO.AC.EventViewer
{
    internal static class EventGridColumnsByCategory
    {
        /// <summary>
        /// Reads HasSummary from the full, non-summary set of each category, so the answer does not
        /// depend on any summary variant.
        /// </summary>
        internal static bool DoesColumnSetHaveSummaryOnly(EventCategoryType category)
        {
            switch(category)
            {
                case EventCategoryType.AllEventTypes:
                    return AllEventTypesColumns.AllEventTypes.HasSummary;

                case EventCategoryType.DeniedExecutables:
                    return DeniedEventTypesColumns.DeniedEventTypes.HasSummary;

                case EventCategoryType.AllowedExecutables:
                    return AllowedEventTypesColumns.AllowedEventTypes.HasSummary;

                case EventCategoryType.SelfAuthorization:
                    return SelfAuthorizationEventTypesColumns.SelfAuthorizationEventTypes.HasSummary;

                case EventCategoryType.PrivilegeManagement:
                    return PrivilegeManagementEventTypesColumns.PrivilegeManagementEventTypes.HasSummary;

                case EventCategoryType.PrivilegeDiscovery:
                    return PrivilegeDiscoveryEventTypesColumns.PrivilegeDiscoveryEventTypes.HasSummary;

                case EventCategoryType.SelfElevation:
                    return SelfElevationEventTypesColumns.SelfElevationEventTypes.HasSummary;

                case EventCategoryType.BrowserControl:
                    return BrowserControlEventTypesColumns.BrowserControlEventTypes.HasSummary;

                // Any category not listed is reported as having no summary.
                default:
                    return false;
            }
        }
        /// <summary>
        /// requestSummaryOnly affects only DeniedExecutables and AllowedExecutables. Every other
        /// category returns its full set whatever the flag says. For example, SelfElevation with
        /// true still gives SelfElevationEventTypes.
        /// </summary>
        internal static EventsGridColumnDefinitionSet GetColumnDefinitionSet(EventCategoryType category, bool requestSummaryOnly)
        {
            switch (category)
            {
                case EventCategoryType.AllEventTypes:
                    return AllEventTypesColumns.AllEventTypes;

                case EventCategoryType.DeniedExecutables:
                     return requestSummaryOnly ? DeniedEventTypesColumns.SummaryDeniedEventTypes : DeniedEventTypesColumns.DeniedEventTypes;

                case EventCategoryType.AllowedExecutables:
                    return requestSummaryOnly ? AllowedEventTypesColumns.SummaryAllowedEventTypes : AllowedEventTypesColumns.AllowedEventTypes;

                case EventCategoryType.SelfAuthorization:
                     return SelfAuthorizationEventTypesColumns.SelfAuthorizationEventTypes;

                case EventCategoryType.PrivilegeManagement:
                     return PrivilegeManagementEventTypesColumns.PrivilegeManagementEventTypes;

                case EventCategoryType.PrivilegeDiscovery:
                     return PrivilegeDiscoveryEventTypesColumns.PrivilegeDiscoveryEventTypes;

                case EventCategoryType.SelfElevation:
                     return SelfElevationEventTypesColumns.SelfElevationEventTypes;

                case EventCategoryType.BrowserControl:
                    return BrowserControlEventTypesColumns.BrowserControlEventTypes;

                // An unrecognised category gets the all-event-types set instead of an exception,
                // matching the false returned for it by DoesColumnSetHaveSummaryOnly.
                default:
                    return AllEventTypesColumns.AllEventTypes;
            }
        }
    }
}
