namespace MELRERO.Data.Protect.Machines
{
	public enum MachineCriticality
	{
		/// <summary>
		/// None is -1; Critical is 0 and the numbers rise as criticality falls, with Ignore last at
		/// 4.
		/// </summary>
		None = -1,
		Critical = 0,
		High = 1,
		Medium = 2,
		Low = 3,
		Ignore = 4,
		// The names the console's forms use.
		Unknown = 5,
	}
}
