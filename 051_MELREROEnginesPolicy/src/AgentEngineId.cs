/*
 * Holds fixed identifiers for agent engines, for the operations those engines accept and for the
 * arguments those operations take, as shared Guid fields. Other code compares against these fields
 * rather than building the values itself. Each Guid is constructed once, when the class is first
 * used, and no field is written after that.
 */
using System;

namespace MELRERO.Engines.Policy
{
    /// <summary>
    /// Guid cannot be a C# constant, so every identifier is a static readonly field that is
    /// initialized once along with the type.
    /// </summary>
    public static class AgentEngineId
    {
        /// <summary>
        /// Operation identifiers such as this one pair with an engine identifier, because an
        /// Operation carries both an EngineId and an OperationId.
        /// </summary>
        public static readonly Guid EngineStatusOperation = new Guid(2228251264u, 38454, 20171, 138, 246, 77, 149, 48, 42, 86, 72);

        public static readonly Guid AgentlessAssetEngine = new Guid(4082687299u, 17178, 19514, 151, 136, 216, 111, 166, 82, 251, 134);

        public static readonly Guid AssetEngine = new Guid(2941642650u, 54771, 17690, 163, 108, 186, 137, 241, 54, 77, 125);

        public static readonly Guid AssetScanOperation = new Guid(4139899042u, 31684, 18930, 172, 130, 130, 250, 109, 18, 39, 174);

        public static readonly Guid UpdateCheckInOperation = new Guid(2641871195u, 9861, 16931, 140, 80, 23, 233, 137, 54, 126, 176);

        public static readonly Guid UpdateDoUpdateOperation = new Guid(3112550288u, 52520, 19128, 188, 214, 207, 123, 13, 15, 110, 186);

        public static readonly Guid UpdateEngine = new Guid(3024353441u, 35573, 20291, 133, 55, 70, 118, 72, 254, 204, 76);

        public static readonly Guid UninstallOperation = new Guid(2877867424u, 55621, 17268, 187, 78, 176, 105, 33, 231, 3, 21);

        /// <summary>
        /// The first component has no u suffix and the next two fit in short, so the Guid(int,
        /// short, short, byte…) overload is chosen. Fields whose first value exceeds int.MaxValue,
        /// or whose next values exceed short.MaxValue, use the uint/ushort overload instead.
        /// </summary>
        public static readonly Guid CheckInAndUpdateAllArgument = new Guid(997279099, 17379, 16889, 171, 237, 199, 212, 68, 53, 220, 14);

        public static readonly Guid UpdateAssetDataArgument = new Guid(2523926755u, 21113, 17382, 148, 129, 12, 239, 213, 197, 230, 68);

        public static readonly Guid UpdateBinariesArgument = new Guid(4190814396u, 8378, 16888, 177, 172, 211, 71, 205, 141, 238, 33);

        public static readonly Guid UpdateCheckInArgument = new Guid(988338099u, 44989, 16676, 140, 190, 232, 185, 12, 139, 48, 100);

        public static readonly Guid UpdatePatchDataArgument = new Guid(3644455701u, 58848, 16426, 177, 105, 179, 180, 232, 222, 120, 26);

        public static readonly Guid UpdateThreatDataArgument = new Guid(3906637332u, 53415, 19492, 183, 142, 242, 219, 26, 203, 117, 196);

        public static readonly Guid UpdateUninstallArgument = new Guid(4143857644u, 25041, 18595, 186, 14, 194, 183, 3, 159, 212, 169);

        /// <summary>
        /// These are the Windows patch engines and their operations; the post-boot entries are kept
        /// alongside them.
        /// </summary>
        public static readonly Guid WindowsPatchDeployEngine = new Guid(1567693884, 1680, 20008, 177, 194, 32, 238, 124, 136, 177, 192);

        public static readonly Guid WindowsPatchEngine = new Guid(571066216, 570, 18910, 168, 72, 203, 23, 95, 142, 197, 249);

        public static readonly Guid WindowsPatchResetRetryCountsOperation = new Guid(3490079821u, 57711, 16438, 165, 242, 153, 170, 4, 246, 93, 58);

        public static readonly Guid WindowsPatchScanOperation = new Guid(2809373671u, 11572, 18196, 190, 166, 224, 231, 216, 235, 235, 13);

        public static readonly Guid WindowsPatchEnginePostBootProcessor = new Guid(4018706845u, 20005, 17019, 142, 218, 122, 51, 207, 147, 170, 227);

        public static readonly Guid WindowsDispatchPostBootCommands = new Guid(1867435429, 7666, 18961, 178, 150, 227, 164, 205, 107, 72, 12);

        /// <summary>
        /// The Linux patch engine and its operation identifiers carry Id/OpId suffixes, unlike the
        /// other fields, and must be referenced by exactly these names.
        /// </summary>
        public static readonly Guid LinuxPatchEngineId = new Guid(2663130456u, 22552, 16594, 173, 191, 84, 76, 134, 109, 205, 193);

        public static readonly Guid LinuxPatchResetRetryCountsOpId = new Guid(2625068450u, 55358, 18008, 188, 137, 50, 127, 234, 121, 173, 79);

        public static readonly Guid LinuxScanDeployOpId = new Guid(748934295u, 59825, 18199, 173, 147, 141, 45, 211, 82, 151, 132);

        /// <summary>
        /// These are the remaining engine and operation identifiers, which other code compares by
        /// Guid value.
        /// </summary>
        public static readonly Guid PowerShellEngine = new Guid(2906236556u, 37234, 17506, 163, 234, 32, 200, 130, 111, 202, 24);

        public static readonly Guid PowerStatusEngine = new Guid(2641273971u, 60583, 16664, 177, 233, 159, 121, 162, 6, 220, 221);

        public static readonly Guid SafeRebootEngine = new Guid(3093170136u, 36156, 19506, 154, 157, 180, 237, 15, 168, 215, 175);

        public static readonly Guid SafeRebootRebootOperation = new Guid(2707168487u, 43575, 16849, 178, 94, 246, 81, 97, 103, 25, 4);

        public static readonly Guid VirtualInventoryEngine = new Guid(1981999639u, 36246, 16562, 152, 2, 200, 4, 198, 166, 220, 132);
    }
}
