namespace MELRERO.Data.Protect.Policies
{
	public enum RebootAction
	{
		/// <summary>
		/// Values 0 to 2 are fixed numbers and must keep their meaning.
		/// </summary>
		Never = 0,
		WhenRequired = 1,
		Always = 2,
		// The names the console's forms use.
		AlwaysReboot = 3,
		DontReboot = 4,
		No = 5,
		PowerPolicy = 6,
		RebootAlways = 7,
		RebootNever = 8,
		RebootNoMessage = 9,
		RebootWarnUser = 10,
		RebootWhenRequired = 11,
		Yes = 12,
		// The name the business objects use.
		None = Never,
	}
}
