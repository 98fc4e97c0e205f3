using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.CatalogData.Properties;
using System.Threading.Tasks;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    ///     Utility methods for creating import models from deserialized catalog documents.
    /// </summary>
    public static class CreateImportModel
    {
        /// <summary>
        ///     Creates a <see cref="CandidateCatalogImport{TCatalog}" /> for windows catalog creation delegate and version pair.
        /// </summary>
        public static CandidateCatalogImport<WindowsPatchCatalog> Create(WindowsPatchCatalog winModelForImport)
        {
            // A null model yields a null candidate instead of throwing, so callers have to check
            // the result before using it.
            return winModelForImport == null ? null : new CandidateCatalogImport<WindowsPatchCatalog>(
                () => Task.FromResult(winModelForImport),
                winModelForImport.ContentVersion);
        }

        /// <summary>
        ///     Creates a <see cref="CandidateCatalogImport{TCatalog}" /> for nix catalog creation delegate and version pair.
        /// </summary>
        public static CandidateCatalogImport<DistributionPatchCatalog> Create(
            DistributionPatchCatalog nixModelForImport) =>
            nixModelForImport == null
                ? null
                : new CandidateCatalogImport<DistributionPatchCatalog>(
                    () => Task.FromResult(nixModelForImport),
                    nixModelForImport.ContentVersion);

        /// <summary>
        /// Converts a <see cref="Distribution"/> to the corresponding <see cref="CatalogType"/>
        /// </summary>
        public static CatalogType ToCatalogType(Distribution distribution)
        {
            switch (distribution)
            {
                case Distribution.RedHat:
                    return CatalogType.RedHat;
                case Distribution.CentOS:
                    return CatalogType.CentOS;
                // Distributions without a case here map to Unknown rather than throwing, so new
                // enum values pass through silently.
                default:
                    return CatalogType.Unknown;
            }
        }

        /// <summary>
        /// Converts a <see cref="Distribution"/> to the corresponding resource string
        /// </summary>
        public static string ToResource(Distribution distribution)
        {
            switch (distribution)
            {
                case Distribution.RedHat:
                    return Resources.RedHat;
                case Distribution.CentOS:
                    return Resources.CentOs;
                default:
                    // Distributions without a case here get the RedHat string, unlike
                    // ToCatalogType, which returns Unknown for them.
                    return Resources.RedHat;
            }
        }

        /// <summary>
        /// Converts a <see cref="CatalogType"/> to the corresponding resource string
        /// </summary>
        public static string ToResource(CatalogType catalogType)
        {
            switch (catalogType)
            {
                case CatalogType.RedHat:
                    return Resources.RedHat;
                case CatalogType.CentOS:
                    return Resources.CentOs;
                case CatalogType.Windows:
                    return Resources.Windows;
                default:
                    // Unlisted catalog types, Unknown included, display as Windows.
                    return Resources.Windows;
            }
        }
    }
}
