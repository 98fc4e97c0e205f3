/*
 * Flags mixing security severities with patch types, so SecurityCritical | BugFix is 34.
 */
namespace MELRERO.Services.Api.Protect.Models.Nix
{
  using System;

  [Flags]
  public enum PatchTypeSeverities
  {
    None = 0,
    SecurityUnassigned = 1,
    SecurityCritical = 2,
    SecurityImportant = 4,
    SecurityModerate = 8,
    SecurityLow = 16,
    BugFix = 32,
    Enhancement = 64,
  }
}
