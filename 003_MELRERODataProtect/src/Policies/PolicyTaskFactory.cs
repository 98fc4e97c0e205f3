#nullable disable
namespace MELRERO.Data.Protect.Policies
{
	using System;
	using System.Globalization;

	using MELRERO.Data.Protect.Policies.DbAccess;

	/// <summary>
	/// Factory for building policy tasks from their database accessors.
	/// </summary>
	internal static class PolicyTaskFactory
	{
		/// <summary>
		/// Binds the task.
		/// </summary>
		/// <param name="accessor">The accessor.</param>
		/// <returns>The policy task.</returns>
		internal static PolicyTask BindTask(TaskAccessor accessor)
		{
			// Unknown type values map to None and fall to the default branch, which throws.
			var taskType = PolicyTask.MapTaskValue(accessor.Type);

			switch (taskType)
			{
				case PolicyTaskType.Patch:
					return new PatchTask(accessor);

				case PolicyTaskType.Asset:
					return new AssetTask(accessor);

				case PolicyTaskType.Power:
					return new PowerTask(accessor);

				case PolicyTaskType.LinuxPatch:
					return new LinuxPatchTask(accessor);

				default:
					// Also reached for None and any defined type that has no case above.
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "Invalid policy task type '{0}'", taskType));
			}
		}
	}
}
