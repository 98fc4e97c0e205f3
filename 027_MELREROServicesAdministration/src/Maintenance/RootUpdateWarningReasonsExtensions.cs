/*
 * Maps a combination of root-update warning flags to one localized status string. Flags are tested
 * in a fixed priority order and the first one set wins. A value with both
 * TargetAgentIsIncompatible and ManagedExternally reports only the incompatible-agent text, and a
 * value with none of these flags falls through to Resources.None.
 */
using MELRERO.BusinessObjects.Security;
using MELRERO.Services.Administration.Properties;

namespace MELRERO.Services.Administration.Maintenance
{
    internal static class RootUpdateWarningReasonsExtensions{
        internal static string ToStatus(this RootUpdateWarningReasons reasons)
        {
            if (reasons.HasFlag(RootUpdateWarningReasons.TargetAgentIsIncompatible))
            {
                return Resources.IncompatibleAgentVersion;
            }

            if (reasons.HasFlag(RootUpdateWarningReasons.RootCertNotSynchronized))
            {
                return Resources.AgentNotSynchronized;
            }

            if (reasons.HasFlag(RootUpdateWarningReasons.NoPendingRootCertificate))
            {
                return Resources.NoPendingRootCertToCommit;
            }

            if (reasons.HasFlag(RootUpdateWarningReasons.PendingRootConflict))
            {
                return Resources.AnotherPendingRootCertExists;
            }

            if (reasons.HasFlag(RootUpdateWarningReasons.ManagedExternally))
            {
                return Resources.RootCertificateManagedExternally;
            }

            // Should never happen realistically
            return Resources.None;
        }
    }

}
