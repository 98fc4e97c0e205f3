/*
 * Download source choice: the vendor only, or a distribution server.
 */
namespace MELRERO.Services.Api.Protect.Models.AgentPolicy
{
  public enum DownloadSource
  {
    VendorOnly = 0,
    DistributionServerByIp = 1,
    DistributionServerSpecific = 2
  }
}
