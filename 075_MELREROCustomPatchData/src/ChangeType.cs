/*
 * Two kinds of change: an item added or an item removed.
 */
namespace MELRERO.CustomPatch.Data
{
    public enum ChangeType
    {
        ItemAdded,
        ItemRemoved
    }
}
