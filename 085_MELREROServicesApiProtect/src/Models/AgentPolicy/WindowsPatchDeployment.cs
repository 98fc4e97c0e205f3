namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  /// <summary>
  /// None is 0, so no patch deployment is the default.
  /// </summary>
  public enum WindowsPatchDeployment
  {
    None,
    All,
    PatchGroupOnly,
    PatchGroupPlusVendorCritical,
    // The names of the same choices in the policy adapters.
    AllDeployablePatches = All,
    Approved = PatchGroupOnly,
    ApprovedWithRecommended = PatchGroupPlusVendorCritical,
  }
}
