namespace MELRERO.Data.Protect.Policies
{
	public enum RebootAction
	{
		/// <summary>
		/// Values 0 to 2 are fixed numbers and must keep their meaning.
		/// </summary>
		Never = 0,
		WhenRequired = 1,
		Always = 2
	}
}
