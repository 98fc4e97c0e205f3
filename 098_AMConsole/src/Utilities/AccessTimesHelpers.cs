/*
 * Turns a weekly AccessTimes schedule into a compact text such as "Mon-Fri(08-17) Sat(09-12)". The
 * seven weekdays are wrapped as DayRange entries in Monday-to-Sunday order. Neighbouring entries
 * whose hour lists print the same are then merged until no pair is left. Days with no ranges are
 * dropped only after merging, so empty days can still join into a run before they are removed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AM;

namespace AMConsole.Utilities
{
    internal class AccessTimesHelpers
    {
        /// <summary>
        /// Each kept entry prints as a day or a "first-last" span, followed by its hours in
        /// brackets, with single spaces between entries; a schedule with no ranges on any day
        /// yields an empty string.
        /// </summary>
        public static string ToShortString(AccessTimes a)
        {
            var dayRanges = new List<DayRange>(DayRangesOf(a));

            // Runs before the empty-day filter because merging compares the printed hour strings;
            // two empty days both print as "", so they merge with each other too.
            MergeAllAdjacentDayRangesThatHaveIdenticalTimePeriods(dayRanges);

            var result = string.Empty;
            foreach (var dr in dayRanges.Where(dr => dr.Ranges.Count != 0))
            {
                if (!string.IsNullOrEmpty(result))
                    result += " ";
                // FirstDay and LastDay differ only on an entry that absorbed at least one
                // neighbour.
                if (dr.FirstDay != dr.LastDay)
                    result += dr.FirstDayAsString + "-" + dr.LastDayAsString;
                else
                    result += dr.FirstDayAsString;
                result += "(" + dr.RangesAsString + ")";
            }

            return result;
        }

        private static IEnumerable<DayRange> DayRangesOf(AccessTimes a)
        {
            // Order matters: merging only joins list neighbours, so Sunday is last and never joins
            // Monday across the week boundary.
            yield return new DayRange(a.MondayTimeRangeCollection, DayOfWeek.Monday);
            yield return new DayRange(a.TuesdayTimeRangeCollection, DayOfWeek.Tuesday);
            yield return new DayRange(a.WednesdayTimeRangeCollection, DayOfWeek.Wednesday);
            yield return new DayRange(a.ThursdayTimeRangeCollection, DayOfWeek.Thursday);
            yield return new DayRange(a.FridayTimeRangeCollection, DayOfWeek.Friday);
            yield return new DayRange(a.SaturdayTimeRangeCollection, DayOfWeek.Saturday);
            yield return new DayRange(a.SundayTimeRangeCollection, DayOfWeek.Sunday);
        }

        private static void MergeAllAdjacentDayRangesThatHaveIdenticalTimePeriods(List<DayRange> dayRanges)
        {
            bool didAMerge;
            // Each successful pass removes one entry, so seven days need at most six merges plus
            // one last pass that finds nothing.
            do
            {
                didAMerge = MergeFirstTwoAdjacentDayRangesThatHaveIdenticalTimePeriods(dayRanges);
            } while (didAMerge);
        }

        private static bool MergeFirstTwoAdjacentDayRangesThatHaveIdenticalTimePeriods(List<DayRange> dayRanges)
        {
            DayRange prevDayRange = null;
            foreach (var dr in dayRanges)
            {
                // Equal hour strings, not equal collections, decide a merge; Mon 08-17 and Tue
                // 08-17 become one Mon-Tue entry.
                if (prevDayRange != null && dr.RangesAsString == prevDayRange.RangesAsString)
                {
                    prevDayRange.LastDay = dr.FirstDay;
                    // Returning straight after Remove is required, because continuing the foreach
                    // over a modified List would throw.
                    dayRanges.Remove(dr);
                    return true;
                }
                prevDayRange = dr;
            }
            return false;
        }

        private sealed class DayRange
        {
            public DayRange(TimeRangeCollection ranges, DayOfWeek day)
            {
                FirstDay = day;
                LastDay = day;
                Ranges = ranges;
            }

            internal DayOfWeek FirstDay { get; private set; }
            internal string FirstDayAsString => DayOfWeekToString(FirstDay);
            internal DayOfWeek LastDay { get; set; }
            internal string LastDayAsString => DayOfWeekToString(LastDay);
            internal TimeRangeCollection Ranges { get; private set; }

            internal string RangesAsString
            {
                get
                {
                    // Only StartHour and EndHour are printed, as two invariant digits each, for
                    // example "08-12,13-17"; a day with no ranges gives "".
                    var result = string.Empty;
                    foreach (var r in Ranges)
                    {
                        if (!string.IsNullOrEmpty(result))
                            result += ",";
                        result += r.StartHour.ToString("00", CultureInfo.InvariantCulture)
                                  + "-"
                                  + r.EndHour.ToString("00", CultureInfo.InvariantCulture);
                    }
                    return result;
                }
            }

            private static string DayOfWeekToString(DayOfWeek dow)
            {
                // DayOfWeek.Sunday is 0, so the enum value is added as a day count to a fixed base
                // date, and only the abbreviated weekday name in the current culture is kept.
                var d = new DateTime(2012, 9, 23);
                d += new TimeSpan((int)dow, 0, 0, 0);
                return d.ToString("ddd", CultureInfo.CurrentCulture);
            }
        }
    }

}
