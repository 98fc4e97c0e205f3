namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// Inherit is first, so it is the default value of 0.
  /// </summary>
  public enum ConnectionMethod
  {
    Inherit,
    IPAddress,
    Fqdn,
    // No method given: the console-wide setting applies.
    Undefined = Inherit,
  }
}
