/*
 * Derives tools information for a virtual machine from its config and guest data, choosing fields
 * by the model's API major version. Version reads the config's tools version. VersionStatus parses
 * the guest's version-status text into the library enum and maps it onto ToolsVersionStatus.
 * ToolsRunningStatus either parses the guest's running-status text or, below API version 4, infers
 * the status from the older ToolsStatus field. Values that fail to parse or match no case end as
 * NotInstalled or Unknown.
 */
using System;
using MELRERO.Core;
using VMware.Vim;

namespace MELRERO.Virtual.Vim
{
    public sealed class Tools
    {
        private readonly VirtualMachineConfigInfo _config;
        private readonly GuestInfo _guest;
        private readonly VirtualInventoryModel _model;

        internal Tools(VirtualMachineConfigInfo config, GuestInfo guest, VirtualInventoryModel model)
        {
            Argument.NotNull(config, "config");
            Argument.NotNull(guest, "guest");
            Argument.NotNull(model, "model");

            _config = config;
            _guest = guest;
            _model = model;
        }

        /// <summary>
        /// Gets the version of the tools which are installed in the virtual machine.
        /// 0 if no tools are installed (or applicable).
        /// </summary>
        public int Version
        {
            get
            {
                var tools = _config.Tools;
                // A missing Tools block and a null ToolsVersion both give 0, so 0 alone does not
                // tell the two apart.
                return tools == null ? 0 : tools.ToolsVersion ?? 0;
            }
        }

        /// <summary>
        /// Gets the version status of the tools which are installed in the virtual machine.
        /// </summary>
        public ToolsVersionStatus VersionStatus
        {
            get
            {
                VirtualMachineToolsVersionStatus result;
                // Below API major version 5 the older ToolsVersionStatus string is parsed,
                // otherwise ToolsVersionStatus2. This parse is case-sensitive. If parsing fails
                // but the guest reports toolsOk, the status is taken as current. For example, a
                // null or unrecognised string together with toolsOk gives Current.
                if (!Enum.TryParse(_model.ApiMajorVersion < 5 ? _guest.ToolsVersionStatus : _guest.ToolsVersionStatus2, out result) &&
                    _guest.ToolsStatus.HasValue && _guest.ToolsStatus == VirtualMachineToolsStatus.toolsOk)
                {
                    result = VirtualMachineToolsVersionStatus.guestToolsCurrent;
                }

                switch (result)
                {
                    case VirtualMachineToolsVersionStatus.guestToolsBlacklisted:
                        return ToolsVersionStatus.Blacklisted;
                    case VirtualMachineToolsVersionStatus.guestToolsCurrent:
                        return ToolsVersionStatus.Current;
                    case VirtualMachineToolsVersionStatus.guestToolsNeedUpgrade:
                        return ToolsVersionStatus.NeedUpgrade;
                    case VirtualMachineToolsVersionStatus.guestToolsNotInstalled:
                        return ToolsVersionStatus.NotInstalled;
                    case VirtualMachineToolsVersionStatus.guestToolsSupportedNew:
                        return ToolsVersionStatus.SupportedNew;
                    case VirtualMachineToolsVersionStatus.guestToolsSupportedOld:
                        return ToolsVersionStatus.SupportedOld;
                    case VirtualMachineToolsVersionStatus.guestToolsTooNew:
                        return ToolsVersionStatus.TooNew;
                    case VirtualMachineToolsVersionStatus.guestToolsTooOld:
                        return ToolsVersionStatus.TooOld;
                    case VirtualMachineToolsVersionStatus.guestToolsUnmanaged:
                        return ToolsVersionStatus.Unmanaged;
                    // Any value not listed above maps to NotInstalled.
                    default:
                        return ToolsVersionStatus.NotInstalled;
                }
            }
        }

        /// <summary>
        /// Retrieves the combined tools version and running status.
        /// Incorporates the versionStatus and toolsRunningStatus together to provide sensible combined meanings, or a corresponding toolsInstallerMounted.
        /// </summary>
        public ToolsRunningStatus ToolsRunningStatus()
        {
            // Versions below 4 never read the guest's running-status string.
            if (_model.ApiMajorVersion < 4)
            {
                return GetToolsRunningStatusFromToolsStatus();
            }

            VirtualMachineToolsRunningStatus result;

            // This parse ignores case, unlike the version-status parse. A parsed value outside the
            // three handled cases is logged as a warning and, like a failed parse, yields Unknown.
            if (Enum.TryParse(_guest.ToolsRunningStatus, true, out result))
            {
                switch (result)
                {
                    case VirtualMachineToolsRunningStatus.guestToolsExecutingScripts:
                        return Vim.ToolsRunningStatus.GuestToolsExecutingScripts;
                    case VirtualMachineToolsRunningStatus.guestToolsNotRunning:
                        return Vim.ToolsRunningStatus.GuestToolsNotRunning;
                    case VirtualMachineToolsRunningStatus.guestToolsRunning:
                        return Vim.ToolsRunningStatus.GuestToolsRunning;
                    default:
                        Trace.Out().Warning("New tools running status {0}", result);
                        break;
                }
            }

            return Vim.ToolsRunningStatus.Unknown;
        }

        private ToolsRunningStatus GetToolsRunningStatusFromToolsStatus()
        {
            // A null ToolsStatus is logged at verbose level with the configured machine name and
            // reported as Unknown.
            if (!_guest.ToolsStatus.HasValue)
            {
                Trace.Out().Verbose("ToolsStatus is null for '{0}'.", _config.Name);
                return Vim.ToolsRunningStatus.Unknown;
            }

            // Not installed and not running both count as not running. toolsOk and toolsOld both
            // count as running, so the age of the tools does not affect this result.
            switch (_guest.ToolsStatus.Value)
            {
                case VirtualMachineToolsStatus.toolsNotInstalled:
                case VirtualMachineToolsStatus.toolsNotRunning:
                    return Vim.ToolsRunningStatus.GuestToolsNotRunning;

                case VirtualMachineToolsStatus.toolsOk:
                case VirtualMachineToolsStatus.toolsOld:
                    return Vim.ToolsRunningStatus.GuestToolsRunning;

                default:
                    Trace.Out().Warning("New tools running status {0}", _guest.ToolsStatus);
                    break;
            }

            return Vim.ToolsRunningStatus.Unknown;
        }
    }
}
