/*
 * Hashing choice: none, always, only without violations, or custom.
 */
namespace ValroTro.Aom.Packaging
{
    public enum HashBehaviorType
    {
        None,
        Always,
        NoViolations,
        Custom
    }
}
