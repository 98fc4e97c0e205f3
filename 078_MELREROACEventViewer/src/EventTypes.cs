/*
 * Builds a table of known event ids with their localized display names once, from the event
 * definitions. On top of it sit name lookups, comma-list conversions and id lists per category.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Common.Auditing;

using MELRERO.Core;
using MELRERO.Data.Protect.ApplicationControl;

using AppControl.EventDefinitions;

namespace MELRERO.AC.EventViewer
{
    internal static class EventTypes
    {
        internal static string DisplayNameForEventTypeId(int eventTypeId)
        {
            // An id that is not in the table yields an empty string rather than an exception.
            if (!EventTypeDefinitions.TryGetValue(eventTypeId, out var displayName))
            {
                displayName = string.Empty;
            }
            return displayName;
        }

        /// <summary>
        /// Runs at type initialization; the resource key is "Name" plus the id, so id 9007 is
        /// looked up as "Name9007" in the current UI culture. ToDictionary throws if two
        /// definitions share an id.
        /// </summary>
        public static readonly Dictionary<int, string> EventTypeDefinitions = AppControlEventDefinitions.GetEventDefinitions().ToDictionary(x => x.EventID, x => EventTypeNames_g.ResourceManager.GetString(string.Format(CultureInfo.InvariantCulture, "Name{0}", x.EventID), CultureInfo.CurrentUICulture));

        internal static List<int> EventTypeIdListFromDelimitedList(string delimitedList)
        {
            try
            {
                // "3,7" gives [3, 7]; an empty string or "3,x" fails parsing, so the caller gets
                // null instead of a partial list.
                return delimitedList.Split(',').Select(int.Parse).ToList();
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is FormatException || ex is OverflowException || ex is ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        internal static string EventTypeIdListToDelimitedList(IReadOnlyCollection<int> list)
        {
            return string.Join(",", list);
        }

        internal static IReadOnlyList<int> TypeIds(EventCategoryType category)
        {
            var filter = EventIdMappingFactory.GetEventIds(category);
            if (filter != null)
            {
                // The filtered list keeps the dictionary's key order; only the unfiltered list
                // below is sorted.
                return EventTypeDefinitions.Keys.Where(filter).ToList();
            }

            var ids = EventTypeDefinitions.Keys.ToList();
            ids.Sort();

            return ids;
        }
    }
 }
