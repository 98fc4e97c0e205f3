/*
 * All, the default value 0, or selection by group.
 */
namespace MELRERO.Services.Api.Protect.Models.Nix
{
  public enum DeploymentGroupSelection
  {
    All,
    ByGroup
  }
}
