using System;
using System.Collections.Generic;
using System.Linq;

using MELRERO.Core.Security;

namespace MELRERO.Deployment.Packaging
{
    /// <summary>A patch, by its id, whether it is a service pack and its language.</summary>
    public sealed class PatchSpecifier : IEquatable<PatchSpecifier>
    {
        public PatchSpecifier(Guid patchUid, bool isServicePack, int languageId)
        {
            PatchUid = patchUid;
            IsServicePack = isServicePack;
            LanguageId = languageId;
        }

        public Guid PatchUid { get; }

        public bool IsServicePack { get; }

        public int LanguageId { get; }

        public bool Equals(PatchSpecifier other) => other != null && other.PatchUid == PatchUid && other.IsServicePack == IsServicePack && other.LanguageId == LanguageId;

        public override bool Equals(object obj) => Equals(obj as PatchSpecifier);

        public override int GetHashCode() => PatchUid.GetHashCode() ^ LanguageId ^ (IsServicePack ? 1 : 0);

        public override string ToString() => PatchUid + "/" + LanguageId + (IsServicePack ? " (SP)" : string.Empty);
    }

    /// <summary>A patch to put in a deployment package for one product instance.</summary>
    public sealed class PackagerPatch
    {
        public PackagerPatch(string instanceName, PatchSpecifier patchSpecifier, int statusId)
        {
            InstanceName = instanceName;
            PatchSpecifier = patchSpecifier ?? throw new ArgumentNullException(nameof(patchSpecifier));
            StatusId = statusId;
        }

        public string InstanceName { get; }

        public PatchSpecifier PatchSpecifier { get; }

        /// <summary>The id the tracker reports this patch's status by.</summary>
        public int StatusId { get; }

        /// <summary>A file name to use instead of the catalog's.</summary>
        public string PatchFileNameOverride { get; set; }
    }

    /// <summary>A command run at a point of the deployment, for all patches or for one.</summary>
    public sealed class CustomActionParameter
    {
        public CustomActionParameter(CustomActionType customActionType, string command)
            : this(customActionType, command, null)
        {
        }

        public CustomActionParameter(CustomActionType customActionType, string command, PatchSpecifier patch)
        {
            CustomActionType = customActionType;
            Command = command ?? throw new ArgumentNullException(nameof(command));
            Patch = patch;
        }

        public CustomActionType CustomActionType { get; }

        /// <summary>The command, or the file it runs: the same text as <see cref="Command"/>.</summary>
        public string CommandOrFile => Command;

        public string Command { get; }

        public PatchSpecifier Patch { get; }
    }

    /// <summary>A distribution server a target may fetch its patches from.</summary>
    public sealed class DistributionServerParameter
    {
        public DistributionServerParameter(int id, string name, Uri uri, Credential credential)
        {
            Id = id;
            Name = name;
            Uri = uri ?? throw new ArgumentNullException(nameof(uri));
            Credential = credential;
        }

        public int Id { get; }

        public string Name { get; }

        public Uri Uri { get; }

        public Credential Credential { get; }
    }

    /// <summary>How targets use distribution servers.</summary>
    public sealed class DistributionServerConfiguration
    {
        public DistributionServerConfiguration(int errorRetry, int staggerStartupMinutes, bool useVendorSite, IEnumerable<KeyValuePair<string, int>> ipRanges,
            IEnumerable<DistributionServerParameter> distributionServers, DistributionServerParameter specificDistributionServer)
        {
            ErrorRetry = errorRetry;
            StaggerStartupMinutes = staggerStartupMinutes;
            UseVendorSite = useVendorSite;
            IpRanges = ipRanges?.ToArray() ?? Array.Empty<KeyValuePair<string, int>>();
            DistributionServers = distributionServers?.ToArray() ?? Array.Empty<DistributionServerParameter>();
            SpecificDistributionServer = specificDistributionServer;
        }

        public int ErrorRetry { get; }

        public int StaggerStartupMinutes { get; }

        public bool UseVendorSite { get; }

        /// <summary>IP ranges (text) mapped to the id of the server that serves them.</summary>
        public IReadOnlyList<KeyValuePair<string, int>> IpRanges { get; }

        public IReadOnlyList<DistributionServerParameter> DistributionServers { get; }

        public DistributionServerParameter SpecificDistributionServer { get; }
    }

    /// <summary>When a reboot is to happen: at a time, or after a delay.</summary>
    public sealed class ScheduleActionOptions
    {
        public ScheduleActionOptions(DateTime at)
        {
            At = at;
        }

        public ScheduleActionOptions(TimeSpan after)
        {
            After = after;
        }

        public DateTime? At { get; }

        public TimeSpan? After { get; }
    }

