namespace MELRERO.Data.Protect.Policies
{
	/// <summary>
	/// Values 0 to 2 are fixed numbers and must keep their meaning.
	/// </summary>
	public enum InteractionType
	{
		RebootOnLogOff = 0,
		RebootAfterSpecifiedTime = 1,
		RebootAtSpecifiedDateAndTime = 2
	}
}
