using System;
using System.Collections.Generic;
using System.Linq;
using MELRERO.Core;
using MELRERO.Data.Protect.Deployments.DbAccess;

namespace MELRERO.Data.Protect.Deployments
{
	/// <summary>
	/// Represents the original deployment to a machine for a specific patch
	/// </summary>
	public sealed class DeploymentHistoryItem
	{
		private readonly DeploymentHistoryItemAccessor _accessor;

		/// <summary>
		/// Instances are made only through Bind, which wraps accessors read from the database.
		/// </summary>
		private DeploymentHistoryItem(DeploymentHistoryItemAccessor accessor)
		{
			_accessor = accessor;
		}

		/// <summary>
		/// Gets the machine status for the deployment.
		/// </summary>
		public DeploymentResult DeployStatus => (DeploymentResult)_accessor.DeployStatus;

		/// <summary>
		/// Gets the deployment time for the deployment to the machine.
		/// </summary>
		public DateTime DeployTime => _accessor.DeployTime;

		/// <summary>
		/// Gets the id.
		/// </summary>
		public long Id => _accessor.Id;

		/// <summary>
		/// Gets the install end time (if any).
		/// </summary>
		public DateTime? InstallEnd => _accessor.InstallEnd;

		/// <summary>
		/// Gets the install start time (if any).
		/// </summary>
		public DateTime? InstallStart => _accessor.InstallStart;

		/// <summary>
		/// Gets the KB for the patch.
		/// </summary>
		public string KB => _accessor.PatchQNumbers;

		/// <summary>
		/// Gets the name of the managed machine.
		/// </summary>
		public string MachineName => _accessor.MachineName;

		/// <summary>
		/// Gets the native error code from the patch install attempt.
		/// </summary>
		public int? NativeCode => _accessor.NativeCode;

		/// <summary>
		/// Gets the patch bulletin ID, if any.
		/// </summary>
		/// <remarks>
		/// This can be empty.
		/// </remarks>
		public string PatchBulletinId => _accessor.PatchBulletinId;

		/// <summary>
		/// Gets the patch unique id.
		/// </summary>
		public Guid? PatchUid => _accessor.PatchUid;

		/// <summary>
		/// Gets the name of the product the patch was for.
		/// </summary>
		/// <remarks>
		/// For example: Windows 7 Service Pack 1, SSMS 2005 Service Pack 4
		/// </remarks>
		public string ProductName => _accessor.ProdName;

		/// <summary>
		/// Gets the scheduled time of the deployment.
		/// </summary>
		/// <value>The scheduled time.</value>
		public DateTime? ScheduledTime => _accessor.ScheduledTime;

		/// <summary>
		/// Gets the timestamp when the machine reacted on the deployment (so we know when it has incoming patch deployment).
		/// </summary>
		public DateTime? StatusTime => _accessor.StatusTime;

		/// <summary>
		/// Gets the target path for the deployment.
		/// </summary>
		public string TargetPath => _accessor.TargetPath;

		/// <summary>
		/// Gets the state of the overall deployment.
		/// </summary>
		public DeploymentState OverallState => (DeploymentState)_accessor.OverallState;

		/// <summary>
		/// ToArray builds every item at once; a null accessor sequence throws ArgumentNullException
		/// from Select.
		/// </summary>
		internal static DeploymentHistoryItem[] Bind(IEnumerable<DeploymentHistoryItemAccessor> deploymentHistoryItemAccessors)
		{
			IEnumerable<DeploymentHistoryItem> result = deploymentHistoryItemAccessors.Select(accessor =>
				{
					return new DeploymentHistoryItem(accessor);
				});

			return result.ToArray();
		}
	}
}
