namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// Throw is 0, so it is the default policy.
  /// </summary>
  public enum ErrorPolicy
  {
    Throw,
    Omit,
    // The names the discovery filter and patch group inputs use for stopping at the first error.
    Default = Throw,
    Stop = Throw,
    Hard = Throw,
    Strict = Throw,
    // The name the Linux patch metadata query uses for stopping at the first error.
    TerminateOnError = Throw,
  }
}
