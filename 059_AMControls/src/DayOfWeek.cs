/*
 * Weekday enumeration numbered from Monday as zero through Sunday as six.
 */
namespace AM.Controls
{
	public enum DayOfWeek
	{
		Monday = 0,
		Tuesday = 1,
		Wednesday = 2,
		Thursday = 3,
		Friday = 4,
		Saturday = 5,
		Sunday = 6
	}
}
