/*
 * Copies a string sequence into an array with each item trimmed and nulls kept.
 */
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Services.Api.Protect
{
  internal static class StringExtensions
  {
    internal static string[] ToTrimmedArray(this IEnumerable<string> items)
    {
      return items.Select(item => item?.Trim()).ToArray();
    }
  }
}
