/*
 * Reboot interaction choices, numbered explicitly from 0 to 12 with no gaps or aliases.
 */
namespace MELRERO.Data.Protect.Policies
{
	public enum InteractionType
	{
		RebootOnLogOff = 0,
		RebootAfterSpecifiedTime = 1,
		RebootAtSpecifiedDateAndTime = 2,
		// The names the console's forms use.
		AfterMaximumMinutes = 3,
		Countdown = 4,
		DisplayMessage = 5,
		ForceRebootAfterTime = 6,
		ForceRebootAfterTimeOnDate = 7,
		Interactive = 8,
		InteractiveSafe = 9,
		InteractiveSafeWithMaximumMinutes = 10,
		LatestTime = 11,
		SpecificTime = 12,
	}
}
