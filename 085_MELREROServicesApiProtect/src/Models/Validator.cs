/*
 * Shared request-validation helpers. Most methods return a single ValidationResult on failure and
 * null on success, and callers add the non-null results to their own error lists. ValidateAndParse
 * and ValidateAndParseGuid instead append to the list they are given and return the parsed values.
 * Null or absent input passes most checks, so a required value has to be enforced separately, for
 * example through Validate<T> with required set, or through ValidateLengthExact.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Models
{
    internal static class Validator
    {
        /// <summary>
        /// Upper bound on the number of items ValidateLength accepts in a collection: 200 items
        /// pass, 201 fail.
        /// </summary>
        internal const int MaxArrayLength = 200;

        internal static ValidationResult Validate(IReadOnlyCollection<string> input, string inputName)
        {
            if (input == null || input.Count == 0)
                return null;

            // Any null, empty or whitespace-only entry rejects the whole collection; the message
            // gets a null value and names no member.
            if (input.Any(string.IsNullOrWhiteSpace))
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, null));

            return null;
        }

        internal static ValidationResult Validate<T>(IReadOnlyCollection<T> input, string inputName, bool required = false)
        {
            if (input == null || input.Count == 0)
            {
                if (!required)
                    return null;

                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, null));
            }

            // Rejects any entry equal to default(T): 0 for int, Guid.Empty for Guid, null for
            // reference types. So [5, 0] fails for ints.
            if (input.Any(filter => EqualityComparer<T>.Default.Equals(filter, default(T))))
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, null));

            return null;
        }

        internal static int[] ValidateAndParse(string input, string inputName, List<ValidationResult> errors)
        {
            var ids = new HashSet<int>();
            var parseStrings = new HashSet<string>();

            // Input must be non-null. Each comma-separated piece is parsed on its own, so the
            // empty piece left by ",," or by a trailing comma fails to parse. Duplicates collapse
            // in the set, so "3,1,3" keeps 3 and 1.
            foreach (var str in input.Split(','))
            {
                if (!int.TryParse(str, out var number))
                {
                    parseStrings.Add(str);
                    continue;
                }

                ids.Add(number);
            }

            // Any unparsable piece adds one error and returns null before the length check runs.
            if (parseStrings.Count > 0)
            {
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, null)));
                return null;
            }

            // The limit counts distinct values, because the set has already dropped duplicates.
            var lengthResult = ValidateLength(ids, inputName);
            if (lengthResult != null)
            {
                errors.Add(lengthResult);
                return null;
            }

            return ids.ToArray();
        }

        internal static Guid[] ValidateAndParseGuid(string input, string inputName, List<ValidationResult> errors)
        {
            var guids = new HashSet<Guid>();
            var parseStrings = new HashSet<string>();
            foreach (var str in input.Split(','))
            {
                if (!Guid.TryParse(str, out var number))
                {
                    parseStrings.Add(str);
                    continue;
                }

                guids.Add(number);
            }

            // Unlike ValidateAndParse, a parse failure does not stop here. The error is added, the
            // length check still runs and the valid GUIDs are returned, so callers must inspect
            // errors rather than the return value. Input of "abc" followed by one valid GUID gives
            // one error and a one-element array.
            if (parseStrings.Count > 0)
                errors.Add(new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, null)));

            var lengthResult = ValidateLength(guids, inputName);
            if (lengthResult != null)
            {
                errors.Add(lengthResult);
                return null;
            }

            return guids.ToArray();
        }

        /// <summary>
        /// Only Guid.Empty fails, and the result names the input as the offending member.
        /// </summary>
        internal static ValidationResult ValidateGuid(Guid input, string inputName)
        {
            if (input != Guid.Empty)
                return null;

            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, inputName), new[] { inputName });
        }

        internal static ValidationResult ValidateIdDuplicates(IReadOnlyCollection<int> input, string inputName)
        {
            if (input == null)
                return null;

            // Each value that appears more than once is reported once: [1, 2, 2, 3, 3, 3] puts
            // "2,3" in the message.
            var duplicates = (from x in input
                              group x by x into g
                              where g.Count() > 1
                              select g.Key)
                             .ToArray();

            if (duplicates.Length > 0)
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, string.Join(",", duplicates)));

            return null;
        }

        internal static ValidationResult ValidateInput(int? input, string inputName, int minValue, int maxValue)
        {
            if (!input.HasValue)
                return null;

            // Both bounds are inclusive: with 1 and 100, the values 1 and 100 pass while 0 and 101
            // fail. A null input never reaches this check.
            if (input < minValue || input > maxValue)
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, input));

            return null;
        }

        internal static ValidationResult ValidateLength<T>(IReadOnlyCollection<T> item, string name)
        {
            if (item == null || item.Count <= MaxArrayLength)
                return null;

            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidIdCount_2, name, MaxArrayLength));
        }

        internal static ValidationResult ValidateLength(string item, int maxLength, string name)
        {
            // Null or empty strings pass; for a longer string, the message carries both its actual
            // length and the limit.
            if (string.IsNullOrEmpty(item) || item.Length <= maxLength)
                return null;

            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MaximumVarLengthViolation_3, name, item.Length, maxLength));
        }

        internal static ValidationResult ValidateLengthExact<T>(IReadOnlyCollection<T> item, int length, string name)
        {
            var count = item?.Count;
            // A null collection fails even when length is 0, because its count is treated as
            // unknown.
            if (count == null || count.Value != length)
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidArrayLength_2, name, length));

            return null;
        }

        internal static ValidationResult ValidateName(string input, string inputName)
        {
            if (!string.IsNullOrWhiteSpace(input))
                return null;

            // Null, empty and whitespace-only input fail alike.
            return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.MustBeSpecified_1, inputName), new[] { inputName });
        }

        internal static ValidationResult ValidateNonNegativeInput(int? input, string inputName)
        {
            // Null is treated as 0 and passes; only values below zero fail.
            if (input.GetValueOrDefault(0) < 0)
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, input));

            return null;
        }

        internal static ValidationResult ValidatePositiveInput(int? input, string inputName)
        {
            // Null passes; a value is handed to the int overload, where 0 and below fail.
            if (input.HasValue)
                return ValidatePositiveInput(input.Value, inputName);

            return null;
        }

        internal static ValidationResult ValidatePositiveInput(int input, string inputName)
        {
            if (input <= 0)
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, input));

            return null;
        }

        internal static ValidationResult ValidatePositiveInput(IReadOnlyCollection<int> input, string inputName)
        {
            if (input == null)
                return null;

            // Every non-positive entry is listed in the message: [3, 0, -2] reports "0,-2".
            var toBeRemoved = input.Where(g => g <= 0).ToArray();
            if (toBeRemoved.Length != 0)
                return new ValidationResult(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidInput_2, inputName, string.Join(",", toBeRemoved)));

            return null;
        }

    }
}
