namespace MELRERO.Services.Api.Protect.Models
{
  public enum LoggedOnUserAction
  {
    /* Do not edit, serialized in Api model instances. */
    AlertUser,
    ForceActionAfterMinutes,
    ForceActionOn,
    // Also serialized: added after the values above.
    SendWarningAndSkip,
  }
}
