/*
 * Confirms and runs deletions of stored scans, deployments and script runs. Each internal method
 * only picks the confirmation text and forwards to one of three private helpers by item kind. Each
 * helper asks a delete question and returns false unless the answer is Yes. Otherwise it builds a
 * work item from WorkItemFactory, shows it through a LongRunningTask and returns true. The "all"
 * and "selected" variants differ only in their message, since the caller's collection decides what
 * is deleted.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.CalmeRios;
using MELRERO.UI.Controllers.Scans;
using MELRERO.UI.UserControls;
using Deploy = MELRERO.UI.Controllers.Deploy;

namespace MELRERO.Protect.Forms
{
    internal static class ManualDatabaseMaintenancePresenter
    {
        internal static bool DeleteAllAssetScans(IWin32Window owner, IReadOnlyCollection<ScanItem> scans)
        {
            return DeleteScans(owner, scans, FormResources.DeleteAllAssetScans);
        }

        /// <summary>
        /// Takes a list but resolves to the private three-argument overload below, which accepts
        /// any read-only collection.
        /// </summary>
        internal static bool DeleteAllDeployments(IWin32Window owner, IReadOnlyList<MELRERO.UI.Controllers.Deploy.DeploymentItem> deployments)
        {
            return DeleteDeployments(owner, deployments, FormResources.DeleteAllPatchDeployments);
        }

        internal static bool DeleteAllPatchScans(IWin32Window owner, IReadOnlyCollection<ScanItem> scans)
        {
            // The format places the deployment warning after an empty line: with text A and
            // warning B the result is A, a line break, another line break, then B.
            var message = string.Format(
                CultureInfo.CurrentCulture,
                "{0}{1}{1}{2}",
                FormResources.DeleteAllPatchScans,
                System.Environment.NewLine,
                FormResources.DeleteDeploymentWarning);
            return DeleteScans(owner, scans, message);
        }

        internal static bool DeleteAllPowerStatusScans(IWin32Window owner, IReadOnlyCollection<ScanItem> scans)
        {
            return DeleteScans(owner, scans, FormResources.DeleteAllPowerStatusScans);
        }

        internal static bool DeleteAllScriptRuns(IWin32Window owner, IReadOnlyCollection<PowerShellResultItem> runs)
        {
            return DeleteScriptRuns(owner, runs, FormResources.DeleteAllScriptRuns);
        }

        internal static bool DeleteAssetScans(IWin32Window owner, IReadOnlyCollection<ScanItem> scans)
        {
            return DeleteScans(owner, scans, FormResources.DeleteSelectedAssetScans);
        }

        internal static bool DeleteDeployments(IWin32Window owner, IReadOnlyCollection<MELRERO.UI.Controllers.Deploy.DeploymentItem> deployments)
        {
            return DeleteDeployments(owner, deployments, FormResources.DeleteSelectedPatchDeployments);
        }

        internal static bool DeletePatchScans(IWin32Window owner, IReadOnlyCollection<ScanItem> scans)
        {
            var message = string.Format(
                CultureInfo.CurrentCulture,
                "{0}{1}{1}{2}",
                FormResources.DeleteSelectedPatchScans,
                System.Environment.NewLine,
                FormResources.DeleteDeploymentWarning);
            return DeleteScans(owner, scans, message);
        }

        internal static bool DeletePowerStatusScans(IWin32Window owner, IReadOnlyCollection<ScanItem> scans)
        {
            return DeleteScans(owner, scans, FormResources.DeleteSelectedPowerStatusScans);
        }

        internal static bool DeleteScriptRuns(IWin32Window owner, IReadOnlyCollection<PowerShellResultItem> runs)
        {
            return DeleteScriptRuns(owner, runs, FormResources.DeleteSelectedScriptResults);
        }

        private static bool DeleteDeployments(
            IWin32Window owner,
            IReadOnlyCollection<MELRERO.UI.Controllers.Deploy.DeploymentItem> deployments,
            string message)
        {
            // Any result other than Yes, such as No or closing the box, returns false before a
            // task is created, so nothing is deleted.
            if (STMessageBox.ShowDeleteQuestion(owner, message, FormResources.DeleteQuestion) != DialogResult.Yes)
            {
                return false;
            }

            // The task is disposed when the using block ends, which is after ShowStatus has
            // returned.
            using (var task = new LongRunningTask(FormResources.DatabaseMaintenance, false))
            {
                // The same task object is passed both to ShowStatus and into the work item it
                // shows, together with the default StateEventAggregator.
                task.ShowStatus(owner, WorkItemFactory.CreateDeleteDeploymentsTask(
                    deployments,
                    task,
                    StateEventAggregator.Default));
                // Returning inside the using block still disposes the task first. True means the
                // user confirmed and ShowStatus returned.
                return true;
            }
        }

        private static bool DeleteScans(
            IWin32Window owner,
            IReadOnlyCollection<ScanItem> scans,
            string message)
        {
            // Same confirmation gate as for deployments: without a Yes no task is built and the
            // result is false.
            if (STMessageBox.ShowDeleteQuestion(owner, message, FormResources.DeleteQuestion) != DialogResult.Yes)
            {
                return false;
            }

            using (var task = new LongRunningTask(FormResources.DatabaseMaintenance, false))
            {
                task.ShowStatus(owner, WorkItemFactory.CreateDeleteScansTask(scans, task, StateEventAggregator.Default));
            }

            // Here true is returned after the using block, which has the same effect as returning
            // inside it.
            return true;
        }

        private static bool DeleteScriptRuns(
            IWin32Window owner,
            IReadOnlyCollection<PowerShellResultItem> runs,
            string message)
        {
            if (STMessageBox.ShowDeleteQuestion(owner, message, FormResources.DeleteQuestion) != DialogResult.Yes)
            {
                return false;
            }

            using (var task = new LongRunningTask(FormResources.DatabaseMaintenance, false))
            {
                // Script runs get their own work item from WorkItemFactory but follow the same
                // status and disposal flow as scans.
                task.ShowStatus(owner, WorkItemFactory.CreateDeleteScriptRunsTask(runs, task, StateEventAggregator.Default));
            }

            return true;
        }
    }
}
