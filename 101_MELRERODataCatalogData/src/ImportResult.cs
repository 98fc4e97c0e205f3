/*
 * Import outcomes: invalid input, database updated, or nothing updated.
 */
namespace MELRERO.Data.CatalogData
{
    public enum ImportResult
    {
        Invalid,
        UpdatedDatabase,
        NoUpdate,
    }
}
