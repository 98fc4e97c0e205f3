using System;

namespace MELRERO.BusinessObjects.Security
{
    /// <summary>How a PKI change is carried out.</summary>
    public enum PkiOperationMode
    {
        /// <summary>Carried out unless it raises warnings.</summary>
        Default,
        /// <summary>Only evaluated; nothing is changed.</summary>
        Test,
        /// <summary>Evaluated as a dry run that reports what would happen.</summary>
        SimulateRun,
        /// <summary>Carried out even with warnings, which are reported.</summary>
        ExecuteAndReportAgentWarnings,
        /// <summary>Carried out whatever the warnings.</summary>
        ForceAnyway,
        /// <summary>The caller asks the user before carrying it out.</summary>
        AskForConfirmation,
        /// <summary>Applies to the console itself only.</summary>
        Self,
    }

    /// <summary>Reasons a root certificate change may break agents or the console.</summary>
    [Flags]
    public enum RootUpdateWarningReasons
    {
        None = 0,
        AgentFrameworkVersionTooOld = 1 << 0,
        AgentHasOutstandingAttachments = 1 << 1,
        AgentFrameworkVersionTooOldAndHasOutstandingAttachments = AgentFrameworkVersionTooOld | AgentHasOutstandingAttachments,
        AgentNotSynced = 1 << 2,
        CandidateSubAuthorityCertificateExpirationImminent = 1 << 3,
        CandidateSubAuthorityCertificateExpired = 1 << 4,
        ConsoleExistingPendingRootCertificate = 1 << 5,
        ConsoleExistingPendingSubAuthorityRequest = 1 << 6,
        ConsoleNoLocalRootCertificate = 1 << 7,
        ConsoleNoPendingRootCertificate = 1 << 8,
        ConsoleNoPendingSubAuthorityRequest = 1 << 9,
        ConsolePendingSubAuthorityCertificateInvalid = 1 << 10,
        IncompatibleAgentVersion = 1 << 11,
        ManagedExternally = 1 << 12,
        NoPendingRootCert = 1 << 13,
        NoPendingRootCertificate = 1 << 14,
        PendingRootCertExists = 1 << 15,
        PendingRootConflict = 1 << 16,
        RevertingFromSubAuthorityMode = 1 << 17,
        RootCertNotSynchronized = 1 << 18,
        SubAuthorityCertificateInvalidService = 1 << 19,
        SubAuthorityCertificateRequestExistsService = 1 << 20,
        SubAuthorityRequestMissing = 1 << 21,
        SubAuthorityUpdateIsReverting = 1 << 22,
        TargetAgentIsIncompatible = 1 << 23,
    }
}
