namespace MELRERO.Data.Protect.Policies
{
	public enum AgentLoggingLevel
	{
		/// <summary>
		/// Levels rise in detail from None at 0 to Verbose at 3.
		/// </summary>
		None		= 0,
		Errors		= 1,
		Normal		= 2,
		Verbose		= 3,
		// The names the agent policy adapter uses.
		Disabled	= None,
		Warnings	= Normal,
	}
}
