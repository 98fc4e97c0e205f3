/*
 * Linux distributions a catalog can target: RedHat, CentOS, or Unknown.
 */
namespace MELRERO.Data.CatalogData.Nix
{
    public enum Distribution
    {
        Unknown,
        RedHat,
        CentOS
    }
}
