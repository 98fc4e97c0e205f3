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
		AlwaysReboot = Always,
		RebootAlways = Always,
		DontReboot = Never,
		RebootNever = Never,
		RebootWhenRequired = WhenRequired,
		RebootIfRequired = WhenRequired,
		No = 3,
		PowerPolicy = 4,
		RebootNoMessage = 5,
		RebootWarnUser = 6,
		Yes = 7,
		// The name the business objects use.
		None = Never,
	}
}
