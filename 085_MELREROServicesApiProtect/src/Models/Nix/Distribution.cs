namespace MELRERO.Services.Api.Protect.Models.Nix
{
  /// <summary>
  /// Unknown is 0, so it is the default value.
  /// </summary>
  public enum Distribution
  {
    /*Keep sync with ST.Engines.MachineResolver.NixDistribution and ST.Agent.Policy.Nix.NixDistribution*/
    Unknown,
    RedHat,
    CentOS
  }
}
