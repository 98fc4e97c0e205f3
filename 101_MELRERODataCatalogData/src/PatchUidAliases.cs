using System;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    /// The deployment catalog keys software distribution patches by the same catalog Guid as
    /// every other patch (see <c>PatchIdentifierExtensions.CreateUid</c>), so a lookup Guid is
    /// already in the stored form and passes through as it is.
    /// </summary>
    internal static class PatchUidAliases
    {
        internal static Guid TransformSoftwareDistributionAlias(this Guid patchUid)
        {
            return patchUid;
        }
    }
}
