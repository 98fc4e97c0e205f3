namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  public enum ScheduleIntervalType
  {
    /* Do not edit, serialized in Api model instances. */
    Invalid = -1,
    None = 0,
    HoursFromSpecifiedTime = 2,
    DailyOnSpecifiedDays = 3,
    MonthlyOnSpecificDayOfMonth = 4,
    MonthlyOnWeekOfMonth = 5
  }
}
