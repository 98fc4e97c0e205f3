/*
 * Groups seven integer constants in one static class so that callers can refer to these numbers by
 * name instead of by literal value.
 */
namespace MELRERO.CustomPatch
{
    internal static class HelpFileIds
    {
        internal const int CustomBulletin = 525;
        internal const int CustomPatchEditor = 520;
        internal const int ImportCustomPatchFile = 480;
        internal const int NewCustomFile = 521;
        internal const int NewCustomProduct = 524;
        internal const int PatchDeploymentInformation = 523;
        internal const int PatchScanInformation = 522;
    }
}
