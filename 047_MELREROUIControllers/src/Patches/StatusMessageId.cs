namespace MELRERO.UI.Controllers.Patches
{
    /// <summary>
    /// The status message ids a detected patch stores (DetectedPatch.StatusMessageId); the
    /// numbers are those of the scan results' PatchStatusMessageDto.
    /// </summary>
    internal static class StatusMessageId
    {
        internal const short AllPatchesApplied = 1;
        internal const short NoSecurityHotfixes = 2;
        internal const short UnableToDetermineStatus = 3;
    }
}
