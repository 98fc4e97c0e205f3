namespace MELRERO.Services.Api.Protect.Models
{
  using System;

  [Flags]
  public enum PatchSeverities
  {
    /* Do not edit, serialized in Api model instances. */
    None = 0,
    Unassigned = 1,
    Critical = 2,
    Important = 4,
    Moderate = 8,
    Low = 16
  }
}
