namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  public enum CheckInOption
  {
    /* Do not edit, serialized in Api model instances. */
    Unknown,
    Minutes,
    Days
  }
}
