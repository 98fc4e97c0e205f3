/*
 * Returns null for null, blank or all-backslash input. Otherwise it strips leading and trailing
 * backslashes and applies Chop with the limit, so "\\a\\b\\" becomes "a\\b".
 */
using System;
using MELRERO.Core;

namespace MELRERO.Data.Protect
{
    internal static class EntityPath
    {
        internal static String Normalize(String path, Int32 maxPathLength)
        {
            if (String.IsNullOrWhiteSpace(path))
            {
                return null;
            }

            String trimmed = path.Trim('\\');
            if (String.IsNullOrWhiteSpace(trimmed))
            {
                return null;
            }

            return trimmed.Chop(maxPathLength);
        }
    }
}
