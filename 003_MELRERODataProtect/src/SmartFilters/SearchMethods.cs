/*
 * Evaluates a single filter operator (Contains, DoesNotContain, StartsWith, EndsWith, GreaterThan,
 * LessThan, Is, IsNot, WithinThePastDays) for one value against a user-typed search string, with
 * an overload per operator and value type. Most typed overloads take one of two routes: they parse
 * the search into the value's own type and compare, or they format the value as text and hand off
 * to the string overloads, which do case-insensitive ordinal matching. Nullable and reference
 * overloads decide the null case themselves before delegating. DateTime values first pass through
 * ConvertToLocalIfNecessary and one of the format selectors. The methods are static and hold no
 * state, but results depend on the current culture and, for dates, on the machine's time zone and
 * clock.
 */
using System;
using System.Globalization;
using MELRERO.Core.Net;

namespace MELRERO.Data.Protect.SmartFilters
{
	using System.Net;

	/// <summary>
    /// Used to process the filter list in the Where and Filter methods when querying a ProtectedEntity.
    /// </summary>
    public static class SearchMethods
    {
        #region int

        /// <summary>
        /// An empty search returns false here, although the string overload it delegates to would
        /// return true, because IndexOf of an empty string is 0. Otherwise the number is formatted
        /// with the current culture and searched case-insensitively. For example, 1234 becomes
        /// "1234", which contains "23".
        /// </summary>
        public static bool Contains(int instance, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return false;
            }
            else
            {
                return Contains(instance.ToString(CultureInfo.CurrentCulture), search);
            }
        }

        /// <summary>
        /// A null value matches only an empty search. That is the reverse of the non-null case,
        /// where an empty search never matches, so a filter with an empty search keeps exactly the
        /// null rows.
        /// </summary>
        public static bool Contains(int? instance, string search)
        {
            if (instance == null)
            {
                return string.IsNullOrEmpty(search);
            }
            else
            {
                return Contains(instance.Value, search);
            }
        }

        #endregion

        #region decimal

