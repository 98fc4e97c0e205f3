using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a trigger that starts a task every day.
	/// </summary>
	public sealed class DailyTrigger : Trigger
	{
		private readonly IDailyTrigger _trigger;

		internal DailyTrigger(IDailyTrigger trigger)
			: base(trigger)
		{
			_trigger = trigger;
			// Always overwrites the interval with 1, so every wrapped daily trigger runs each day.
			_trigger.DaysInterval = 1;
		}
	}
}
