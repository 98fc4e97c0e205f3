using System.Globalization;
using MELRERO.Data.CatalogData;

namespace MELRERO.Services.Api.Protect.Models.Export
{
    /// <summary>
    /// A set of extended methods for the <see cref="CultureInfo" /> type.
    /// </summary>
    internal static class CultureInfoExtensions
    {
        /// <summary>
        /// Prefers a culture name for presentation and falls back to the number as written in the
        /// invariant culture, so output does not change with the server's locale.
        /// </summary>
        internal static string FindPresentationCultureName(this int? lcid)
        {
            if (!WindowsPatchCatalogExtensions.TryGetCultureInfo(lcid, out var cultureInfo))
                return lcid?.ToString(CultureInfo.InvariantCulture.NumberFormat);

            return cultureInfo.Name;
        }
    }
}
