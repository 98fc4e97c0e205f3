namespace MELRERO.UI.Controllers.Scheduling
{
    /// <summary>
    /// Values are explicit, so reordering the members keeps their numbers. The negative values are
    /// not schedules.
    /// </summary>
    public enum ScheduleType
    {
        Cancel = -2,
        Prompt = -1,
        Immediately = 0,
        Once = 1,
        Recurring = 2,
        AtReboot = 3,
        Hourly = 4
    }
}
