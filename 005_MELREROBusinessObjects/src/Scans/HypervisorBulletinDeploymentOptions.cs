using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Engines;
using MELRERO.Engines.Client;
using MELRERO.Services.Interfaces.Engines;
using MELRERO.Services.Interfaces.Engines.HypervisorPatch;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using Win32SecurityIdentifierExtensions = MELRERO.Core.Win32.SecurityIdentifierExtensions;

namespace MELRERO.BusinessObjects.Scans
{
	/// <summary>
	/// Represents the options for Hypervisor Bulletin Deployments
	/// </summary>
	public sealed class HypervisorBulletinDeploymentOptions
	{
		/// <summary>
		/// Fields are set only in the constructor, so an instance never changes after it is
		/// created.
		/// </summary>
		private readonly VMPowerOptionDto _distributedResourceSchedulingFaultAction;
		private readonly bool _migratePoweredOffVirtualMachines;
		private readonly VMPowerOptionDto _nonMigrateAction;
		private readonly bool _useDistributedResourceScheduling;

		/// <summary>
		/// Constructor to intialize the members for Hypervisor Bulletin Deployments
		/// </summary>
		/// <param name="useDistributedResourceScheduling">
		/// A boolean value indicating whether to use Distributed Resource Scheduler
		/// </param>
		/// <param name="migratePoweredOffVirtualMachines">
		/// A boolean value indicating whether to migrate poweredoff virtual machines
		/// </param>
		/// <param name="distributedResourceSchedulingFaultAction">
		/// The virtual machine power state to use for a DRS fault action
		/// </param>
		/// <param name="nonMigrateAction">
		/// The virtual machine power state for nonmigratable virtual machines
		/// </param>
		public HypervisorBulletinDeploymentOptions(bool useDistributedResourceScheduling,
		                                           bool migratePoweredOffVirtualMachines,
		                                           VMPowerOptionDto distributedResourceSchedulingFaultAction,
		                                           VMPowerOptionDto nonMigrateAction)
		{
			// Values are stored as given. Nothing is validated here, and any combination of flags
			// and power options is accepted.
			_useDistributedResourceScheduling = useDistributedResourceScheduling;
			_migratePoweredOffVirtualMachines = migratePoweredOffVirtualMachines;
			_distributedResourceSchedulingFaultAction = distributedResourceSchedulingFaultAction;
			_nonMigrateAction = nonMigrateAction;
		}

		/// <summary>
		/// Gets a boolean value indicating whether distributed resource scheduling is enabled
		/// </summary>
		public bool DistributedResourceSchedulingEnabled
		{
			// Copied into the UseDrs setting of the deploy command.
			get { return _useDistributedResourceScheduling; }
		}

		/// <summary>
		/// Gets a boolean value indicating whether powered off virtual machine migration is enabled
		/// </summary>
		public bool PoweredOffVMMigrationEnabled
		{
			// Copied into the MigratePoweredOffVirtualMachines setting of the deploy command.
			get { return _migratePoweredOffVirtualMachines; }
		}

		/// <summary>
		/// Gets the virtual machine power state to use for a DRS fault action.
		/// </summary>
		public VMPowerOptionDto DistributedResourceSchedulingFaultAction
		{
			// Passed to the engine as DrsFaultAction.
			get { return _distributedResourceSchedulingFaultAction; }
		}

		/// <summary>
		/// Gets a value that specifies the virtual machine power state for nonmigratable virtual machines.
		/// </summary>
		public VMPowerOptionDto NonMigrationAction
		{
			// Passed to the engine as NonMigrateAction.
			get { return _nonMigrateAction; }
		}
	}
}
