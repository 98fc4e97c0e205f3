using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a trigger that starts a task when the system is booted.
	/// </summary>
	public sealed class BootTrigger : Trigger
	{
		/// <summary>
		/// Adds no settings of its own; it exists so that boot triggers have a distinct type.
		/// </summary>
		internal BootTrigger(IBootTrigger trigger)
			: base(trigger)
		{
			// no-op
		}
	}
}
