/*
 * Pairs each user-supplied KB string with a normalized form, so KB numbers written with a KB
 * prefix, a Q prefix or as bare digits compare alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Services.Api.Protect
{
    internal sealed class NormalizedKb
    {
        private readonly string _id;
        private readonly string _originalValue;

        private NormalizedKb(string kb)
        {
            _id = Normalize(kb);
            _originalValue = kb;
        }

        internal string Id => _id;

        internal string OriginalValue => _originalValue;

        internal static NormalizedKb[] CreateNormalizedKb(IEnumerable<string> userInputKb)
        {
            return userInputKb.Select(a => new NormalizedKb(a)).ToArray();
        }

        /// <summary>
        /// Whitespace is trimmed and a leading KB in any case becomes Q (" kb123 " gives Q123). A
        /// leading Q is kept as typed, and a bare leading digit gets Q prepended (123 gives Q123).
        /// Empty or other text is returned trimmed but otherwise unchanged.
        /// </summary>
        private static string Normalize(string input)
        {
            string kb = input.Trim();

            if (kb.StartsWith("KB", StringComparison.OrdinalIgnoreCase))
            {
                return "Q" + kb.Substring(2);
            }

            if (kb.StartsWith("Q", StringComparison.OrdinalIgnoreCase))
            {
                return kb;
            }

            if (string.IsNullOrEmpty(kb))
            {
                return kb;
            }

            return char.IsDigit(kb, 0)
                       ? "Q" + kb
                       : kb;
        }
    }
}
