/*
 * Holds one deployment's detail for a summary view and derives a sorted, read-only list of machine
 * wrappers from it. CurrentDeployment and DeployMachines stay null until BindDeployment is called,
 * while DeploymentRecord is set separately and is not touched by binding.
 */
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data.Protect.Deployments;
using System.Collections.Generic;
using System.Linq;

namespace MELRERO.Protect.Forms.SummaryViews
{
    internal sealed class DeploymentSummaryPresenter
    {
        private DeployDetail _currentDeployment;
        private IReadOnlyCollection<DeployMachine> _deployMachines;
        private PatchDeployment _deploymentRecord;

        internal DeployDetail CurrentDeployment { get { return _currentDeployment; } }
        internal IReadOnlyCollection<DeployMachine> DeployMachines { get { return _deployMachines; } }
        internal PatchDeployment DeploymentRecord { get { return _deploymentRecord; } set { _deploymentRecord = value; } }

        internal void BindDeployment(DeployDetail deployDetail)
        {
            _currentDeployment = deployDetail;

            // Each bind replaces the whole machine list, wrapping every summary in a DeployMachine
            // and sorting by Name with LogicalStringComparer.Default.
            _deployMachines = _currentDeployment
                .DeployMachineSummaries
                .Select(ms => new DeployMachine(ms))
                .OrderBy(m => m.Name, LogicalStringComparer.Default)
                .AsReadOnlyCollection();
        }
    }
}
