using MELRERO.Core;
using MELRERO.Data.Services.Machines.DbAccess;

namespace MELRERO.Data.Protect.Machines
{
	/// <summary>
	/// Reduced Machine details containing only the SchedulerPort and the DeploymentDrive.
	/// </summary>
	public sealed class MachineDetails
	{
		#region - Fields -

			private readonly ManagedMachinesAccessor _accessor;
		#endregion

		#region - Constructors -

			private MachineDetails(ManagedMachinesAccessor accessor)
			{
				_accessor = accessor;
			}
		#endregion

		#region - Properties -

			/// <summary>
			/// Gets the port the scheduler agent resides on, if installed.
			/// </summary>
			public int? SchedulerPort
			{
				get
				{
					return _accessor.MmSchedulerPort;
				}
			}

			/// <summary>
			/// Gets the deployment drive on the target machine, if specified.
			/// </summary>
			public string DeploymentDrive
			{
				get
				{
					return _accessor.MmDeploymentDrive;
				}
			}
		#endregion

		#region - Factory -

			/// <summary>
			/// A missing row (null) gives null, which callers treat as "no such machine".
			/// </summary>
			internal static MachineDetails Bind(ManagedMachinesAccessor accessor)
			{
				if (accessor != null)
				{
					return new MachineDetails(accessor);
				}

				return null;
			}
		#endregion
	}
}
