using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using MELRERO.Data.CatalogData.Properties;

namespace MELRERO.Data.CatalogData
{
    /// <summary>
    ///     Models the culture information contained in the patch catalog.
    /// </summary>
    [DebuggerDisplay("Name = {Name}, RegionId = {RegionId}, FileSuffix = {_fileSuffix}")]
    public sealed class ContentCultureInfo : IEquatable<ContentCultureInfo>
    {
        /// <summary>
        /// This instance uses the invariant LCID and an empty file suffix and tag, so
        /// FindLanguageSpecificFileName returns names unchanged for it and it selects patches of
        /// every culture.
        /// </summary>
        private static readonly ContentCultureInfo _allLanguages = new ContentCultureInfo(
            CultureInfo.InvariantCulture.LCID,
            Resources.AllLanguages,
            string.Empty,
            string.Empty
            );
        private readonly CultureInfo _cultureInfo;
        private readonly string _fallbackAlias;
        private readonly string _fileSuffix;
        private readonly int _regionId;
        private readonly string _tag;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ContentCultureInfo" /> class.
        /// </summary>
        /// <param name="regionId">Windows specific culture identifier.</param>
        /// <param name="fallbackAlias">
        ///     The name of the culture as provided in the bundle's catalog file (prior to catalog v1.6),
        ///     used when default or invariant culture is specified.
        /// </param>
        /// <param name="fileSuffix">
        ///     The name of the culture as provided in the bundle's catalog file (prior to catalog v1.6),
        ///     used when adding file suffixes. Equivalent to LCID alpha value, ie "de-DE".
        /// </param>
        /// <param name="tag">
        ///     The xml:lang value parsed from the catalog or an empty string if the catalog is pre-1.6.  Represents
        ///     culture information using <see href="https://tools.ietf.org/html/bcp47">bcp47</see> formatting. Ex: en-US.
        /// </param>
        public ContentCultureInfo(int regionId, string fallbackAlias, string fileSuffix, string tag)
        {
            _regionId = regionId;
            _fallbackAlias = fallbackAlias;
            _fileSuffix = fileSuffix;
            _tag = tag;

            // The culture lookup can fail; _cultureInfo is then left unset and Name falls back to
            // the catalog alias.
            WindowsPatchCatalogExtensions.TryGetCultureInfo(regionId, out _cultureInfo);
        }

        /// <summary>
        ///     Selects all patches from the catalog regardless of culture.
        /// </summary>
        public static ContentCultureInfo AllLanguages => _allLanguages;

        /// <summary>
        ///     Represents the culture information using the name that was originally specified in the catalog.
        /// </summary>
        /// <remarks>
        ///     This value is used to save culture information in the database prior to catalog v1.6.
        /// </remarks>
        public string FallbackAlias => _fallbackAlias;

        /// <summary>
        ///     Represents the region identifier that is appended to the file name for the patch.
        /// </summary>
        public string FileSuffix => _fileSuffix;

        /// <summary>
        ///     Name of the culture.
        /// </summary>
        public string Name => (_cultureInfo?.Equals(CultureInfo.InvariantCulture) == false)
            ? _cultureInfo.Name
            : _fallbackAlias;

        /// <summary>
        ///     Windows specific culture identifier.
        /// </summary>
        public int RegionId => _regionId;

        /// <summary>
        ///     Returns the 'xml:lang' value for this culture as parsed from the catalog or empty string if the catalog is pre-1.6.
        ///     Represents culture information using <see href="https://tools.ietf.org/html/bcp47">bcp47</see> formatting. Ex:
        ///     en-US.
        /// </summary>
        public string Tag => _tag;

        /// <summary>
        ///     Finds the language specific version of a base file name by adding the file suffix.
        /// </summary>
        public string FindLanguageSpecificFileName(string baseFileName)
        {
            // With no suffix, as for AllLanguages, or with an empty base name, the input is
            // returned untouched rather than gaining a stray underscore.
            if (string.IsNullOrEmpty(baseFileName) || string.IsNullOrEmpty(_fileSuffix))
            {
                return baseFileName;
            }

            // The suffix goes between the stem and the extension; for example "patch.exe" with
            // suffix "de-DE" becomes "patch_de-DE.exe".
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}_{1}{2}",
                Path.GetFileNameWithoutExtension(baseFileName),
                _fileSuffix,
                Path.GetExtension(baseFileName));
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is ContentCultureInfo other && Equals(other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Only the region id takes part in equality, so hashing on it alone keeps GetHashCode
            // consistent with Equals.
            return _regionId;
        }

        /// <inheritdoc />
        public bool Equals(ContentCultureInfo other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Instances with the same region id are equal even when their alias, suffix or tag
            // differ.
            return _regionId == other._regionId;
        }
    }
}
