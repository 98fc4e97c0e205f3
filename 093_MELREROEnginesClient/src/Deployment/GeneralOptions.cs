/*
 * Carries the deployment-wide settings of a patch deploy: mode, default credential, target machine
 * groups, resolution results, per-machine overrides, service shutdown flags and a cap on engine
 * operations. The constructor checks the collections and the cap, copies the two sequences into
 * arrays and stores the other values as given. The properties only read the fields back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Deployment.Packaging;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Interfaces.Engines;

namespace MELRERO.Engines.Client.Deployment
{
	[Serializable]
	public sealed class GeneralOptions
	{
		public GeneralOptions ( bool copyOnly, Credential defaultCredential, Guid deploymentUid, DeployMode deployMode,
			IEnumerable<ResolvableMachineGroup> machineGroups, IEnumerable<ResolutionResultDto> containerResults,
			Dictionary<int, MachineDeploymentOptions> machineOverrides, bool shutdownIis, bool shutdownSql, int maxEngineOperationCount )
		{
			// Machine groups must be non-empty, while container results only need to be non-null,
			// so an empty result list is accepted. The credential and deploy mode are not checked.
			Argument.NotNullOrEmpty ( machineGroups, "machineGroups" );
			Argument.NotNull ( containerResults, "containerResults" );
			Argument.NotNull ( machineOverrides, "machineOverrides" );
			Argument.Positive ( maxEngineOperationCount, "maxEngineOperationCount" );

			_copyOnly = copyOnly;
			_defaultCredential = defaultCredential;
			_deploymentUid = deploymentUid;
			_deployMode = deployMode;
			// ToArray enumerates each sequence once and keeps its own array, so later changes to
			// the caller's collections do not show up here.
			_machineGroups = machineGroups.ToArray ();
			_containerResults = containerResults.ToArray ();
			// The override dictionary is kept as the same instance the caller passed, so entries
			// added or removed through it later are visible via MachineOverrides.
			_machineOverrides = machineOverrides;
			_shutdownIis = shutdownIis;
			_shutdownSql = shutdownSql;
			_maxEngineOperationCount = maxEngineOperationCount;
		}

		public bool CopyOnly
		{ get { return _copyOnly; } }

		public Credential DefaultCredential
		{ get { return _defaultCredential; } }

		public Guid DeploymentUid
		{ get { return _deploymentUid; } }

		public DeployMode DeployMode
		{ get { return _deployMode; } }

		public IReadOnlyList<ResolvableMachineGroup> MachineGroups
		{ get { return _machineGroups; } }

		public Dictionary<int, MachineDeploymentOptions> MachineOverrides
		{ get { return _machineOverrides; } }

		public int MaxEngineOperationCount
		{ get { return _maxEngineOperationCount; } }

		public bool ShutdownIis
		{ get { return _shutdownIis; } }

		public bool ShutdownSql
		{ get { return _shutdownSql; } }

		public IReadOnlyList<ResolutionResultDto> ContainerResults
		{ get { return _containerResults; } }

		private readonly bool _copyOnly;
		private readonly ResolutionResultDto[] _containerResults;
		private readonly Credential _defaultCredential;
		private readonly Guid _deploymentUid;
		private readonly DeployMode _deployMode;
		private readonly ResolvableMachineGroup[] _machineGroups;
		private readonly Dictionary<int, MachineDeploymentOptions> _machineOverrides;
		private readonly int _maxEngineOperationCount;
		private readonly bool _shutdownIis;
		private readonly bool _shutdownSql;
	}
}
