using MELRERO.Engines;

namespace MELRERO.UI.Controllers.Scans
{
    /// <summary>
    /// Operation sources of patch events that the console names apart from
    /// <see cref="SourceType"/>'s members.
    /// </summary>
    internal static class PatchOperationSource
    {
        /// <summary>
        /// Deployments and removals started by patch rules. <see cref="SourceType"/> has no member
        /// for them yet, so this is the next value after its last one (Sql = 16).
        /// </summary>
        internal const SourceType PatchRules = (SourceType)17;
    }
}
