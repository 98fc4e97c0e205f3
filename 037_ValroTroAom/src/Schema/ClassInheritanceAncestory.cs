/*
 * Relation of one class to another in an inheritance tree.
 */
namespace ValroTro.Aom.Schema
{
    public enum ClassInheritanceAncestory
    {
        Undefined,
        Self,
        Descendent,
        Ancestor,
        Distant,
        None
    }
}
