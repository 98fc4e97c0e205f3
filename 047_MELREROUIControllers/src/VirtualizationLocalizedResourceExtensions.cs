/*
 * Turns a VimClientException into a localized message for the UI. The exception's numeric error
 * code is mapped to a resource string, which is then formatted together with the server name into
 * one message. Codes without a mapped string fall back to their digits, so an unknown error still
 * yields text that names the server. Both the formatting and the number fallback use the current
 * culture.
 */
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
        /// As an extension method it is called as ex.ToLocalizedString(), and a null exception
        /// fails the argument check before any lookup.
        /// </summary>
        public static string ToLocalizedString(this VimClientException ex)
        {
            Argument.NotNull(ex, nameof(ex));

            var errorMessage = MapVimErrorCode(ex.ErrorCode);

            // The mapped message and the server name are the first and second format arguments;
            // the resource text decides where each appears.
            return string.Format(CultureInfo.CurrentCulture, Resources.VirtualizationErrorWithServerName_2, errorMessage, ex.ServerName);
        }

        private static String MapVimErrorCode(Int32 errorCode)
        {
            // Each case label must be a constant int for the switch to compile, and no two
            // VimErrorCodes members used here may share a value. Several resource names differ
            // from their code names: RuntimeFault maps to RuntimeError, ToolsUnavailable to
            // VMwareToolsNotAvailable and PowerOffInvalidState to PowerOffNotPossibleNow.
            switch (errorCode)
            {
            case VimErrorCodes.CannotQueryRecentTasks:
                return Resources.CannotQueryRecentTasks;
            case VimErrorCodes.DisconnectFailed:
                return Resources.DisconnectFailed;
            case VimErrorCodes.ErrorRebootingHost:
                return Resources.ErrorRebootingHost;
            case VimErrorCodes.HostInInvalidState:
                return Resources.HostInInvalidState;
            case VimErrorCodes.HostNotAvailable:
                return Resources.HostNotAvailable;
            case VimErrorCodes.HostNotConnected:
                return Resources.HostNotConnected;
            case VimErrorCodes.HostPatchInstallError:
                return Resources.HostPatchInstallError;
            case VimErrorCodes.HostPatchScanError:
                return Resources.HostPatchScanError;
            case VimErrorCodes.HostPatchStageError:
                return Resources.HostPatchStageError;
            case VimErrorCodes.HostPatchUninstallError:
                return Resources.HostPatchUninstallError;
            case VimErrorCodes.HostSystemNotInitialized:
                return Resources.HostSystemNotInitialized;
            case VimErrorCodes.HostUuidError:
                return Resources.HostUuidError;
            case VimErrorCodes.InvalidCredentials:
                return Resources.InvalidCredentials;
            case VimErrorCodes.InvalidPowerState:
                return Resources.InvalidPowerState;
            case VimErrorCodes.InvalidState:
                return Resources.InvalidState;
            case VimErrorCodes.InvalidUserNameFormat:
                return Resources.InvalidUserNameFormat;
            case VimErrorCodes.ItemNotFound:
                return Resources.ItemNotFound;
            case VimErrorCodes.MachineAlreadyOff:
                return Resources.MachineIsAlreadyOff;
            case VimErrorCodes.MachineAlreadyOn:
                return Resources.MachineIsAlreadyOn;
            case VimErrorCodes.NoPermission:
                return Resources.NoPermission;
            case VimErrorCodes.PowerOffInvalidState:
                return Resources.PowerOffNotPossibleNow;
            case VimErrorCodes.PowerOffNotSupported:
                return Resources.PowerOffNotSupported;
            case VimErrorCodes.RuntimeFault:
                return Resources.RuntimeError;
            case VimErrorCodes.TaskInProgress:
                return Resources.TaskIsInProgress;
            case VimErrorCodes.ToolsUnavailable:
                return Resources.VMwareToolsNotAvailable;
            case VimErrorCodes.UnableToDetermineHostSystemParent:
                return Resources.UnableToDetermineHostSystemParent;
            case VimErrorCodes.UnexpectedErrorEnteringMaintenanceMode:
                return Resources.ErrorEnteringMaintenanceMode;
            case VimErrorCodes.UnexpectedErrorGettingDataStores:
                return Resources.ErrorGettingDataStores;
            case VimErrorCodes.UnexpectedErrorGettingVirtualMachines:
                return Resources.ErrorGettingVMs;
            // A certificate thumbprint error is reported with the invalid server certificate text.
            case VimErrorCodes.InvalidCertificateThumbprint:
                return Resources.ErrorInvalidServerCertificate;

            default:
                // An unlisted code returns the number itself, so code 12345 yields "12345" and the
                // final message shows the raw code next to the server name.
                return errorCode.ToString(CultureInfo.CurrentCulture);
            }
        }
    }
}
