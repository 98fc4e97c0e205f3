using TaskSchd.Interop;

namespace MELRERO.BusinessObjects.TaskScheduler
{
	/// <summary>
	/// Represents a trigger that starts a task on specific months.
	/// </summary>
	public sealed class MonthlyTrigger : Trigger
	{
		private readonly IMonthlyTrigger _trigger;

		internal MonthlyTrigger(IMonthlyTrigger trigger)
			: base(trigger)
		{
			_trigger = trigger;
		}

		/// <summary>
		/// Gets or sets the days of the month the task is scheduled to run during.
		/// </summary>
		/// <value>
		/// The days of the month the task is scheduled to run during.
		/// </value>
		public DaysOfMonth DaysOfMonth
		{
			get { return (DaysOfMonth)_trigger.DaysOfMonth; }
			// The days-of-month flags are passed as an int bitmask.
			set { _trigger.DaysOfMonth = (int)value; }
		}
	}
}
