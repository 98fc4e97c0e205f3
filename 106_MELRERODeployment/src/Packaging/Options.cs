/*
 * Data contracts describing a deployment package and how targets install it: which patches, custom
 * commands, distribution servers, reboot behaviour and status reporting to use. Most types are
 * immutable DataContract classes whose private property setters serve the serializer.
 * DistributionServerClientBinding and DistributionServerConfiguration keep private fields as data
 * members and expose read-only views built from them. InstallationParameters is the mutable
 * aggregate, filled in through setters, whose lists change only through SetUserFiles and
 * SetCustomActionParameters. PatchSpecifier has value equality over all three of its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Deployments;

namespace MELRERO.Deployment.Packaging
{
    /// <summary>A patch, by its id, whether it is a service pack and its language.</summary>
    [DataContract]
    public sealed class PatchSpecifier : IEquatable<PatchSpecifier>
    {
        public PatchSpecifier(Guid patchUid, bool isServicePack, int languageId)
        {
            PatchId = patchUid;
            IsServicePack = isServicePack;
            // The language id is stored as Region; both names refer to the same value.
            Region = languageId;
        }

        /// <summary>
        /// Private setters serve deserialization; other code cannot change a specifier after
        /// construction.
        /// </summary>
        [DataMember]
        public Guid PatchId { get; private set; }

        [DataMember]
        public bool IsServicePack { get; private set; }

        /// <summary>The patch's language id.</summary>
        [DataMember]
        public int Region { get; private set; }

        /// <summary>
        /// All three fields must match, so the same patch id as a service pack and not, or in two
        /// languages, gives different specifiers.
        /// </summary>
        public bool Equals(PatchSpecifier other) => other != null && other.PatchId == PatchId && other.IsServicePack == IsServicePack && other.Region == Region;

        public override bool Equals(object obj) => Equals(obj as PatchSpecifier);

        /// <summary>
        /// Combines by XOR: for language 1033 and a service pack, the patch id's hash is XORed with
        /// 1033 ^ 1 = 1032.
        /// </summary>
        public override int GetHashCode() => PatchId.GetHashCode() ^ Region ^ (IsServicePack ? 1 : 0);

        /// <summary>
        /// Prints the patch id, a slash and the language id, with " (SP)" appended for service
        /// packs.
        /// </summary>
        public override string ToString() => PatchId + "/" + Region + (IsServicePack ? " (SP)" : string.Empty);
    }

    /// <summary>A patch to put in a deployment package for one product instance.</summary>
    [DataContract]
    public sealed class PackagerPatch
    {
        public PackagerPatch(string instanceName, PatchSpecifier patchSpecifier, long statusId)
        {
            InstanceName = instanceName;
            // The instance name may be null; only the specifier is required.
            PatchSpecifier = patchSpecifier ?? throw new ArgumentNullException(nameof(patchSpecifier));
            StatusId = statusId;
        }

        [DataMember]
        public string InstanceName { get; private set; }

        [DataMember]
        public PatchSpecifier PatchSpecifier { get; private set; }

        /// <summary>The id the tracker reports this patch's status by.</summary>
        [DataMember]
        public long StatusId { get; private set; }

        /// <summary>A file name to use instead of the catalog's.</summary>
        [DataMember]
        public string PatchFileNameOverride { get; set; }
    }

    /// <summary>A command run at a point of the deployment, for all patches or for one.</summary>
    [DataContract]
    public sealed class CustomActionParameter
    {
        /// <summary>
        /// Leaves PatchSpecifier null, so the action is not tied to a patch.
        /// </summary>
        public CustomActionParameter(CustomActionType customActionType, string command)
            : this(customActionType, command, null)
        {
        }

        public CustomActionParameter(CustomActionType customActionType, string command, PatchSpecifier patch)
        {
            CustomActionType = customActionType;
            // A null command is rejected here, so every constructed action has text for
            // CommandOrFile to return.
            Command = command ?? throw new ArgumentNullException(nameof(command));
            PatchSpecifier = patch;
        }

        [DataMember]
        public CustomActionType CustomActionType { get; private set; }

        /// <summary>The command, or the file it runs: the same text as <see cref="Command"/>.</summary>
        public string CommandOrFile => Command;

        /// <summary>
        /// Only Command is serialized; CommandOrFile is computed from it and so follows it after
        /// deserialization.
        /// </summary>
        [DataMember]
        public string Command { get; private set; }

        [DataMember]
        public PatchSpecifier PatchSpecifier { get; private set; }
    }

    /// <summary>A distribution server a target may fetch its patches from.</summary>
    [DataContract]
    public sealed class DistributionServerParameter
    {
        public DistributionServerParameter(int id, string name, Uri uri, Credential credential)
        {
            Id = id;
            Name = name;
            // Only the URI is required; the name and credential may be null.
            Uri = uri ?? throw new ArgumentNullException(nameof(uri));
            Credential = credential;
        }

        [DataMember]
        public int Id { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        [DataMember]
        public Uri Uri { get; private set; }

        [DataMember]
        public Credential Credential { get; private set; }
    }

    /// <summary>An IP range bound to the distribution server (and the fallback server) its targets fetch from.</summary>
    [DataContract]
    public sealed class DistributionServerClientBinding
    {
        public DistributionServerClientBinding(IPRange range, string primaryServerName, string secondaryServerName)
        {
            if (range == null)
                throw new ArgumentNullException(nameof(range));
            // The bounds are stored as address text because these strings, not the IPRange, are
            // the data members.
            _lowerBound = range.LowerBound.ToString();
            _upperBound = range.UpperBound.ToString();
            // The primary server is required; the secondary, the fallback, may be null.
            PrimaryServerName = primaryServerName ?? throw new ArgumentNullException(nameof(primaryServerName));
            SecondaryServerName = secondaryServerName;
        }

        [DataMember]
        private string _lowerBound;

        [DataMember]
        private string _upperBound;

        /// <summary>
        /// Builds a new IPRange on each read by parsing the stored bounds, so IPAddress.Parse
        /// throws if the stored text is not an address.
        /// </summary>
        public IPRange Range => IPRange.CreateRange(System.Net.IPAddress.Parse(_lowerBound), System.Net.IPAddress.Parse(_upperBound));

        [DataMember]
        public string PrimaryServerName { get; private set; }

        [DataMember]
        public string SecondaryServerName { get; private set; }
    }

    /// <summary>How targets use distribution servers.</summary>
    [DataContract]
    public sealed class DistributionServerConfiguration
    {
        /// <summary>
        /// Arrays are the serialized form; IpRanges and DistributionServers expose them read-only.
        /// </summary>
        [DataMember]
        private DistributionServerClientBinding[] _ipRanges;

        [DataMember]
        private DistributionServerParameter[] _distributionServers;

        /// <summary>Targets use the one specific server (or none).</summary>
        public DistributionServerConfiguration(RelayErrorRetry errorRetry, int? staggerStartupMinutes, bool useVendorSite, DistributionServerParameter specificDistributionServer)
            : this(errorRetry, staggerStartupMinutes, useVendorSite, null, null, specificDistributionServer)
        {
        }

        /// <summary>Targets pick their server by the IP range they are in.</summary>
        public DistributionServerConfiguration(RelayErrorRetry errorRetry, int? staggerStartupMinutes, bool useVendorSite, IEnumerable<DistributionServerClientBinding> ipRanges,
            IEnumerable<DistributionServerParameter> distributionServers, DistributionServerParameter specificDistributionServer)
        {
            ErrorRetry = errorRetry;
            StaggerStartupMinutes = staggerStartupMinutes;
            UseVendorSite = useVendorSite;
            // Null sequences become empty arrays, so after construction the lists are never null
            // and ConfiguredToUseDistributionServers can read their counts.
            _ipRanges = ipRanges?.ToArray() ?? Array.Empty<DistributionServerClientBinding>();
            _distributionServers = distributionServers?.ToArray() ?? Array.Empty<DistributionServerParameter>();
            // A specific server may be set alongside the lists; the single-server constructor
            // passes null for both lists, which leaves them empty.
            SpecificDistributionServer = specificDistributionServer;
        }

        [DataMember]
        public RelayErrorRetry ErrorRetry { get; private set; }

        /// <summary>Minutes over which targets stagger their start; null when they do not.</summary>
        [DataMember]
        public int? StaggerStartupMinutes { get; private set; }

        [DataMember]
        public bool UseVendorSite { get; private set; }

        public IReadOnlyList<DistributionServerClientBinding> IpRanges => _ipRanges;

        public IReadOnlyList<DistributionServerParameter> DistributionServers => _distributionServers;

        [DataMember]
        public DistributionServerParameter SpecificDistributionServer { get; private set; }
    }

    /// <summary>When a reboot is to happen: at a time, or after a delay.</summary>
    [DataContract]
    public sealed class ScheduleActionOptions
    {
        public ScheduleActionOptions(DateTime at)
        {
            // Each constructor sets one of At and After, and the other stays null.
            At = at;
        }

        public ScheduleActionOptions(TimeSpan after)
        {
            After = after;
        }

        [DataMember]
        public DateTime? At { get; private set; }

        [DataMember]
        public TimeSpan? After { get; private set; }
    }

    /// <summary>How a user is asked before a reboot is forced.</summary>
    [DataContract]
    public sealed class ForceActionOptions
    {
        /// <summary>
        /// The shorter form allows no extension time: TimeToExtend is TimeSpan.Zero.
        /// </summary>
        public ForceActionOptions(ScheduleActionOptions scheduledOperationOptions, TimeSpan timeUntilForce, bool allowUserToExtend, bool showUserDialog,
            TimeSpan dialogAutoCloseTime)
            : this(scheduledOperationOptions, timeUntilForce, TimeSpan.Zero, allowUserToExtend, showUserDialog, dialogAutoCloseTime)
        {
        }

        public ForceActionOptions(ScheduleActionOptions scheduledOperationOptions, TimeSpan timeUntilForce, TimeSpan timeToExtend, bool allowUserToExtend,
            bool showUserDialog, TimeSpan dialogAutoCloseTime)
        {
            // The schedule may be null, and the spans are stored without range checks.
            ScheduledOperationOptions = scheduledOperationOptions;
            TimeUntilForce = timeUntilForce;
            TimeToExtend = timeToExtend;
            AllowUserToExtend = allowUserToExtend;
            ShowUserDialog = showUserDialog;
            DialogAutoCloseTime = dialogAutoCloseTime;
        }

        [DataMember]
        public ScheduleActionOptions ScheduledOperationOptions { get; private set; }

        [DataMember]
        public TimeSpan TimeUntilForce { get; private set; }

        [DataMember]
        public TimeSpan TimeToExtend { get; private set; }

        [DataMember]
        public bool AllowUserToExtend { get; private set; }

        [DataMember]
        public bool ShowUserDialog { get; private set; }

        [DataMember]
        public TimeSpan DialogAutoCloseTime { get; private set; }
    }

    /// <summary>What a target does about rebooting around a deployment.</summary>
    [DataContract]
    public sealed class SafeRebootOptions
    {
        public SafeRebootOptions(PowerState powerState, ScheduleActionOptions requestSafeRebootAfter, ForceActionOptions requestSafeRebootDetails,
            SafeRebootRequestor requestSafeRebootRequestor, string requestSafeRebootOnBehalfOf, string requestSafeRebootReason = null)
        {
            // The reason defaults to null, and no other argument is checked for null either.
            PowerState = powerState;
            RequestSafeRebootAfter = requestSafeRebootAfter;
            RequestSafeRebootDetails = requestSafeRebootDetails;
            RequestSafeRebootRequestor = requestSafeRebootRequestor;
            RequestSafeRebootOnBehalfOf = requestSafeRebootOnBehalfOf;
            RequestSafeRebootReason = requestSafeRebootReason;
        }

        /// <summary>Leaves the target in the power state a deployment template names.</summary>
        public SafeRebootOptions(MELRERO.Data.Protect.Policies.TargetPowerState powerState, ScheduleActionOptions requestSafeRebootAfter, ForceActionOptions requestSafeRebootDetails,
            SafeRebootRequestor requestSafeRebootRequestor, string requestSafeRebootOnBehalfOf, string requestSafeRebootReason = null)
            : this(ToPowerState(powerState), requestSafeRebootAfter, requestSafeRebootDetails, requestSafeRebootRequestor, requestSafeRebootOnBehalfOf, requestSafeRebootReason)
        {
        }

        [DataMember]
        public PowerState PowerState { get; private set; }

        /// <summary>
        /// Maps template power states one to one, for example StayOnline to PoweredOn and Restart
        /// to Reboot; any other value becomes Unknown rather than throwing.
        /// </summary>
        private static PowerState ToPowerState(MELRERO.Data.Protect.Policies.TargetPowerState powerState)
        {
            switch (powerState)
            {
                case MELRERO.Data.Protect.Policies.TargetPowerState.StayOnline: return PowerState.PoweredOn;
                case MELRERO.Data.Protect.Policies.TargetPowerState.Sleep: return PowerState.Sleep;
                case MELRERO.Data.Protect.Policies.TargetPowerState.Hibernate: return PowerState.Hibernate;
                case MELRERO.Data.Protect.Policies.TargetPowerState.Shutdown: return PowerState.ShutDown;
                case MELRERO.Data.Protect.Policies.TargetPowerState.Restart: return PowerState.Reboot;
                case MELRERO.Data.Protect.Policies.TargetPowerState.RestartThenSleep: return PowerState.RestartThenSleep;
                case MELRERO.Data.Protect.Policies.TargetPowerState.RestartThenHibernate: return PowerState.RestartThenHibernate;
                case MELRERO.Data.Protect.Policies.TargetPowerState.RestartThenShutdown: return PowerState.RestartThenShutdown;
                default: return PowerState.Unknown;
            }
        }

        [DataMember]
        public ScheduleActionOptions RequestSafeRebootAfter { get; private set; }

        [DataMember]
        public ForceActionOptions RequestSafeRebootDetails { get; private set; }

        [DataMember]
        public SafeRebootRequestor RequestSafeRebootRequestor { get; private set; }

        [DataMember]
        public string RequestSafeRebootOnBehalfOf { get; private set; }

        [DataMember]
        public string RequestSafeRebootReason { get; private set; }
    }

    /// <summary>Where a target reports status when it cannot reach the console.</summary>
    public sealed class OfflineStatusParameters
    {
        /// <summary>
        /// Unlike the types above, the status parameter classes and InstallationParameters are not
        /// data contracts and have public setters.
        /// </summary>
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
        /// <summary>
        /// Both lists start empty and the Set methods replace null with an empty array, so
        /// UserFiles and CustomActionParameters are never null.
        /// </summary>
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

        /// <summary>
        /// True when servers are listed or a specific server is set; IP range bindings alone do not
        /// count, and a null configuration gives false. For example, a configuration with an empty
        /// server list but a specific server gives true.
        /// </summary>
        public bool ConfiguredToUseDistributionServers => DistributionServerConfiguration != null
            && (DistributionServerConfiguration.DistributionServers.Count > 0 || DistributionServerConfiguration.SpecificDistributionServer != null);

        public IReadOnlyList<string> UserFiles => _userFiles;

        public IReadOnlyList<CustomActionParameter> CustomActionParameters => _customActionParameters;

        /// <summary>
        /// Null gives an empty list, and null or empty names are dropped, so {"a.cmd", "", null}
        /// keeps only "a.cmd"; each call replaces the previous list.
        /// </summary>
        public void SetUserFiles(IEnumerable<string> userFiles) => _userFiles = userFiles?.Where(f => !string.IsNullOrEmpty(f)).ToArray() ?? Array.Empty<string>();

        /// <summary>
        /// Null gives an empty list; otherwise the entries are copied as given, including null
        /// ones, and replace any earlier list.
        /// </summary>
        public void SetCustomActionParameters(IEnumerable<CustomActionParameter> parameters) => _customActionParameters = parameters?.ToArray() ?? Array.Empty<CustomActionParameter>();
    }
}
