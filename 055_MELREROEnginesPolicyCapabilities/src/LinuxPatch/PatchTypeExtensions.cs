using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;

namespace MELRERO.Engines.Policy.Capabilities.LinuxPatch
{
    public static class PatchTypeExtensions
    {
        /// <summary>
        /// Encodes a collection of patch types into a bitwise representation.
        /// </summary>
        /// <param name="patchTypes">The patch types to encode.</param>
        /// <returns>The 8-bit mask of the patch types.</returns>
        public static byte CollectionToMask(IReadOnlyCollection<PatchType> patchTypes)
        {
            Argument.NotNull(patchTypes, nameof(patchTypes));
            // A collection that holds only None encodes to 0. If None appears together with other
            // types, it goes through the loop below.
            if (patchTypes.Count == 1 && patchTypes.Contains(PatchType.None))
            {
                return 0;
            }

            byte mask = 0;
            foreach (var patchType in patchTypes)
            {
                // Each type with value n sets bit n-1. For example, values 1 and 3 give the mask
                // 0b101, which is 5. A value of 0 or above 8 gives no valid bit.
                mask |= (byte) (1 << ((byte) patchType - 1));
            }

            return mask;
        }

        /// <summary>
        /// Extracts the patch types from an encoded 8-bit mask. Note that the return value is a collection instead of a bit field.
        /// </summary>
        /// <param name="mask">The encoded mask.</param>
        /// <returns>A non-empty read-only collection of <see cref="PatchType" />.</returns>
        public static IReadOnlyCollection<PatchType> MaskToCollection(byte mask)
        {
            // A mask of 0 decodes to a single None entry, so the result is never empty and
            // reverses CollectionToMask for None alone.
            if (mask == 0)
            {
                return new[] { PatchType.None };
            }
            List<PatchType> patchTypes = new List<PatchType>();
            foreach (PatchType patchType in Enum.GetValues(typeof(PatchType)).Cast<PatchType>().Except(new[] { PatchType.None }))
            {
                byte bit = (byte) (1 << ((byte) patchType - 1));
                if ((mask & bit) == bit)
                {
                    patchTypes.Add(patchType);
                }
            }
            return patchTypes;
        }

        /// <summary>
        /// These names are the type values the engine reads in the filter element, and any unlisted
        /// value becomes "Unknown".
        /// </summary>
        internal static string ToScanInstructionName(this PatchType type)
        {
            switch (type)
            {
                case PatchType.None:
                    return "None";
                case PatchType.Security:
                    return "Security";
                case PatchType.Bug:
                    return "Bug";
                case PatchType.Enhancement:
                    return "Enhancement";
                default:
                    return "Unknown";
            }
        }
    }
}
