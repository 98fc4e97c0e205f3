using System;
using System.Globalization;
using MELRERO.Core;
using MELRERO.UI.Controllers.Properties;
using MELRERO.Virtual.Vim;

namespace MELRERO.UI.Controllers
{
    public static class VirtualizationLocalizedResourceExtensions
    {
        /// <summary>
        /// Message format: localized error text followed by the server name, using the current
        /// culture.
        /// </summary>
        public static string ToLocalizedString(this VimClientException ex)
        {
            Argument.NotNull(ex, nameof(ex));

            var errorMessage = MapVimErrorCode(ex.ErrorCode);

            return string.Format(CultureInfo.CurrentCulture, Resources.VirtualizationErrorWithServerName_2, errorMessage, ex.ServerName);
        }

        /// <summary>
        /// Known negative Vim error codes are mapped to localized text.
        /// </summary>
        private static String MapVimErrorCode(Int32 errorCode)
        {
            switch (errorCode)
            {
            case -7:
                return Resources.CannotQueryRecentTasks;
            case -29:
                return Resources.DisconnectFailed;
            case -25:
                return Resources.ErrorRebootingHost;
            case -18:
                return Resources.HostInInvalidState;
            case -3:
                return Resources.HostNotAvailable;
            case -5:
                return Resources.HostNotConnected;
            case -14:
                return Resources.HostPatchInstallError;
            case -15:
                return Resources.HostPatchScanError;
            case -16:
                return Resources.HostPatchStageError;
            case -17:
                return Resources.HostPatchUninstallError;
            case -19:
                return Resources.HostSystemNotInitialized;
            case -20:
                return Resources.HostUuidError;
            case -2:
                return Resources.InvalidCredentials;
            case -9:
                return Resources.InvalidPowerState;
            case -10:
                return Resources.InvalidState;
            case -4:
                return Resources.InvalidUserNameFormat;
            case -6:
                return Resources.ItemNotFound;
            case -21:
                return Resources.MachineIsAlreadyOff;
            case -22:
                return Resources.MachineIsAlreadyOn;
            case -32:
                return Resources.NoPermission;
            case -23:
                return Resources.PowerOffNotPossibleNow;
            case -24:
                return Resources.PowerOffNotSupported;
            case -11:
                return Resources.RuntimeError;
            case -12:
                return Resources.TaskIsInProgress;
            case -13:
                return Resources.VMwareToolsNotAvailable;
            case -8:
                return Resources.UnableToDetermineHostSystemParent;
            case -27:
                return Resources.ErrorEnteringMaintenanceMode;
            case -26:
                return Resources.ErrorGettingDataStores;
            case -28:
                return Resources.ErrorGettingVMs;
            case -31:
                return Resources.ErrorInvalidServerCertificate;

            // Unknown codes fall back to the bare number, so the message still shows something,
            // just untranslated.
            default:
                return errorCode.ToString(CultureInfo.CurrentCulture);
            }
        }
    }
}
