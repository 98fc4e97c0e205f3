/*
 * Weekday bit flags, one bit per day, combined with OR.
 */
namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  using System;

  [Flags]
  public enum DaysOfWeek
  {
    None = 0,
    Sunday = 1,
    Monday = 2,
    Tuesday = 4,
    Wednesday = 8,
    Thursday = 16,
    Friday = 32,
    Saturday = 64,
    /// <summary>
    /// All is 127, the seven day bits together.
    /// </summary>
    All = 127,
    Invalid = 128
  }
}
