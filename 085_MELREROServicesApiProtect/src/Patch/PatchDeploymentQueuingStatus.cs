namespace MELRERO.Services.Api.Protect.Patch
{
  /// <summary>
  /// None is 0, so a status that was never set reads as None.
  /// </summary>
  internal enum PatchDeploymentQueuingStatus
  {
    None,
    Active,
    DownloadError,
    Complete,
    Failed,
    Canceled,
    NothingToDeploy,
    // The name the download error handler uses.
    DownloadFailed = DownloadError,
  }
}
