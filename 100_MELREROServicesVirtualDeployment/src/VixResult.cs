namespace MELRERO.Services.VirtualDeployment
{
    /// <summary>
    /// Error codes of the VIX API that the deployment reports in a <see cref="VixException"/>.
    /// </summary>
    internal static class VixResult
    {
        /// <summary>VIX_E_FAIL: an unknown error occurred.</summary>
        internal const int Fail = 1;
    }
}
