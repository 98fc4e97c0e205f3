namespace MELRERO.Services.Api.Protect.Models.Nix
{
  /// <summary>
  /// Unknown is 0, so it is the default value.
  /// </summary>
  public enum Distribution
  {
    /*Keep sync with MELRERO.Engines.MachineResolver.NixDistribution and MELRERO.Agent.Policy.Nix.NixDistribution*/
    Unknown,
    RedHat,
    CentOS
  }
}
