namespace MELRERO.Services.Api.Protect.Models
{
  /// <summary>
  /// Throw is 0, so it is the default policy.
  /// </summary>
  public enum ErrorPolicy
  {
    Throw,
    Omit
  }
}
