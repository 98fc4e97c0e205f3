/*
 * Trims every string of a sequence into a new array; null items stay null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.PSModule.Protect
{
	internal static class StringExtensions
    {
		internal static string[] ToTrimmedArray(this IEnumerable<string?> items)
		{
			return items.Select(item=> item?.Trim()).ToArray();
		}
		}
}
