/*
 * Small stateless helpers used by the controllers. Emptiness tests read a collection's Count
 * before falling back to enumeration. Culture and account-name lookups fall back to raw text when
 * the system cannot resolve the value. The rest are a reverse iteration helper and sorting of
 * string sequences.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using MELRERO.Core;
using MELRERO.UI.Controllers.Properties;
using PlatformArgument = MELRERO.Core.Argument;

namespace MELRERO.UI.Controllers
{
    public static class ControllerExtensions
    {
        public static bool AnyFast<TSource>(this IEnumerable<TSource> items)
        {
            PlatformArgument.NotNull(items, nameof(items));
            // Count is checked through the generic interface first, then the non-generic one; only
            // other sequences are enumerated, and Any stops after the first element.
            if (items is ICollection<TSource> collection)
            {
                return collection.Count > 0;
            }
            if (items is ICollection type)
            {
                return type.Count > 0;
            }
            return items.Any();
        }

        public static string FindPresentationCultureName(this int? lcid)
        {
            try
            {
                // Null, zero and negative LCIDs give null rather than a name.
                return lcid != null && lcid > 0 ? CultureInfo.GetCultureInfo(lcid.Value).Name : null;
            }
            catch (CultureNotFoundException)
            {
                Trace.Warning("CultureInfo not known to this console with LCID = '{0}'", lcid);
                // An unknown LCID comes back as its own number in invariant digits, so the caller
                // still has something to show.
                return lcid.Value.ToString(NumberFormatInfo.InvariantInfo);
            }
        }

        public static void ForEachBackwards<T>(this IList<T> items, Action<T> action)
        {
            PlatformArgument.NotNull(items, nameof(items));
            PlatformArgument.NotNull(action, nameof(action));

            // Walking from the last index down means removing the current item inside action does
            // not shift the items still to be visited.
            for (int index = items.Count - 1; index > -1; index--)
            {
                action(items[index]);
            }
        }

        public static bool IsEmpty<TSource>(this IReadOnlyCollection<TSource> items)
        {
            PlatformArgument.NotNull(items, nameof(items));
            if (items is ICollection<TSource> collection)
            {
                return collection.Count == 0;
            }
            if (items is ICollection type)
            {
                return type.Count == 0;
            }
            return !items.Any();
        }

        public static string[] ToSortedArray(this IEnumerable<string> source)
        {
            PlatformArgument.NotNull(source, nameof(source));

            // Duplicates are kept; the result is a new array ordered by
            // LogicalStringComparer.Default.
            return source.OrderBy(static p => p, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>Sorted as above; with <paramref name="ignoreCase"/> names that differ only in case are kept once.</summary>
        public static string[] ToSortedArray(this IEnumerable<string> source, bool ignoreCase)
        {
            PlatformArgument.NotNull(source, nameof(source));

            return (ignoreCase ? source.Distinct(StringComparer.OrdinalIgnoreCase) : source).ToSortedArray();
        }

        public static string TranslateOwnerForPresentation(this IdentityReference owner)
        {
            PlatformArgument.NotNull(owner, "owner");

            try
            {
                return owner.Translate(typeof(NTAccount)).Value;
            }
            catch (IdentityNotMappedException)
            {
                var sid = owner.ToString();
                Trace.Verbose("Could not translate {0}", sid);
                return sid;
            }
            catch (SystemException)
            {
                var sid = owner.ToString();
                Trace.Verbose("Could not translate {0}", sid);
                return sid;
            }
        }
    }
}
