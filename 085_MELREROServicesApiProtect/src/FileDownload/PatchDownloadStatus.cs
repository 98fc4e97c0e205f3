namespace MELRERO.Services.Api.Protect.FileDownload
{
  /// <summary>
  /// None is 0, so a status that was never set reads as None.
  /// </summary>
  internal enum PatchDownloadStatus
  {
    None,
    Active,
    DownloadUnavailable,
    DownloadAvailable,
    Downloaded,
    Failed,
    Canceled,
    // A patch whose download has not started yet.
    ReadyToDownload,
  }
}
