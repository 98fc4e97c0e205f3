/*
 * Builds a text summary of consumed licenses for display. Format picks the patch server,
 * workstation and application control licenses out of the collection and appends one line for each
 * that exists and has Valid server status. It chooses an expired or success message by the
 * license's IsExpired flag. Licenses that are missing or not Valid add nothing, so the result may
 * be an empty string.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using MELRERO.Licensing.Lea;
using MELRERO.Licensing.Protect;
using MELRERO.UI.Controllers.Properties;
using static MELRERO.UI.UserControls.ControlExtensions;
using PlatformArgument = MELRERO.Core.Argument;

namespace MELRERO.UI.Controllers
{
    public static class LeaResultPresenter
    {
        public static string Format(IReadOnlyCollection<ConsumedLicense> licenses)
        {
            PlatformArgument.NotNull(licenses, "licenses");

            // The third value of the tuple is discarded and never shown.
            var (patchServerLicense, workstationLicense, _, applicationControlLicense) = ProtectLeaClient.FindLicenses(licenses);
            var sb = new StringBuilder();

            // Lines appear in this fixed order, each ending with a line break.
            AppendLicenseIfValid(patchServerLicense, Resources.PatchServer, sb);
            AppendLicenseIfValid(workstationLicense, Resources.PatchWorkstation, sb);
            AppendLicenseIfValid(applicationControlLicense, Resources.ApplicationControl, sb);

            return sb.ToString();
        }

        static string CreateExpiredString(ConsumedLicense license, string userFriendlyLicenseName)
        {
            // The message receives three values: the display name, the seat count and the expiry
            // date converted to local time before formatting.
            return license == null ?
                string.Empty :
                string.Format(CultureInfo.CurrentCulture, Resources.LeaLicenseExpired_3, userFriendlyLicenseName, license.SeatCount, license.ExpirationDate.ToLocalTime().ToGeneralShortDateString());
        }

        static string CreateSuccessString(ConsumedLicense license, string userFriendlyLicenseName)
        {
            return license == null ?
                string.Empty :
                string.Format(CultureInfo.CurrentCulture, Resources.LeaLicenseSuccess_3, userFriendlyLicenseName, license.SeatCount, license.ExpirationDate.ToLocalTime().ToGeneralShortDateString());
        }

        static void AppendLicenseIfValid(ConsumedLicense license, string userFriendlyLicenseName, StringBuilder sb)
        {
            // Status is checked before expiry, so an expired license is reported only when the
            // server still called it Valid.
            if ((license == null) ||
                (license.StatusFromServer != ServerLicenseStatus.Valid))
            {
                return;
            }

            if (license.IsExpired)
            {
                sb.AppendLine(CreateExpiredString(license, userFriendlyLicenseName));
            }
            else
            {
                if (license.StatusFromServer == ServerLicenseStatus.Valid)
                {
                    sb.AppendLine(CreateSuccessString(license, userFriendlyLicenseName));
                }
                else
                {
                    Trace.Warning("License with unexpected status {0} found.", license.StatusFromServer);
                }
            }
        }
    }
}
