/*
 * Immutable record of one patch download: a language id, a URL id and a size, all fixed at
 * construction and exposed read-only.
 */
namespace MELRERO.Data.CatalogData
{
    public sealed class PatchDownloadDescriptor
    {
        public PatchDownloadDescriptor(int languageId, int urlId, long size)
        {
            _size = size;
            _urlId = urlId;
            _languageId = languageId;
        }

        public int LanguageId => _languageId;

        public long Size => _size;

        public int UrlId => _urlId;

        private readonly int _languageId;
        private readonly long _size;
        private readonly int _urlId;
    }
}
