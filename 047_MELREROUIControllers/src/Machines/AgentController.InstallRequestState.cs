/*
 * Holds the data for an agent install request: the AgentController that started it, the target
 * machine resolver results and the AgentDeployRequest list. All three are set once by the internal
 * constructor and can only be read afterwards. The resolver results are visible only inside this
 * assembly.
 */
using System.Collections.Generic;

using JetBrains.Annotations;

using MELRERO.Core;
using MELRERO.Deployment.Protect.Agent;
using MELRERO.Engines.MachineResolver;
using MELRERO.Services.Interfaces.Console;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class AgentInstallRequestState
    {
        #region Fields
        private readonly IReadOnlyList<AgentDeployRequest> _deploymentData;
        private readonly AgentController _originatingController;
        private readonly Tasks.TargetMachineResolverResults _results;
        #endregion

        #region Ctor
        internal AgentInstallRequestState(AgentController originatingController, Tasks.TargetMachineResolverResults results, IReadOnlyList<AgentDeployRequest> deploymentData)
        {
            _results = results;
            // The list reference is stored as given, not copied.
            _deploymentData = deploymentData;
            _originatingController = originatingController;
        }
        #endregion

        #region Public Properties
        public IReadOnlyList<AgentDeployRequest> DeploymentData
        {
            get { return _deploymentData; }
        }

        public AgentController OriginatingController
        {
            get { return _originatingController; }
        }
        #endregion

        #region Internal Properties
        internal Tasks.TargetMachineResolverResults Results
        {
            get { return _results; }
        }
        #endregion
    }
}
