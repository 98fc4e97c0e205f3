/*
 * Wraps a catalog PatchType for display in forms, caching a localized name when it is built and
 * exposing its bit both as a raw number and as a flag value. The name and the flag both come from
 * switches on the same Bit, so a Bit missing from either switch falls back to the catalog name or
 * to zero.
 */
using MELRERO.Data.CatalogData.Assessment;

namespace MELRERO.Protect.Forms
{
    public sealed class PatchTypeItem
    {
        private readonly string _name;
        private readonly PatchType _patchType;

        internal PatchTypeItem(PatchType patchType)
        {
            _patchType = patchType;
            // Resolved once here; Name returns this cached string.
            _name = TryLocalize(patchType);
        }

        public int Bit => _patchType.Bit;

        public bool IsSoftwareDistribution => _patchType.IsSoftwareDistribution;

        public string Name => _name;

        /// <summary>
        /// Maps Bit to 2 to the power of Bit minus one for the listed bits: Bit 4 gives 8 and Bit 6
        /// gives 32. Any other Bit, 5 included, gives 0.
        /// </summary>
        public int Value
        {
            get
            {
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

        /// <summary>
        /// Listed bits map to form resource strings; any other bit keeps the catalog name.
        /// </summary>
        private static string TryLocalize(PatchType patchType)
        {
            switch (patchType.Bit)
            {
                case 1:
                    return FormResources.SecurityPatches;
                case 2:
                    return FormResources.SoftwareDistribution;
                case 3:
                    return FormResources.SecurityTools;
                case 4:
                    return FormResources.NonSecurityPatches;
                case 6:
                    return FormResources.CustomActions;
                default:
                    return patchType.Name;
            }
        }
    }
}
