namespace MELRERO.Data.Protect.Deployments
{
    /// <summary>
    /// How a relay retries after an error.
    /// </summary>
    public enum RelayErrorRetry
    {
        /// <summary>
        /// None means the relay does not retry.
        /// </summary>
        None = 0,
        AtReboot = 1,
        Periodic = 2,
        // The names the web API uses.
        AltRelayVendorsite,
        // The names the console's forms use.
        AfterReboot = 4,
        AfterRebootAndMinutesElapsed = 5,
    }
}
