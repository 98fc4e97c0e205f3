/*
 * Windows product level deployment choices; None is the default value 0.
 */
namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  public enum WindowsProductLevelDeployment
  {
    None,
    Latest,
    ProductLevelGroupOnly
  }
}
