/*
 * Kinds of operation; PatchDownload is the default value 0.
 */
namespace MELRERO.Services.Api.Protect.Models
{
  public enum Operation
  {
    PatchDownload,
    PatchDeployment,
    PatchScan,
    Virtual,
    AgentDeployment
  }
}
