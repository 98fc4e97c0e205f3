/*
 * Catalog kinds: Windows, CentOS, RedHat, or Unknown.
 */
namespace MELRERO.Data.CatalogData
{
    public enum CatalogType
    {
        Unknown,
        Windows,
        CentOS,
        RedHat
    }
}
