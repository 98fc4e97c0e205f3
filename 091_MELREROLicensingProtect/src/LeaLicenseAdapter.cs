/*
 * Turns a consumed license into the number of seats it occupies.
 */
using MELRERO.Core;
using MELRERO.Licensing.Common;
using MELRERO.Licensing.Lea;

namespace MELRERO.Licensing.Protect
{
    internal static class LeaLicenseAdapter
    {
        internal static int ComputeUsedSeats(ConsumedLicense license)
        {
            // Any status other than Received yields zero, whatever SeatCount holds.
            return license.StatusFromServer != ServerLicenseStatus.Received ? 0 : license.SeatCount;
        }
    }
}
