/*
 * Runs an automatic patch deployment after a manual patch scan. The constructor turns on the
 * scan's auto-deploy flag. AutoDeployIfNecessaryAsync then loads the machines that still miss
 * patches for that scan and checks the scan id, the deployment settings and the machine count.
 * Only when all three checks pass does it hand the machines, the scan id and the scan's deployment
 * settings to a deploy presenter, and each outcome is traced.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MELRERO.Core;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;
 
namespace MELRERO.Protect.Forms
{
    internal sealed class AutoPatchDeployPresenter
    {
        // Scan we are going to deploy after
        private readonly PatchScan _scan;
 
        internal AutoPatchDeployPresenter(PatchScan scan)
        {
            Argument.NotNull(scan, nameof(scan));
 
            _scan = scan;
            // The flag is set on the scan's own settings object, which is the same object later
            // passed to the deploy presenter.
            _scan.DeploymentSetting.AutoDeploy = true; // auto deploy - TE001771
        }
 
        internal async Task AutoDeployIfNecessaryAsync(IWin32Window owner)
        {
            Argument.NotNull(owner, nameof(owner));
            // The lookup gets CancellationToken.None, so it cannot be cancelled from here.
            var machinesWithMissingPatches = await PatchScanViewModel.BuildForAllMachinesWithMissingPatchesForAutoDeployAsync(_scan.Id, StateEventAggregator.Default, CancellationToken.None).ConfigureAwait(false);
            if(IsAutoDeployNecessary(machinesWithMissingPatches))
            {
                Trace.Out().Information("Starting auto-deployment from manual patch scan with id '{0}'.", _scan.Id);
                var controller = new Deploy.PatchDeployPresenter(owner, StateEventAggregator.Default);
                await controller.AutoDeployAllMissingAsync(machinesWithMissingPatches, _scan.Id, _scan.DeploymentSetting).ConfigureAwait(false);
            }
            else
                Trace.Out().Information("Auto-deployment from manual patch scan with id '{0}' is not necessary", _scan.Id);
        }
 
        private bool IsAutoDeployNecessary(IReadOnlyCollection<Machine> machinesWithMissingPatches)
        {
            // Ids below 1, such as 0 or -1, count as invalid and stop the deployment before the
            // settings or machines are checked.
            if(_scan.Id < 1)
            {
                Trace.Out().Information("Stopping; scan id is not valid");
                return false;
            }
            if(_scan.DeploymentSetting == null)
            {
                Trace.Out().Information("Stopping; no deployment settings");
                return false;
            }
            if(machinesWithMissingPatches.Count == 0)
            {
                Trace.Out().Information("Stopping; No machines have missing patches");
                return false;
            }
            return true;
        }
    }
}
