/*
 * Immutable pair of a category string and an enabled flag, both fixed by the constructor and
 * exposed only through read-only properties.
 */
using MELRERO.Core;

namespace MELRERO.Services.Api.Protect.Models
{
    public sealed class AssetScanWmiOption
    {
        private readonly string _category;
        private readonly bool _enabled;

        public AssetScanWmiOption(string category, bool enabled)
        {
            _category = category;
            _enabled = enabled;
        }

        public string Category => _category;

        public bool Enabled => _enabled;
    }
}
