/*
 * Holds three deployment impacts of a hypervisor patch: reboot, maintenance mode and host daemon
 * restart. The flags are taken from a single bundle, OR-ed across the qualifying bundles of a
 * detected bulletin, or OR-ed from two existing instances. FormattedValue turns the set flags into
 * a comma-separated list of localized texts and caches it after the first non-empty build.
 */
namespace MELRERO.UI.Controllers.Patches
{
    using System.Collections.Generic;
    using System.Linq;
    using Core;
    using Data.Protect.Virtual;

    public sealed class HypervisorPatchImpacts
    {
        private readonly bool _hostDaemonRestart;
        private readonly bool _maintenanceMode;
        private readonly bool _reboot;
        /// <summary>
        /// Cached text that stays null until FormattedValue is read with at least one impact set.
        /// </summary>
        private string _formattedValue;

        /// <summary>
        /// Leaves all three impacts false, so FormattedValue is empty.
        /// </summary>
        public HypervisorPatchImpacts()
        {
        }

        internal HypervisorPatchImpacts(Bundle bundle)
        {
            Argument.NotNull(bundle, nameof(bundle));

            _reboot = bundle.RebootRequired;
            _maintenanceMode = bundle.MaintenanceMode;
            _hostDaemonRestart = bundle.HostDaemonRestart;
        }

        internal HypervisorPatchImpacts(DetectedBulletin bulletin)
        {
            Argument.NotNull(bulletin, nameof(bulletin));

            // Only bundles that must be newly installed or upgraded contribute, and each flag is
            // OR-ed across them: one bundle needing a reboot makes the whole bulletin need one,
            // and no qualifying bundle leaves every flag false.
            foreach (var detectedBundle in bulletin.DetectedBundles.Where(detectedBundle => detectedBundle.RequiredBundleState == InstallState.New || detectedBundle.RequiredBundleState == InstallState.Upgrade))
            {
                _reboot |= detectedBundle.RequiredBundle.RebootRequired;
                _maintenanceMode |= detectedBundle.RequiredBundle.MaintenanceMode;
                _hostDaemonRestart |= detectedBundle.RequiredBundle.HostDaemonRestart;
            }
        }

        private HypervisorPatchImpacts(bool reboot, bool hostDaemonRestart, bool maintenanceMode)
        {
            _reboot = reboot;
            _hostDaemonRestart = hostDaemonRestart;
            _maintenanceMode = maintenanceMode;
        }

        internal string FormattedValue
        {
            get
            {
                // With no impact set, an empty string is returned without filling the cache.
                if (!_reboot && !_hostDaemonRestart && !_maintenanceMode)
                {
                    return string.Empty;
                }

                if (_formattedValue != null)
                {
                    return _formattedValue;
                }

                _formattedValue = Format();

                return _formattedValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether impacts maintenance mode.
        /// </summary>
        public bool MaintenanceMode => _maintenanceMode;

        /// <summary>
        /// Gets a value indicating whether impacts reboot.
        /// </summary>
        public bool Reboot => _reboot;

        /// <summary>
        /// Combines impacts flag by flag into a new instance and leaves both operands unchanged.
        /// </summary>
        public static HypervisorPatchImpacts operator |(HypervisorPatchImpacts left, HypervisorPatchImpacts right) => BitwiseOr(left, right);

        public static HypervisorPatchImpacts BitwiseOr(HypervisorPatchImpacts left, HypervisorPatchImpacts right)
        {
            Argument.NotNull(left, nameof(left));
            Argument.NotNull(right, nameof(right));

            // For example, a left side with only reboot and a right side with only maintenance
            // mode give both flags set and host daemon restart false.
            var reboot = left.Reboot | right.Reboot;
            var hostDaemonRestart = left._hostDaemonRestart | right._hostDaemonRestart;
            var maintenanceMode = left._maintenanceMode | right._maintenanceMode;

            return new HypervisorPatchImpacts(reboot, hostDaemonRestart, maintenanceMode);
        }

        /// <summary>
        /// The order is fixed as reboot, maintenance mode, then host daemon restart. For example,
        /// reboot plus host daemon restart gives the reboot text, a comma and space, then the
        /// restart text.
        /// </summary>
        private string Format()
        {
            var impacts = new List<string>(3);

            if (_reboot)
            {
                impacts.Add(Properties.Resources.Reboot);
            }

            if (_maintenanceMode)
            {
                impacts.Add(Properties.Resources.MaintenanceMode);
            }

            if (_hostDaemonRestart)
            {
                impacts.Add(Properties.Resources.HostdRestart);
            }

            return string.Join(", ", impacts);
        }
    }
}
