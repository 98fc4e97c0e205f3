using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect.DistributionServers
{
    /// <summary>
    /// Value stored in P_DistributionServer.DistributionClientType.
    /// </summary>
    public enum DistributionClientType
    {
        /// <summary>
        /// Beginning value - unused and not allowed.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming", Justification = "This type is not defined elsewhere.")]
        None = -1,

        /// <summary>
        /// FileShare is the zero default, because None is -1.
        /// </summary>
        FileShare = 0,

        /// <summary>
        /// HTTP access without authentication.
        /// </summary>
        AnonymousHttp = 1,

        /// <summary>
        /// HTTP access that requires authentication.
        /// </summary>
        AuthenticatedHttp = 2,

        // The names the agent services use for the authenticated (credential carrying) client.
        HttpsAuth = AuthenticatedHttp,
        Console = AuthenticatedHttp,
        // The names the console's forms use.
        AuthenticatedHTTP = AuthenticatedHttp,
        UNC = FileShare,
        HTTP = AnonymousHttp,
        // The names the business objects use.
        Http = AnonymousHttp,
        Https = AuthenticatedHttp,
    }
}
