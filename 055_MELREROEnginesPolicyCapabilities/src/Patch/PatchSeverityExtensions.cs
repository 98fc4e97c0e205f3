using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Capabilities.Patch
{
    /// <summary>
    /// Provides support for Patch Severity enum conversions.
    /// </summary>
    public static class PatchSeverityExtensions
    {
        /// <summary>
        /// Creates a bit packed mask from collection of severities.
        /// </summary>
        /// <param name="severities">Patch severity enum collection.</param>
        /// <returns>A bit packed mask.</returns>
        public static byte CollectionToMask(this IReadOnlyCollection<PatchSeverity> severities)
        {
            Argument.NotNull(severities, nameof(severities));

            byte bitField = 0;
            foreach (var severity in severities)
            {
                // Each severity sets the bit at its enum value. For example values 0 and 2 give
                // mask 0b101 = 5; a value of 8 or more does not fit in a byte and its bit is lost.
                bitField |= (byte)(1 << (byte)severity);
            }
            return bitField;
        }

        /// <summary>
        /// Creates a collection of severities from a bit packed mask.
        /// </summary>
        /// <param name="mask">A bit packed mask.</param>
        /// <returns>Patch severity enum collection.</returns>
        public static IReadOnlyCollection<PatchSeverity> MaskToCollection(this byte mask)
        {
            var list = new List<PatchSeverity>();
            // Only defined enum members are checked, so set bits that match no member are ignored;
            // the list follows the order of the enum values.
            foreach (var each in Enum.GetValues(typeof(PatchSeverity)).Cast<PatchSeverity>())
            {
                var bitMask = (byte)(1 << (byte)each);
                if ((mask & bitMask) == bitMask)
                {
                    list.Add(each);
                }
            }
            return list;
        }
    }
}
