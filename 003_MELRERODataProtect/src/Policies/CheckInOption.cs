namespace MELRERO.Data.Protect.Policies
{
	public enum CheckInOption
	{
		/// <summary>
		/// Unknown is 0, so a default value is never a real option.
		/// </summary>
		Unknown = 0,
		Minutes = 1,
		Days,
		// The names the console's forms use.
		Default = 3,
		Interval = 4,
		Schedule = 5,
	}
}
