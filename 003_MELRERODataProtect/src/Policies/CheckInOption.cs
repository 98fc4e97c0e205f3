namespace MELRERO.Data.Protect.Policies
{
	public enum CheckInOption
	{
		/// <summary>
		/// Unknown is 0, so a default value is never a real option.
		/// </summary>
		Unknown = 0,
		Minutes = 1,
		Days
	}
}
