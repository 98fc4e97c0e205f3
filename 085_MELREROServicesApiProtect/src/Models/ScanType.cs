/*
 * Scan kinds; an unset value of 0 reads as Unknown.
 */
namespace MELRERO.Services.Api.Protect.Models
{
  public enum ScanType
  {
    Unknown,
    Patch
  }
}