    /// <summary>How a user is asked before a reboot is forced.</summary>
    public sealed class ForceActionOptions
    {
        public ForceActionOptions(ScheduleActionOptions scheduledOperationOptions, TimeSpan timeUntilForce, bool allowUserToExtend, bool showUserDialog,
            TimeSpan dialogAutoCloseTime)
            : this(scheduledOperationOptions, timeUntilForce, TimeSpan.Zero, allowUserToExtend, showUserDialog, dialogAutoCloseTime)
        {
        }

        public ForceActionOptions(ScheduleActionOptions scheduledOperationOptions, TimeSpan timeUntilForce, TimeSpan timeToExtend, bool allowUserToExtend,
            bool showUserDialog, TimeSpan dialogAutoCloseTime)
        {
            ScheduledOperationOptions = scheduledOperationOptions;
            TimeUntilForce = timeUntilForce;
            TimeToExtend = timeToExtend;
            AllowUserToExtend = allowUserToExtend;
            ShowUserDialog = showUserDialog;
            DialogAutoCloseTime = dialogAutoCloseTime;
        }

        public ScheduleActionOptions ScheduledOperationOptions { get; }

        public TimeSpan TimeUntilForce { get; }

        public TimeSpan TimeToExtend { get; }

        public bool AllowUserToExtend { get; }

        public bool ShowUserDialog { get; }

        public TimeSpan DialogAutoCloseTime { get; }
    }

    /// <summary>What a target does about rebooting around a deployment.</summary>
    public sealed class SafeRebootOptions
    {
        public SafeRebootOptions(PowerState powerState, ScheduleActionOptions requestSafeRebootAfter, ForceActionOptions requestSafeRebootDetails,
            SafeRebootRequestor requestSafeRebootRequestor, string requestSafeRebootOnBehalfOf, string requestSafeRebootReason = null)
        {
            PowerState = powerState;
            RequestSafeRebootAfter = requestSafeRebootAfter;
            RequestSafeRebootDetails = requestSafeRebootDetails;
            RequestSafeRebootRequestor = requestSafeRebootRequestor;
            RequestSafeRebootOnBehalfOf = requestSafeRebootOnBehalfOf;
            RequestSafeRebootReason = requestSafeRebootReason;
        }

        public PowerState PowerState { get; }

        public ScheduleActionOptions RequestSafeRebootAfter { get; }

        public ForceActionOptions RequestSafeRebootDetails { get; }

        public SafeRebootRequestor RequestSafeRebootRequestor { get; }

        public string RequestSafeRebootOnBehalfOf { get; }

        public string RequestSafeRebootReason { get; }
    }

    /// <summary>Where a target reports status when it cannot reach the console.</summary>
    public sealed class OfflineStatusParameters
    {
        public string StatusHandlerLibrary { get; set; }
    }

    /// <summary>Where a target reports status to the console's tracking service.</summary>
    public sealed class OnlineStatusParameters
    {
        public string StatusHandlerLibrary { get; set; }

        public Uri TrackingService { get; set; }
    }

    /// <summary>How patches are installed on a target.</summary>
    public sealed class InstallationParameters
    {
        private string[] _userFiles = Array.Empty<string>();
        private CustomActionParameter[] _customActionParameters = Array.Empty<CustomActionParameter>();

        public DeployMode DeployMode { get; set; }

        public OfflineStatusParameters OfflineStatus { get; set; }

        public OnlineStatusParameters OnlineStatus { get; set; }

        public SafeRebootOptions PreDeploymentRebootOptions { get; set; }

        public SafeRebootOptions PostDeploymentRebootOptions { get; set; }

        public bool PostDeployRebootOnlyIfRequired { get; set; }

        public bool PatchAllSqlInstances { get; set; }

        public bool QuietMode { get; set; }

        public bool RemoteDialogShown { get; set; }

        public string RemoteDialogTitleText { get; set; }

        public string RemoteDialogDescriptionText { get; set; }

        public string TaskFolderPath { get; set; }

        public bool RemoveTempFiles { get; set; }

        public int SchedulerPort { get; set; }

        public bool ShutdownIis { get; set; }

        public bool ShutdownSql { get; set; }

        public DistributionServerConfiguration DistributionServerConfiguration { get; set; }

        public bool ConfiguredToUseDistributionServers => DistributionServerConfiguration != null
            && (DistributionServerConfiguration.DistributionServers.Count > 0 || DistributionServerConfiguration.SpecificDistributionServer != null);

        public IReadOnlyList<string> UserFiles => _userFiles;

        public IReadOnlyList<CustomActionParameter> CustomActionParameters => _customActionParameters;

        public void SetUserFiles(IEnumerable<string> userFiles) => _userFiles = userFiles?.Where(f => !string.IsNullOrEmpty(f)).ToArray() ?? Array.Empty<string>();

        public void SetCustomActionParameters(IEnumerable<CustomActionParameter> parameters) => _customActionParameters = parameters?.ToArray() ?? Array.Empty<CustomActionParameter>();
    }
}
