/*
 * What a deployment covers; the first member is the default 0.
 */
namespace MELRERO.Services.Api.Protect.Models.Deployment
{
  public enum DeployWhat
  {
    AllMissingPatchesForScan,
    AllMissingPatchesForMachine,
    SelectedPatchesForMachine,
    ServicePack
  }
}
