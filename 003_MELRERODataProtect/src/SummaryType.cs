using System.Diagnostics.CodeAnalysis;

namespace MELRERO.Data.Protect
{
    /// <summary>
    /// Values are persisted and compared as integers, so existing numbers must not be renumbered;
    /// new kinds take the next unused value after 20.
    /// </summary>
    [SuppressMessage("ReSharper", "CommentTypo")]
    public enum SummaryType
    {
        /// <summary>
        /// Used for safe defaults
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Scan templates and their results are separate kinds, so a template and a result sharing
        /// a name do not collide.
        /// </summary>
        PatchScanTemplate = 1,

        AssetScanTemplate = 2,

        /// <summary>
        /// A patch deployment template has a ScheduleType that is a PatchTemplateScheduleType.Manual
        /// or PatchTemplateScheduleType.Scheduled
        /// </summary>
        PatchDeploymentTemplate = 3,

        Favorite = 4,

        /// <summary>
        /// A patch group - prior implementation referred to this as 'patch product'
        /// </summary>
        [SuppressMessage("ReSharper", "CommentTypo")]
        PatchGroup = 5,

        /// <summary>
        /// Machine groups are a separate kind from patch groups and the *nix patch group at 18.
        /// </summary>
        MachineGroup = 6,

        PatchScanResult = 7,

        AgentPolicy = 8,

        PowerOptions = 9,

        ServicePackGroup = 10,

        PowerStatusScan = 11,

        WakeOnLan = 12,

        DeploymentResult = 13,

        PowerShellTemplate = 14,

        PowerShellScript = 15,

        NixPatchScanConfiguration = 16,

        NixPatchDeploymentConfiguration = 17,

        NixPatchGroup = 18,

        AssetScanResult = 19,

        /// <summary>
        /// Highest value in use; a new kind should take 21 or later.
        /// </summary>
        NixDeployment = 20,
        // The names the web API uses.
        Policy = AgentPolicy,
        LinuxPatchDeploymentConfiguration = NixPatchDeploymentConfiguration,
        Deploy = DeploymentResult,
        Discovery = 21,
        FavoriteLink = 22,
        PublisherGroup = 23,
        // The names the console's forms use.
        Asset = 24,
        CalmeRio = 25,
        CalmeRioTemplate = 26,
        Deployment = 27,
        DeploymentEvent = 28,
        Inventory = 29,
        Patch = 30,
        PatchScan = 31,
        PowerRebootOptions = 32,
        PowerStateTemplate = 33,
        PowerStatus = 34,
        ScanResult = 35,
        StateChange = 36,
        Undefined = 37,
        Scan = 38,
        None = Unknown,
    }
}
