/*
 * Fixed integer error numbers passed to ResolutionExceptionFactory.Create and stored with dropped
 * machines; Resolver records Excluded (5) and Filtered (4), and None ties 0 to
 * ResolutionResultCode.None. The numbers are not contiguous, so each value stays fixed.
 */
namespace MELRERO.Engines.MachineResolver
{
    public static class ResolutionErrorCode
    {
        public const int Canceled = 1;
        public const int ConnectionRefused = 261;
        public const int DirectoryEntryNotContainer = 105;
        public const int EndpointNotAvailable = 102;
        public const int Excluded = 5;
        public const int FailedToEnumerate = 100;
        public const int None = (int)ResolutionResultCode.None;
        public const int NoError = None;
        public const int Filtered = 4;
        public const int GenericResolutionException = -1;
        public const int InvalidDnsEntry = 101;
        public const int LogOnFailure = 106;
        public const int MachineMismatch = 270;
        public const int NetworkProblem = 201;
        public const int NoIPAddress = 107;
        public const int NoNetworkResources = 103;
        public const int SystemNotFound = 235;
        public const int UnableToConnect = 452;
    }
}
