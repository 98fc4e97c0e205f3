/*
 * Holds two unsigned status-code constants, zero for success and one for general failure.
 */
namespace MELRERO.Services.VirtualDeployment
{
    internal static class NativeMethods
    {
        #region Fields

        internal const uint VIX_OK = 0;

        internal const uint VIX_E_FAIL                       = 1;

        #endregion Fields

    } // EOF class NativeMethods.

} // EOF namespace MELRERO.Services.VirtualDeployment.
