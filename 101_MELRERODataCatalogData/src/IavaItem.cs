/*
 * Holds three identifier strings exactly as given to the constructor, with no validation, so any
 * of them may be null.
 */
namespace MELRERO.Data.CatalogData
{
    public sealed class IavaItem
    {
        private readonly string _bulletinId;
        private readonly string _iavaId;
        private readonly string _kb;

        public IavaItem(string iavaId, string bulletinId, string kb)
        {
            _iavaId = iavaId;
            _bulletinId = bulletinId;
            _kb = kb;
        }

        public string BulletinId => _bulletinId;

        public string IavaId => _iavaId;

        public string KB => _kb;
    }
}
