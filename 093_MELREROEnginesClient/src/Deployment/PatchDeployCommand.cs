/*
 * Bundles the seven option groups that together describe one patch deployment: files, general
 * settings, patches, reboots, scheduling, tracking and virtual snapshots. Each group is built and
 * checked by its own constructor first. This constructor only requires that none of the seven is
 * null and then stores them, and the properties hand back the same instances.
 */
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Deployment
{
	[DataContract]
	public sealed class PatchDeployCommand
	{
		public PatchDeployCommand ( FileOptions fileOptions, GeneralOptions generalOptions, PatchOptions patchOptions, RebootOptions rebootOptions,
			SchedulerOptions schedulerOptions, TrackerOptions trackerOptions, VirtualOptions virtualOptions )
		{
			// All seven null checks run before any field is assigned. The order of the assignments
			// that follow does not matter, because the fields do not depend on each other.
			Argument.NotNull ( fileOptions, "fileOptions" );
			Argument.NotNull ( generalOptions, "generalOptions" );
			Argument.NotNull ( patchOptions, "patchOptions" );
			Argument.NotNull ( rebootOptions, "rebootOptions" );
			Argument.NotNull ( schedulerOptions, "schedulerOptions" );
			Argument.NotNull ( trackerOptions, "trackerOptions" );
			Argument.NotNull ( virtualOptions, "virtualOptions" );

			_schedulerOptions = schedulerOptions;
			_fileOptions = fileOptions;
			_generalOptions = generalOptions;
			_patchOptions = patchOptions;
			_rebootOptions = rebootOptions;
			_trackerOptions = trackerOptions;
			_virtualOptions = virtualOptions;
		}

		public FileOptions FileOptions
		{ get { return _fileOptions; } }

		public GeneralOptions GeneralOptions
		{ get { return _generalOptions; } }

		public PatchOptions PatchOptions
		{ get { return _patchOptions; } }

		public RebootOptions RebootOptions
		{ get { return _rebootOptions; } }

		public SchedulerOptions SchedulerOptions
		{ get { return _schedulerOptions; } }

		public TrackerOptions TrackerOptions
		{ get { return _trackerOptions; } }

		public VirtualOptions VirtualOptions
		{ get { return _virtualOptions; } }

		/// <summary>
		/// Each nested option is a data member, so serializing the command carries every group
		/// along with it.
		/// </summary>
		[DataMember]
		private readonly FileOptions _fileOptions;
		[DataMember]
		private readonly GeneralOptions _generalOptions;
		[DataMember]
		private readonly PatchOptions _patchOptions;
		[DataMember]
		private readonly RebootOptions _rebootOptions;
		[DataMember]
		private readonly SchedulerOptions _schedulerOptions;
		[DataMember]
		private readonly TrackerOptions _trackerOptions;
		[DataMember]
		private readonly VirtualOptions _virtualOptions;
	}
}
