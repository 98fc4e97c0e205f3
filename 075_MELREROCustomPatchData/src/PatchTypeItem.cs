/*
 * Wraps a catalog PatchType for display, comparison and serialization, keyed on its Bit. The
 * display name is fixed at construction: it is a localized resource for bits 1, 2, 3, 4 and 6, or
 * the type's own Name for any other bit. Equality and hashing both use Bit. Value turns the bit
 * back into the integer that UserGeneratedPatch writes to XML and matches on when reading.
 */
using System;
using MELRERO.Core;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.CustomPatch.Data.Properties;

namespace MELRERO.CustomPatch.Data
{
    public sealed class PatchTypeItem : IEquatable<PatchTypeItem>
    {
        public PatchTypeItem(PatchType patchType)
        {
            Argument.NotNull(patchType, "patchType");

            _patchType = patchType;
            _name = TryLocalize(patchType);
        }

        public int Bit
        {
            get { return _patchType.Bit; }
        }

        public bool IsSoftwareDistribution
        {
            get { return _patchType.IsSoftwareDistribution; }
        }

        public string Name
        {
            get { return _name; }
        }

        public PatchType PatchType
        {
            get { return _patchType; }
        }

        // We are no longer using PatchType.Value due to a bug with 64-bit PatchType values.
        // Instead fake it mapping bit value back to the old 32-bit value.
        public int Value
        {
            get
            {
                // The listed bits map to 1 << (Bit - 1), so Bit 3 gives 4 and Bit 6 gives 32. Bit
                // 5 and every unlisted bit give 0.
                switch (Bit)
                {
                    case 1:
                        return 1;
                    case 2:
                        return 2;
                    case 3:
                        return 4;
                    case 4:
                        return 8;
                    case 6:
                        return 32;
                    default:
                        return 0;
                }
            }
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PatchTypeItem);
        }

        public override int GetHashCode()
        {
            return Bit;
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// The reference check comes first, so comparing an item with itself returns true without
        /// reading Bit; a null other then returns false.
        /// </summary>
        public bool Equals(PatchTypeItem other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            return Bit.Equals(other.Bit);
        }

        private static string TryLocalize(PatchType patchType)
        {
            // Bit 2 shows Resources.SoftwareDistribution, while a type with Bit 5 has no entry and
            // keeps its catalog Name.
            switch (patchType.Bit)
            {
                case 1:
                    return Resources.SecurityPatches;
                case 2:
                    return Resources.SoftwareDistribution;
                case 3:
                    return Resources.SecurityTools;
                case 4:
                    return Resources.NonSecurityPatches;
                case 6:
                    return Resources.CustomActions;
                default:
                    return patchType.Name;
            }
        }

        private readonly string _name;
        private readonly PatchType _patchType;
    }
}
