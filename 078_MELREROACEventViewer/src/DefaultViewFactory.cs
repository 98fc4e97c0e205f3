/*
 * Builds the fixed set of eight built-in event viewer views that Defaults returns. Each private
 * factory method creates an EventViewerView named from a resource string. It sets user and machine
 * name to null and the period to the last month. It also sets a category and an EventTypeIds
 * string computed from that same category's type IDs. The views differ only in name, category and
 * whether SummaryOnly is set.
 */
using MELRERO.Data.Protect.ApplicationControl;

namespace MELRERO.AC.EventViewer
{
    /// <summary>
    /// Creates the standard views.
    /// </summary>
    internal static class DefaultViewFactory
    {
        /// <summary>
        /// Creates the standard views.
        /// </summary>
        /// <returns>The standard views.</returns>
        internal static EventViewerView[] Defaults()
        {
            // Array order follows the call order here, so denied comes first and all event types
            // comes last. Each call builds fresh view objects, so changing a returned view does
            // not affect later calls.
            return new[]
            {
                 DeniedEventTypesView(),
                 AllowedEventTypesView(),
                 PrivilegeManagementEventTypesView(),
                 PrivilegeDiscoveryEventTypesView(),
                 SelfAuthorizationEventTypesView(),
                 SelfElevationEventTypesView(),
                 BrowserControlEventTypesView(),
                 AllEventTypesView(),

            };
        }

        /// <summary>
        /// Covers every category and shows full rows rather than summaries, so it is the widest of
        /// the defaults.
        /// </summary>
        private static EventViewerView AllEventTypesView()
        {
            // EventTypeIds is derived from the same category as Category: TypeIds lists that
            // category's IDs and EventTypeIdListToDelimitedList joins them into one string.
            // Changing one without the other would make the two disagree.
            return new EventViewerView(Properties.Resources.AllEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.AllEventTypes,
                SummaryOnly = false,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.AllEventTypes))
            };
        }

        /// <summary>
        /// One of only two defaults with SummaryOnly set to true; the other is the denied view.
        /// </summary>
        private static EventViewerView AllowedEventTypesView()
        {
            // The name comes from the localized resources, so the display text can change per
            // culture while the other settings stay fixed.
            return new EventViewerView(Properties.Resources.AllowedEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.AllowedExecutables,
                SummaryOnly = true,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.AllowedExecutables))
            };
        }

        /// <summary>
        /// Browser control events, shown in full and limited to the last month like the others.
        /// </summary>
        private static EventViewerView BrowserControlEventTypesView()
        {
            return new EventViewerView(Properties.Resources.BrowserControlEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.BrowserControl,
                SummaryOnly = false,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.BrowserControl))
            };
        }

        /// <summary>
        /// Placed first by Defaults, so any code that treats element zero as the initial view gets
        /// this one.
        /// </summary>
        private static EventViewerView DeniedEventTypesView()
        {
            // SummaryOnly is true here, matching the allowed view.
            return new EventViewerView(Properties.Resources.DeniedEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.DeniedExecutables,
                SummaryOnly = true,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.DeniedExecutables))
            };
        }

        /// <summary>
        /// Privilege discovery view; it sits fourth in the returned array, after privilege
        /// management.
        /// </summary>
        private static EventViewerView PrivilegeDiscoveryEventTypesView()
        {
            return new EventViewerView(Properties.Resources.PrivilegeDiscoveryEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.PrivilegeDiscovery,
                SummaryOnly = false,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.PrivilegeDiscovery))
            };
        }

        /// <summary>
        /// Privilege management view; it sits third in the returned array.
        /// </summary>
        private static EventViewerView PrivilegeManagementEventTypesView()
        {
            return new EventViewerView(Properties.Resources.PrivilegeManagementEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.PrivilegeManagement,
                SummaryOnly = false,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.PrivilegeManagement))
            };
        }

        /// <summary>
        /// Self-authorization view, shown in full.
        /// </summary>
        private static EventViewerView SelfAuthorizationEventTypesView()
        {
            return new EventViewerView(Properties.Resources.SelfAuthorizationEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.SelfAuthorization,
                SummaryOnly = false,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.SelfAuthorization))
            };
        }

        /// <summary>
        /// Self-elevation view, shown in full, placed just before browser control.
        /// </summary>
        private static EventViewerView SelfElevationEventTypesView()
        {
            // A new default view needs a new method like this one and a matching entry in the
            // Defaults array, or it is never returned.
            return new EventViewerView(Properties.Resources.SelfElevationEventTypes)
            {
                UserName = null,
                MachineName = null,
                Category = EventCategoryType.SelfElevation,
                SummaryOnly = false,
                FixedTimePeriod = FixedTimePeriodType.LastMonth,
                EventTypeIds = EventTypes.EventTypeIdListToDelimitedList(
                    EventTypes.TypeIds(EventCategoryType.SelfElevation))
            };
        }
    }
}
