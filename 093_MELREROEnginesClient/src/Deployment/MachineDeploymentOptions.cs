/*
 * Holds a per-machine drive and optional scheduler port, used as the values in the GeneralOptions
 * override map keyed by int. Neither value is checked, so a null drive or a null port is stored as
 * is.
 */
using System;
using MELRERO.Services.Interfaces.Engines;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Deployment
{
	[Serializable]
	public sealed class MachineDeploymentOptions
	{
		public MachineDeploymentOptions ( string deploymentDrive, int? schedulerPort )
		{
			_deploymentDrive = deploymentDrive;
			_schedulerPort = schedulerPort;
		}

		public string DeploymentDrive
		{ get { return _deploymentDrive; } }

		public int? SchedulerPort
		{ get { return _schedulerPort; } }

		private readonly string _deploymentDrive;
		private readonly int? _schedulerPort;
	}
}