        /// <summary>
        /// The "N" format adds group separators and the culture's fixed count of decimal digits. In
        /// a culture with comma grouping and two decimals, 1234.5m becomes "1,234.50", so "1,234"
        /// matches and "1234" does not.
        /// </summary>
        public static bool Contains(decimal instance, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return false;
            }
            else
            {
                return Contains(instance.ToString("N", NumberFormatInfo.CurrentInfo), search);
            }
        }

        public static bool Contains(decimal? instance, string search)
        {
            if (instance == null)
            {
                return string.IsNullOrEmpty(search);
            }
            else
            {
                return Contains(instance.Value, search);
            }
        }

        #endregion

        #region long

        /// <summary>
        /// Same as the int overload: an empty search is false, otherwise the current-culture text
        /// is searched.
        /// </summary>
        public static bool Contains(long instance, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return false;
            }
            else
            {
                return Contains(instance.ToString(CultureInfo.CurrentCulture), search);
            }
        }

        public static bool Contains(long? instance, string search)
        {
            if (instance == null)
            {
                return string.IsNullOrEmpty(search);
            }
            else
            {
                return Contains(instance.Value, search);
            }
        }
        #endregion

        #region int

        /// <summary>
        /// Mirror of Contains(int): an empty search is true, otherwise the formatted text goes to
        /// the string DoesNotContain, which negates the string Contains.
        /// </summary>
        public static bool DoesNotContain(int instance, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return true;
            }
            else
            {
                return DoesNotContain(instance.ToString(CultureInfo.CurrentCulture), search);
            }
        }

        /// <summary>
        /// A null value passes only when the search is non-empty, which is the complement of
        /// Contains(int?).
        /// </summary>
        public static bool DoesNotContain(int? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return DoesNotContain(instance.Value, search);
            }
        }

        #endregion

        #region decimal

        /// <summary>
        /// Uses the same "N" text as Contains(decimal), so both overloads agree on which fragments
        /// are present.
        /// </summary>
        public static bool DoesNotContain(decimal instance, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return true;
            }
            else
            {
                return DoesNotContain(instance.ToString("N", NumberFormatInfo.CurrentInfo), search);
            }
        }

        public static bool DoesNotContain(decimal? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return DoesNotContain(instance.Value, search);
            }
        }

        #endregion

        #region long

        public static bool DoesNotContain(long instance, string search)
        {
            if (string.IsNullOrEmpty(search))
            {
                return true;
            }
            else
            {
                return DoesNotContain(instance.ToString(CultureInfo.CurrentCulture), search);
            }
        }

        public static bool DoesNotContain(long? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return DoesNotContain(instance.Value, search);
            }
        }

        #endregion

        #region int

        /// <summary>
        /// There is no empty-search guard here. The string EndsWith returns false for a non-empty
        /// text and an empty search, and a formatted int is never empty, so an empty search never
        /// matches. For example, 120 ends with "20".
        /// </summary>
        public static bool EndsWith(int instance, string search)
        {
            return EndsWith(instance.ToString(CultureInfo.CurrentCulture), search);
        }

        /// <summary>
        /// A null value is compared as an empty string, so it matches only an empty search.
        /// </summary>
        public static bool EndsWith(int? instance, string search)
        {
            if (instance != null)
            {
                return EndsWith(instance.Value, search);
            }
            else
            {
                return EndsWith(string.Empty, search);
            }
        }
        #endregion

        #region decimal

        /// <summary>
        /// The "N" text ends in decimal digits, so 1234m ("1,234.00" with two decimals) ends with
        /// "00" but not with "4".
        /// </summary>
        public static bool EndsWith(decimal instance, string search)
        {
            return EndsWith(instance.ToString("N", NumberFormatInfo.CurrentInfo), search);
        }

        public static bool EndsWith(decimal? instance, string search)
        {
            if (instance != null)
            {
                return EndsWith(instance.Value, search);
            }
            else
            {
                return EndsWith(string.Empty, search);
            }
        }

        #endregion

        #region long

        public static bool EndsWith(long instance, string search)
        {
            return EndsWith(instance.ToString(CultureInfo.CurrentCulture), search);
        }

        public static bool EndsWith(long? instance, string search)
        {
            if (instance != null)
            {
                return EndsWith(instance.Value, search);
            }
            else
            {
                return EndsWith(string.Empty, search);
            }
        }
        #endregion

        #region int

        /// <summary>
        /// A search that is empty, non-numeric or out of int range counts as 0. So "abc" acts like
        /// "0": 5 gives true and -3 gives false.
        /// </summary>
        public static bool GreaterThan(int instance, string search)
        {
            int parsed;
            if (!int.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance > parsed;
        }

        /// <summary>
        /// A null value passes for any non-empty search, even one that does not parse, and fails
        /// for an empty one.
        /// </summary>
        public static bool GreaterThan(int? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return GreaterThan(instance.Value, search);
            }
        }

        #endregion

        #region decimal

        /// <summary>
        /// decimal.TryParse reads separators from the current culture, so the same search text can
        /// yield different numbers on differently configured machines. A failed parse compares
        /// against zero.
        /// </summary>
        public static bool GreaterThan(decimal instance, string search)
        {
            decimal parsed;
            if (!decimal.TryParse(search, out parsed))
            {
                parsed = decimal.Zero;
            }

            return instance > parsed;
        }

        /// <summary>
        /// Null handling matches the int? overload: true for any non-empty search.
        /// </summary>
        public static bool GreaterThan(decimal? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return GreaterThan(instance.Value, search);
            }
        }
        #endregion

        #region long

        /// <summary>
        /// Same zero fallback as the int overload, with long range.
        /// </summary>
        public static bool GreaterThan(long instance, string search)
        {
            long parsed;
            if (!long.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance > parsed;
        }

        public static bool GreaterThan(long? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return GreaterThan(instance.Value, search);
            }
        }
        #endregion

        #region int

        /// <summary>
        /// A search that does not parse counts as 0, so Is(0, "abc") and Is(0, "") are both true.
        /// </summary>
        public static bool Is(int instance, string search)
        {
            int parsed;
            if (!int.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance == parsed;
        }

        /// <summary>
        /// A null value equals only an empty search.
        /// </summary>
        public static bool Is(int? instance, string search)
        {
            if (instance == null)
            {
                return string.IsNullOrEmpty(search);
            }
            else
            {
                return Is(instance.Value, search);
            }
        }

        #endregion

        #region decimal

        /// <summary>
        /// decimal.Equals compares numeric value and ignores scale, so 1.0m is equal to a parsed
        /// "1.00".
        /// </summary>
        public static bool Is(decimal instance, string search)
        {
            decimal parsed;
            if (!decimal.TryParse(search, out parsed))
            {
                parsed = decimal.Zero;
            }

            return instance.Equals(parsed);
        }

        public static bool Is(decimal? instance, string search)
        {
            if (instance == null)
            {
                return string.IsNullOrEmpty(search);
            }
            else
            {
                return Is(instance.Value, search);
            }
        }
        #endregion

        #region long

        public static bool Is(long instance, string search)
        {
            long parsed;
            if (!long.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance == parsed;
        }

        public static bool Is(long? instance, string search)
        {
            if (instance == null)
            {
                return string.IsNullOrEmpty(search);
            }
            else
            {
                return Is(instance.Value, search);
            }
        }
        #endregion

        #region int

        /// <summary>
        /// Complement of Is(int) with the same zero fallback, so IsNot(0, "abc") is false.
        /// </summary>
        public static bool IsNot(int instance, string search)
        {
            int parsed;
            if (!int.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance != parsed;
        }

        /// <summary>
        /// A null value is "not" any non-empty search and is equal to an empty one.
        /// </summary>
        public static bool IsNot(int? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return IsNot(instance.Value, search);
            }
        }

        #endregion

        #region decimal

        /// <summary>
        /// Negates the value-based decimal equality, so differences in trailing zeros never count
        /// as different.
        /// </summary>
        public static bool IsNot(decimal instance, string search)
        {
            decimal parsed;
            if (!decimal.TryParse(search, out parsed))
            {
                parsed = decimal.Zero;
            }

            return !instance.Equals(parsed);
        }

        public static bool IsNot(decimal? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return IsNot(instance.Value, search);
            }
        }
        #endregion

        #region long

        /// <summary>
        /// Same zero fallback as the int overload.
        /// </summary>
        public static bool IsNot(long instance, string search)
        {
            long parsed;
            if (!long.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance != parsed;
        }

        public static bool IsNot(long? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return IsNot(instance.Value, search);
            }
        }
        #endregion

        #region int

        /// <summary>
        /// An unparsable search counts as 0, so LessThan(-2, "x") is true.
        /// </summary>
        public static bool LessThan(int instance, string search)
        {
            int parsed;
            if (!int.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance < parsed;
        }

        /// <summary>
        /// As with GreaterThan, a null value passes for any non-empty search.
        /// </summary>
        public static bool LessThan(int? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return LessThan(instance.Value, search);
            }
        }

        #endregion

        #region decimal

        /// <summary>
        /// Culture-dependent parsing with a zero fallback, as in GreaterThan(decimal).
        /// </summary>
        public static bool LessThan(decimal instance, string search)
        {
            decimal parsed;
            if (!decimal.TryParse(search, out parsed))
            {
                parsed = decimal.Zero;
            }

            return instance < parsed;
        }

        public static bool LessThan(decimal? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return LessThan(instance.Value, search);
            }
        }
        #endregion

        #region long

        public static bool LessThan(long instance, string search)
        {
            long parsed;
            if (!long.TryParse(search, out parsed))
            {
                parsed = 0;
            }

            return instance < parsed;
        }

        public static bool LessThan(long? instance, string search)
        {
            if (instance == null)
            {
                return !string.IsNullOrEmpty(search);
            }
            else
            {
                return LessThan(instance.Value, search);
            }
        }
        #endregion

        #region int

        /// <summary>
        /// Matches on the current-culture text, so -15 becomes "-15" and starts with "-1".
        /// </summary>
        public static bool StartsWith(int instance, string search)
        {
            return StartsWith(instance.ToString(CultureInfo.CurrentCulture), search);
        }

        /// <summary>
        /// A null value is compared as an empty string and matches only an empty search.
        /// </summary>
        public static bool StartsWith(int? instance, string search)
        {
            if (instance != null)
            {
                return StartsWith(instance.Value, search);
            }
            else
            {
                return StartsWith(string.Empty, search);
            }
        }
        #endregion

        #region decimal

        /// <summary>
        /// With comma grouping and two decimals, 1234m becomes "1,234.00", which starts with "1,"
        /// but not with "12".
        /// </summary>
        public static bool StartsWith(decimal instance, string search)
        {
            return StartsWith(instance.ToString("N", NumberFormatInfo.CurrentInfo), search);
        }

        public static bool StartsWith(decimal? instance, string search)
        {
            if (instance != null)
            {
                return StartsWith(instance.Value, search);
            }
            else
            {
                return StartsWith(string.Empty, search);
            }
        }

        #endregion

        #region long

        public static bool StartsWith(long instance, string search)
        {
            return StartsWith(instance.ToString(CultureInfo.CurrentCulture), search);
        }

        public static bool StartsWith(long? instance, string search)
        {
            if (instance != null)
            {
                return StartsWith(instance.Value, search);
            }
            else
            {
                return StartsWith(string.Empty, search);
            }
        }
        #endregion

        #region DateTime/collection outputs

        /// <summary>
        /// The format is chosen from the original value, not from the converted one. A value of
        /// Local kind or at midnight prints as short date only ("d"), even when a Local value has a
        /// time of day. Anything else gets a null format, which DateTime treats as the general
        /// date-and-time pattern.
        /// </summary>
        public static string ToLocalFormatted(this DateTime instance)
        {
            DateTime local = ConvertToLocalIfNecessary(instance);
            return local.ToString(SelectFormat(instance), DateTimeFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// The format is chosen from the converted value. ConvertToLocalIfNecessary always returns
        /// a value of Local kind, so SelectFormatVerbose yields "G" here and the text always
        /// includes the time, including midnight.
        /// </summary>
        public static string ToLocalFormattedVerbose(this DateTime instance)
        {
            DateTime local = ConvertToLocalIfNecessary(instance);
            return local.ToString(SelectFormatVerbose(local), DateTimeFormatInfo.CurrentInfo);
        }
        #endregion

        #region int

        /// <summary>
        /// Numbers cannot be matched by a day window: this and the other numeric WithinThePastDays
        /// overloads return false for any input, null or not.
        /// </summary>
        public static bool WithinThePastDays(int instance, string search)
        {
            return false;
        }

        public static bool WithinThePastDays(Nullable<int> instance, string search)
        {
            return false;
        }

        #endregion

        #region decimal

        public static bool WithinThePastDays(decimal instance, string search)
        {
            return false;
        }

        public static bool WithinThePastDays(decimal? instance, string search)
        {
            return false;
        }

        #endregion

        #region long

        public static bool WithinThePastDays(long instance, string search)
        {
            return false;
        }

        public static bool WithinThePastDays(long? instance, string search)
        {
            return false;
        }
        #endregion

        #region DateTime helpers

        /// <summary>
        /// Backend stores all dates as UTC. Will convert to local time UNLESS the date represents a day, in which case we only want the 
        /// day (the time should be 0 anyway).
        /// </summary>
        private static DateTime ConvertToLocalIfNecessary(DateTime instance)
        {
            // Values that are already Local are returned unchanged.
            if (instance.Kind == DateTimeKind.Local)
            {
                return instance;
            }

            // A midnight value of Utc or Unspecified kind keeps its calendar day and is relabelled
            // Local without shifting hours. Any other value goes through ToLocalTime, which treats
            // Unspecified as UTC. So a UTC 00:00 stays on its day, while a UTC 23:30 may move to
            // the next day on a machine east of UTC.
            return instance.TimeOfDay == TimeSpan.Zero
                ? new DateTime(instance.Year, instance.Month, instance.Day, 0, 0, 0, DateTimeKind.Local)
                : instance.ToLocalTime();
        }

        /// <summary>
        /// True for Local kind, or for any other kind when the time of day is exactly zero.
        /// </summary>
        private static bool IsDateTimeEffectivelyLocal(DateTime instance)
        {
            return instance.Kind == DateTimeKind.Local ? true : instance.TimeOfDay == TimeSpan.Zero;
        }

        private static string SelectFormat(DateTime instance)
        {
            // A null format makes DateTime.ToString use its default general pattern, date plus
            // time.
            return IsDateTimeEffectivelyLocal(instance) ? "d" : null;
        }

        private static string SelectFormatVerbose(DateTime instance)
        {
            if (instance.Kind == DateTimeKind.Local)
            {
                return "G";
            }

            // Non-local values show the date only at midnight and the date plus time otherwise.
            return instance.TimeOfDay == TimeSpan.Zero ? "d" : "G";
        }

        /// <summary>
        /// Wraps IPAddress.TryParse so that any ArgumentException becomes a plain false with a null
        /// address. The IPAddress overloads then fall back to text comparison.
        /// </summary>
        private static bool TryParseAndEat(string rawVersion, out IPAddress address)
        {
            try
            {
                return IPAddress.TryParse(rawVersion, out address);
            }
            catch (ArgumentException)
            {
                address = null;
                return false;
            }
        }

        private static bool TryParseAndEat(string rawVersion, out Version version)
        {
            // A null or empty search is rejected before construction.
            if (string.IsNullOrEmpty(rawVersion))
            {
                version = null;
                return false;
            }

            bool retval;
            try
            {
                version = new Version(rawVersion);
                retval = true;
            }
            catch (ArgumentException)
            {
                retval = false;
                version = null;
            }
            catch (FormatException)
            {
                retval = false;
                version = null;
            }
            catch (OverflowException)
            {
                retval = false;
                version = null;
            }

            return retval;
        }
        #endregion

        #region string

        public static bool GreaterThan(string instance, string search)
        {
            // The arguments are reversed: this is true when the instance sorts after the search,
            // ordinally and ignoring case. "beta" is greater than "Alpha". string.Compare ranks
            // null below every string, so a null instance is never greater, and a null search
            // makes any non-null instance greater.
            return string.Compare(search, instance, StringComparison.OrdinalIgnoreCase) < 0;
        }

        public static bool LessThan(string instance, string search)
        {
            // True when the instance sorts before the search. Comparison is by character, so "10"
            // is less than "9" because '1' precedes '9'.
            return string.Compare(search, instance, StringComparison.OrdinalIgnoreCase) > 0;
        }

        public static bool Is(string instance, string search)
        {
            // Null and empty are treated as the same value, so Is(null, "") is true.
            return string.Equals(instance ?? string.Empty, search ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsNot(string instance, string search)
        {
            instance = instance ?? string.Empty;
            // Complement of Is, so null against "" is not a mismatch.
            return !Is(instance, search);
        }

        public static bool Contains(string instance, string search)
        {
            instance = instance ?? string.Empty;
            search = search ?? string.Empty;
            // An empty or null search matches every instance, including null, because IndexOf of
            // an empty string returns 0. The typed overloads add their own empty-search guards
            // before reaching this.
            return instance.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static bool DoesNotContain(string instance, string search)
        {
            // Consequently an empty search always gives false here.
            return !Contains(instance, search);
        }

        public static bool StartsWith(string instance, string search)
        {
            // An empty or null instance matches only an empty search.
            if (string.IsNullOrEmpty(instance))
            {
                return string.IsNullOrEmpty(search);
            }

            // A non-empty instance never matches an empty search, unlike string.StartsWith, which
            // would return true.
            if (string.IsNullOrEmpty(search))
            {
                return false;
            }

            return instance.StartsWith(search, StringComparison.OrdinalIgnoreCase);
        }

        public static bool EndsWith(string instance, string search)
        {
            // Same empty-value rules as StartsWith: empty matches only empty, and a non-empty
            // value never ends with an empty search.
            if (string.IsNullOrEmpty(instance))
            {
                return string.IsNullOrEmpty(search);
            }

            if (string.IsNullOrEmpty(search))
            {
                return false;
            }

            return instance.EndsWith(search, StringComparison.OrdinalIgnoreCase);
        }

        public static bool WithinThePastDays(string instance, string search)
        {
            // Text values are never inside a day window.
            return false;
        }
        #endregion

        #region DateTime

        public static bool GreaterThan(DateTime instance, string search)
        {
            // A search without a time zone is read as local time. For Utc or Unspecified
            // instances, AdjustToUniversal converts the parsed value to UTC, because DateTime
            // comparison uses ticks only and ignores Kind. On a UTC+2 machine, a search time of
            // 14:00 becomes 12:00 UTC, so a UTC instance at 12:30 on that day counts as greater.
            DateTimeStyles style = DateTimeStyles.AssumeLocal;
            if (instance.Kind == DateTimeKind.Unspecified || instance.Kind == DateTimeKind.Utc)
            {
                style |= DateTimeStyles.AdjustToUniversal;
            }

            DateTime parsed;
            if (DateTime.TryParse(search, DateTimeFormatInfo.CurrentInfo, style, out parsed))
            {
                return instance > parsed;
            }

            // When the search is not a recognised date but is four digits, it is read as a year
            // and compared with midnight on that year's first day. The comparison is strict, so a
            // value exactly at that midnight is not greater.
            search = search ?? string.Empty;
            int filterYear;
            if (search.Length == 4 && int.TryParse(search, out filterYear))

            {
                parsed = new DateTime(filterYear, 1, 1);
                return instance > parsed;
            }

            // Otherwise the comparison falls back to ordinal text comparison of the short
            // formatted value against the search.
            return GreaterThan(instance.ToLocalFormatted(), search);
        }

        public static bool GreaterThan(DateTime? instance, string search)
        {
            // A null date never passes, unlike the int? overload, where null passes any non-empty
            // search.
            return instance != null && GreaterThan(instance.Value, search);
        }

        public static bool LessThan(DateTime instance, string search)
        {
            DateTime parsed;
            // DateTimeStyles.None leaves the parsed value as Unspecified with no UTC adjustment,
            // so a UTC instance is compared tick-for-tick against a search read in local time.
            if (DateTime.TryParse(search, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out parsed))
            {
                return instance < parsed;
            }

            search = search ?? string.Empty;
            int filterYear;
            // Same four-digit year fallback as GreaterThan, with a strict less-than.
            if (search.Length == 4 && int.TryParse(search, out filterYear))
            {
                parsed = new DateTime(filterYear, 1, 1);
                return instance < parsed;
            }

            return LessThan(instance.ToLocalFormatted(), search);
        }

        public static bool LessThan(DateTime? instance, string search)
        {
            // A null date is never less than anything.
            return instance != null && LessThan(instance.Value, search);
        }

        public static bool Is(DateTime instance, string search)
        {
            // The conversion gives the same local view that the formatted text shows, so date
            // matching agrees with what a user sees.
            DateTime instanceLocal = ConvertToLocalIfNecessary(instance);
            if (string.IsNullOrEmpty(search))
            {
                // An empty search matches only values whose local date is DateTime.MinValue's,
                // i.e. default dates.
                return instanceLocal.Date == DateTime.MinValue;
            }

            DateTime parsedDateTime;
            // An unparsable search is simply false here; there is no text fallback as in
            // GreaterThan.
            if (!DateTime.TryParse(search, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.AssumeLocal, out parsedDateTime))
            {
                return false;
            }

            // A date-only search matches any time on that local calendar day.
            if (parsedDateTime.TimeOfDay == TimeSpan.Zero)
            {
                return instanceLocal.Date == parsedDateTime.Date;
            }

            TimeSpan parsedTime;
            // A search that is also a valid TimeSpan of at most one day, such as "14:30", is
            // treated as a time of day. It then matches that time on any date. A full
            // date-and-time search fails this parse and falls through.
            if (TimeSpan.TryParse(search, out parsedTime) && parsedTime.TotalDays <= 1d)
            {
                return HoursMinutesAndSecondsEqual(instanceLocal, parsedTime);
            }

            // A full date and time must match the local date and the hour, minute and second;
            // fractions of a second are ignored.
            return instanceLocal.Date == parsedDateTime.Date && HoursMinutesAndSecondsEqual(
                instanceLocal, parsedDateTime);
        }

        private static bool HoursMinutesAndSecondsEqual(DateTime localInstance, TimeSpan timeOnly)
        {
            // Milliseconds and ticks beyond whole seconds are not compared.
            return localInstance.Hour == timeOnly.Hours
                && localInstance.Minute == timeOnly.Minutes
                && localInstance.Second == timeOnly.Seconds;
        }

        private static bool HoursMinutesAndSecondsEqual(DateTime instance, DateTime searchDate)
        {
            // As above, only whole seconds take part in the comparison.
            return instance.Hour == searchDate.Hour
                && instance.Minute == searchDate.Minute
                && instance.Second == searchDate.Second;
        }

        public static bool Is(DateTime? instance, string search)
        {
            // A null date equals only an empty search.
            if (instance == null)
            {
                return string.IsNullOrEmpty(search);
            }

            return Is(instance.Value, search);
        }

        public static bool IsNot(DateTime instance, string search)
        {
            // Complement of Is, so any unparsable search yields true.
            return !Is(instance, search);
        }

        public static bool IsNot(DateTime? instance, string search)
        {
            // A null date is "not" any non-empty search.
            return instance == null ? !string.IsNullOrEmpty(search) : IsNot(instance.Value, search);
        }

        public static bool Contains(DateTime instance, string search)
        {
            // An empty search is false. The verbose text always includes the time, so a fragment
            // such as ":30" can match.
            return !string.IsNullOrEmpty(search) && Contains(instance.ToLocalFormattedVerbose(), search);
        }

        public static bool Contains(DateTime? instance, string search)
        {
            return instance == null ? string.IsNullOrEmpty(search) : Contains(instance.Value, search);
        }

        public static bool DoesNotContain(DateTime instance, string search)
        {
            // There is no empty guard here: an empty search reaches the string Contains, which
            // returns true, so the result is false.
            return DoesNotContain(instance.ToLocalFormattedVerbose(), search);
        }

        public static bool DoesNotContain(DateTime? instance, string search)
        {
            // A null date passes only for a non-empty search.
            return instance == null ? !string.IsNullOrEmpty(search) : DoesNotContain(instance.Value, search);
        }

        public static bool StartsWith(DateTime instance, string search)
        {
            // Uses the short formatted text, not the verbose one, so at midnight only the date
            // part is available to match.
            return StartsWith(instance.ToLocalFormatted(), search);
        }

        public static bool StartsWith(DateTime? instance, string search)
        {
            // A null date is treated as an empty string and matches only an empty search.
            return instance == null ? StartsWith(string.Empty, search) : StartsWith(instance.Value, search);
        }

        public static bool EndsWith(DateTime instance, string search)
        {
            // Same text as StartsWith, so the ending is the date for midnight values and the time
            // for others.
            return EndsWith(instance.ToLocalFormatted(), search);
        }

        public static bool EndsWith(DateTime? instance, string search)
        {
            return instance == null ? EndsWith(string.Empty, search) : EndsWith(instance.Value, search);
        }

        public static bool WithinThePastDays(DateTime instance, string search)
        {
            int numberOfDays;
            // A non-numeric search returns false.
            if (int.TryParse(search, out numberOfDays))
            {
                var instanceLocal = ConvertToLocalIfNecessary(instance);
                // A count of 1 or less, including 0 and negatives, means "today since local
                // midnight". For a count N above 1, the window starts at midnight N days ago; for
                // example, "7" covers the seven previous days plus today. There is no upper bound,
                // so future dates also pass.
                var endDate = numberOfDays <= 1
                    ? DateTime.Today
                    : DateTime.Today.AddDays(-1 * numberOfDays);
                return instanceLocal >= endDate;
            }

            return false;
        }

        public static bool WithinThePastDays(DateTime? instance, string search)
        {
            // A null date is never within a window.
            return instance != null ? WithinThePastDays(instance.Value, search) : false;
        }
        #endregion

        #region IPAddress

        public static bool GreaterThan(IPAddress instance, string search)
        {
            // A null address with an empty search is never greater.
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            IPAddress parsed;
            if (TryParseAndEat(search, out parsed))
            {
                // This CompareTo on IPAddress is not a framework member of IPAddress. It comes
                // from an extension in MELRERO.Core.Net, so the ordering is defined there.
                return instance == null ? false : instance.CompareTo(parsed) > 0;
            }

            return GreaterThan(instance == null ? string.Empty : instance.ToString(), search);
        }

        public static bool LessThan(IPAddress instance, string search)
        {
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            IPAddress parsed;
            if (TryParseAndEat(search, out parsed))
            {
                // With a parsed search, a null address counts as lower than any address.
                return instance == null ? true : instance.CompareTo(parsed) < 0;
            }

            // The text fallback treats a null address as an empty string.
            return LessThan(instance == null ? string.Empty : instance.ToString(), search);
        }

        public static bool Is(IPAddress instance, string search)
        {
            // A null address equals an empty search.
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return true;
            }

            IPAddress parsed;
            if (TryParseAndEat(search, out parsed))
            {
                // The parsed search is the receiver, so the comparison is made from its side with
                // the instance as the argument.
                return parsed.CompareTo(instance) == 0;
            }

            // Convert.ToString turns a null address into an empty string, so the string Is then
            // matches it only against an empty search.
            return Is(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool IsNot(IPAddress instance, string search)
        {
            // A null address with an empty search is not a mismatch, which keeps IsNot the
            // complement of Is for that case.
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            IPAddress parsed;
            if (TryParseAndEat(search, out parsed))
            {
                return parsed.CompareTo(instance) != 0;
            }

            return IsNot(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool Contains(IPAddress instance, string search)
        {
            // An empty search is false; a null address becomes an empty string and contains no
            // non-empty search.
            return !string.IsNullOrEmpty(search) && Contains(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool DoesNotContain(IPAddress instance, string search)
        {
            // When both are empty this returns false; when only the search is empty, a present
            // address passes.
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            return string.IsNullOrEmpty(search) || DoesNotContain(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool StartsWith(IPAddress instance, string search)
        {
            // A null address becomes an empty string and starts only with an empty search.
            return StartsWith(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool EndsWith(IPAddress instance, string search)
        {
            // Same null rule as StartsWith.
            return EndsWith(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool WithinThePastDays(IPAddress instance, string search)
        {
            // Addresses are never matched by a day window.
            return false;
        }

        #endregion

        #region CultureInfo

        public static bool GreaterThan(CultureInfo instance, string search)
        {
            // A null culture is compared as an empty string.
            if (instance == null)
            {
                return GreaterThan(string.Empty, search);
            }

            // CultureInfo.ToString returns the culture name, so comparisons run on names such as
            // "en-US". The invariant culture's name is empty, so it compares like null.
            return GreaterThan(instance.ToString(), search);
        }

        public static bool LessThan(CultureInfo instance, string search)
        {
            if (instance == null)
            {
                return LessThan(string.Empty, search);
            }

            return LessThan(instance.ToString(), search);
        }

        public static bool Is(CultureInfo instance, string search)
        {
            // Case is ignored, so "EN-us" matches en-US.
            return Is(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool IsNot(CultureInfo instance, string search)
        {
            return IsNot(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool Contains(CultureInfo instance, string search)
        {
            // An empty search is false, as in the other reference-type Contains overloads.
            return !string.IsNullOrEmpty(search) && Contains(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool DoesNotContain(CultureInfo instance, string search)
        {
            // An empty search is true even for a null culture, unlike the IPAddress and Version
            // overloads, which return false when both are empty.
            return string.IsNullOrEmpty(search) || DoesNotContain(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool StartsWith(CultureInfo instance, string search)
        {
            // Matches on the culture name, so "en" matches both en-US and en-GB.
            return StartsWith(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool EndsWith(CultureInfo instance, string search)
        {
            return EndsWith(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool WithinThePastDays(CultureInfo instance, string search)
        {
            // Cultures are never matched by a day window.
            return false;
        }

        #endregion

        #region Version

        public static bool GreaterThan(Version instance, string search)
        {
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            Version version;
            if (TryParseAndEat(search, out version))
            {
                // Version comparison goes component by component, so "1.10" is greater than "1.9".
                // The text fallback would give the opposite. A null instance is never greater.
                return instance == null ? false : instance > version;
            }

            return GreaterThan(instance == null ? string.Empty : instance.ToString(), search);
        }

        public static bool LessThan(Version instance, string search)
        {
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            Version version;
            if (TryParseAndEat(search, out version))
            {
                // A null instance counts as lower than any parsed version.
                return instance == null ? true : instance < version;
            }

            // The text fallback compares ordinally, with null as an empty string.
            return LessThan(instance == null ? string.Empty : instance.ToString(), search);
        }

        public static bool Is(Version instance, string search)
        {
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return true;
            }

            Version version;
            if (TryParseAndEat(search, out version))
            {
                // Versions compare every component, and an omitted component is stored as -1, so
                // "1.2" does not equal "1.2.0". A null instance never equals a parsed version.
                return instance == version;
            }

            // An unparsable search such as "1" falls back to case-insensitive comparison against
            // the version's text.
            return Is(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool IsNot(Version instance, string search)
        {
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            Version version;
            if (TryParseAndEat(search, out version))
            {
                // Complement of the version equality, so "1.2" against "1.2.0" is true.
                return instance != version;
            }

            return IsNot(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool Contains(Version instance, string search)
        {
            // Substring search on the version text, e.g. "1.2.3" contains "2.3".
            return !string.IsNullOrEmpty(search) && Contains(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool DoesNotContain(Version instance, string search)
        {
            if (instance == null && string.IsNullOrEmpty(search))
            {
                return false;
            }

            // A present version with an empty search passes; otherwise the text lacks the
            // fragment.
            return string.IsNullOrEmpty(search) || DoesNotContain(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool StartsWith(Version instance, string search)
        {
            // A null version is an empty string and starts only with an empty search.
            return StartsWith(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool EndsWith(Version instance, string search)
        {
            return EndsWith(Convert.ToString(instance, CultureInfo.CurrentCulture), search);
        }

        public static bool WithinThePastDays(Version instance, string search)
        {
            // Versions are never matched by a day window.
            return false;
        }

        #endregion
    }
}
