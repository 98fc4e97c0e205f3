using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Agents;
using MELRERO.Engines;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Properties;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.CatalogData;

namespace MELRERO.UI.Controllers.Machines
{
    using Agent = MELRERO.Data.Services.Agents.Agent;
    /// <summary>
    /// Represents a single machine.
    /// Provides managed computers from an organization or devices found in server scans.
    /// </summary>
    public sealed class Machine : IKeyedType<Tuple<int, string>>, IEquatable<Machine>
    {
        private string _assignedACConfiguration;
        private string _assignedGroup;
        private string _domainName;
        private int? _endOfLifeProductCount;
        private int? _installedPatchCount;
        private IPAddress _ipAddress;
        private string _machineGroup;
        private MachineType _machineType;
        private int _managedMachineId;
        private int? _missingPatchCount;
        private int? _missingProductLevelCount;
        private string _name;
        private string _operatingSystem;
        private string _operatingSystemLanguage;
        private string _operatingSystemServicePack;
        private string _operatingSystemWithServicePack;
        private DateTime? _osEndOfLife;
        private PatchBreakdown? _patchBreakdown;
        private string _patchPercent;
        private int? _scanMachineId;
        private ScanMachineSummary _scanMachineSummary;
        private string _sourceKB;
        private string _sourceQuery;
        private MachineSummary _summary;
        private Tuple<int, string> _uniqueInstanceOfMachineKey;

        /// <summary>
        /// Several install states share one display string, such as InstallComplete and
        /// UpdatedBySuite both mapping to LegacyActive. Any new AgentInstallState value must be
        /// added here or it will display as Error.
        /// </summary>
        private static readonly Dictionary<AgentInstallState, string> _agentStateStrings = new Dictionary<AgentInstallState, string>
        {
            {AgentInstallState.None, Resources.NoAgentInstalled},
            {AgentInstallState.InstallComplete, Resources.LegacyActive},
            {AgentInstallState.UpdatedBySuite, Resources.LegacyActive},
            {AgentInstallState.UninstallPending, Resources.LegacyStopPending},
            {AgentInstallState.InstallRequested, Resources.LegacyInstallPending},
            {AgentInstallState.OldAgentUninstallPending, Resources.LegacyUninstallPending},
            {AgentInstallState.InstallStarted, Resources.LegacyInstallRunning},
            {AgentInstallState.Installing, Resources.InstallPending},
            {AgentInstallState.InstallPending, Resources.InstalledWaiting},
            {AgentInstallState.RegistrationPending, Resources.WaitingForCheckIn},
            {AgentInstallState.InstallFailed, Resources.InstallError},
            {AgentInstallState.RegistrationRejected, Resources.RegistrationFailed},
            {AgentInstallState.RegistrationFailed, Resources.RegistrationTimeout},
            {AgentInstallState.Active, Resources.Active},
            {AgentInstallState.Inactive, Resources.Uninstalled},
            {AgentInstallState.UninstallRequested, Resources.UninstallPending},
            {AgentInstallState.FailedInitialCheckIn, Resources.FailedInitialCheckIn},
            {AgentInstallState.PolicyUpdateFailed, Resources.PolicyUpdateFailed}
        };

        private Machine(MELRERO.Data.Protect.Machines.MachineSummary machineSummary, string operatingSystem)
        {
            Bind(machineSummary, operatingSystem);
        }

        private Machine(ScanMachineSummary scanMachineSummary,
                        IReadOnlyCollection<DetectedPatchDetail> patchesForScannedMachine,
                        MELRERO.Data.Protect.Machines.MachineSummary machineSummary,
                        string operatingSystem)
        {
            // A scan result with no managed machine id cannot be keyed, so construction fails
            // before any counts are computed.
            if (!scanMachineSummary.MachineId.HasValue)
            {
                throw new InvalidOperationException(Resources.MachineIdMissing);
            }

            // A null patch list leaves all counts null, which makes BuildPatchBreakdown return no
            // breakdown and no percent.
            if (patchesForScannedMachine != null)
            {
                // These counts come from the scan's detected patches and take precedence over the
                // counts stored on the machine summary.
                _missingPatchCount = patchesForScannedMachine.Count(DetectedPatchDetailComposite.IsScanStateMissingPatch);
                _missingProductLevelCount = patchesForScannedMachine.Count(DetectedPatchDetailComposite.IsScanStateMissingServicePack);
                _installedPatchCount = patchesForScannedMachine.Count(DetectedPatchDetailComposite.IsScanStateFoundPatch);
                _endOfLifeProductCount = CountEndOfLifeProducts(patchesForScannedMachine);
            }
            BindInternal(scanMachineSummary, machineSummary, operatingSystem);
        }

        private Machine(ScanMachineSummary scanMachineSummary,
                        IReadOnlyCollection<DetectedPatchDetailComposite> patchesForScannedMachine,
                        MELRERO.Data.Protect.Machines.MachineSummary machineSummary,
                        string operatingSystem)
        {
            if (!scanMachineSummary.MachineId.HasValue)
            {
                throw new InvalidOperationException(Resources.MachineIdMissing);
            }

            if (patchesForScannedMachine != null)
            {
                _missingPatchCount = patchesForScannedMachine.Count(DetectedPatchDetailComposite.IsScanStateMissingPatch);
                _missingProductLevelCount = patchesForScannedMachine.Count(DetectedPatchDetailComposite.IsScanStateMissingServicePack);
                _installedPatchCount = patchesForScannedMachine.Count(DetectedPatchDetailComposite.IsScanStateFoundPatch);
                _endOfLifeProductCount = CountEndOfLifeProducts(patchesForScannedMachine);
            }

            BindInternal(scanMachineSummary, machineSummary, operatingSystem);
        }

        /// <summary>
        /// The date and time that agent policy events were last uploaded to the UTMC, expressed in local time.
        /// </summary>
        public DateTime? ACEventsLastUploadedLocalTime
        {
            get
            {
                return _summary.ACEventsLastUploadedUtcTime?.ToLocalTime();
            }
        }

        /// <summary>
        /// The state of the agent.
        /// </summary>
        public string AgentState
        {
            get
            {
                // Any state missing from the table displays the Error resource rather than
                // throwing.
                if (!_agentStateStrings.TryGetValue(AgentStateValue, out string agentState))
                {
                    agentState = Resources.Error;
                }

                return agentState;
            }
        }

        /// <summary>
        /// The state of the agent as an enum value.
        /// </summary>
        public AgentInstallState AgentStateValue
        {
            get
            {
                return _summary.AgentState;
            }
        }

        /// <summary>
        /// The version of the installed agent.
        /// </summary>
        public Version AgentVersion
        {
            get
            {
                return _summary.AgentVersion;
            }
        }

        /// <summary>
        /// The asset definition on the agent.
        /// </summary>
        public Version AssetDefinition
        {
            get
            {
                return _summary.AssetDefinitionVersion;
            }
        }

        /// <summary>
        /// The name of the assigned ACSettingsId.
        /// </summary>
        public string AssignedACConfiguration
        {
            get
            {
                return _assignedACConfiguration;
            }
        }

        /// <summary>
        /// The name of the assigned agent policy.
        /// </summary>
        public string AssignedAgentPolicy
        {
            get
            {
                return string.IsNullOrEmpty(_summary.AssignedAgentPolicy) ? Resources.NoPolicy : _summary.AssignedAgentPolicy;
            }
        }

        /// <summary>
        /// The name of the assigned credential.
        /// </summary>
        public string AssignedCredentialName
        {
            get
            {
                return _summary.AssignedCredentialName;
            }
        }

        /// <summary>
        /// The name of the assigned group of the machine.
        /// </summary>
        public string AssignedGroup
        {
            get
            {
                return _assignedGroup;
            }
        }

        /// <summary>
        /// The name of the console that last processed scan results for this machine.
        /// </summary>
        public string Console
        {
            get
            {
                return _summary.Console;
            }
        }

        /// <summary>
        /// The criticality of the machine.
        /// </summary>
        public MachineCriticality CriticalityValue
        {
            get
            {
                return _summary.MachineCriticality;
            }
        }

        /// <summary>
        /// Custom machine property.
        /// </summary>
        public string Custom1
        {
            get
            {
                return _summary.Custom1;
            }
        }

        /// <summary>
        /// Custom machine property.
        /// </summary>
        public string Custom2
        {
            get
            {
                return _summary.Custom2;
            }
        }

        /// <summary>
        /// Custom machine property.
        /// </summary>
        public string Custom3
        {
            get
            {
                return _summary.Custom3;
            }
        }

        /// <summary>
        /// A value indicating whether the appropriate OSType of the machine supports Listening Agents
        /// </summary>
        public bool DoesOSTypeSupportListeningAgents
        {
            get
            {
                return Agent.SupportsListeningAgents(OperatingSystemTypeValue);
            }
        }

        /// <summary>
        /// The domain that the machine is under.
        /// </summary>
        public string Domain
        {
            get
            {
                return _domainName;
            }
        }

        /// <summary>
        /// Count of end of life products present on this machine.
        /// Return NULL if it was not calculated.
        /// </summary>
        public int? EndOfLifeProductCount
        {
            get
            {
                return _endOfLifeProductCount;
            }
        }

        /// <summary>
        /// Containing machine has one of possibly agents
        /// </summary>
        public bool HasAgent
        {
            get
            {
                // Inactive counts as having no agent, just like None; every other state, including
                // failed and pending ones, counts as having an agent.
                return AgentStateValue != AgentInstallState.None && AgentStateValue != AgentInstallState.Inactive;
            }
        }

        /// <summary>
        /// True if missing patches, or missing product levels
        /// </summary>
        public bool HasMissingPatchesOrServicePacks
        {
            get
            {
                return (MissingPatchCount.HasValue && MissingPatchCount.Value > 0) ||
                       (MissingServicePackCount.HasValue && MissingServicePackCount.Value > 0);
            }
        }

        /// <summary>
        /// Indicates if a virtual machine is assigned.
        /// </summary>
        public bool HasVirtualMachine
        {
            get
            {
                return _summary.VirtualMachine != null;
            }
        }

        /// <summary>
        /// number of detected patches installed on the machine.
        /// </summary>
        public int? InstalledPatchCount
        {
            get
            {
                return _installedPatchCount;
            }
        }

        /// <summary>
        /// The IP address of the machine.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                return _ipAddress;
            }
        }

        /// <summary>
        /// A value indicating whether the machine is a guest hosted on a virtual server that we know about.
        /// </summary>
        public bool IsHostedVirtualMachine
        {
            get
            {
                return _summary.VirtualMachine?.IsHostedVirtualMachine ?? false;
            }
        }

        /// <summary>
        /// The last date and time the agent checked sent back results.
        /// </summary>
        public DateTime? LastAgentCheckIn
        {
            get
            {
                return _summary.LastAgentCheckIn?.ToLocalTime();
            }
        }

        /// <summary>
        /// The name of the last asset scan template used to scan the machine.
        /// </summary>
        public string LastAssetScanTemplate
        {
            get
            {
                return _summary.LastAssetScanTemplate;
            }
        }

        /// <summary>
        /// The name of the last server scan template used to scan the machine.
        /// </summary>
        public string LastScanTemplate
        {
            get
            {
                return _summary.LastScanTemplate;
            }
        }

        /// <summary>
        /// The date of the most recent asset scan.
        /// </summary>
        public DateTime? LatestAssetScanDate
        {
            get
            {
                return _summary.LatestAssetScanDate?.ToLocalTime();
            }
        }

        /// <summary>
        /// The date of the most recent patch scan assessment.
        /// </summary>
        public DateTime? LatestPatchScanDate
        {
            get
            {
                return _summary.LatestPatchScanDate?.ToLocalTime();
            }
        }

        /// <summary>
        /// The id of the most recent patch scan assessment.
        /// </summary>
        public int? LatestPatchScanId
        {
            get
            {
                return _summary.LatestPatchScanId;
            }
        }

        /// <summary>
        /// The criticality of the machine as a string.
        /// </summary>
        public string MachineCriticality
        {
            get
            {
                switch (CriticalityValue)
                {
                    case MELRERO.Data.Protect.Machines.MachineCriticality.Critical:
                        return Resources.Critical;
                    case MELRERO.Data.Protect.Machines.MachineCriticality.High:
                        return Resources.High;
                    case MELRERO.Data.Protect.Machines.MachineCriticality.Medium:
                        return Resources.Medium;
                    case MELRERO.Data.Protect.Machines.MachineCriticality.Low:
                        return Resources.Low;
                    case MELRERO.Data.Protect.Machines.MachineCriticality.Ignore:
                        return Resources.Ignore;
                    default:
                        return Resources.None;
                }
            }
        }

        /// <summary>
        /// The group that the machine is assigned to.
        /// </summary>
        public string MachineGroup
        {
            get
            {
                return _machineGroup;
            }
        }

        /// <summary>
        /// The name of the machine.
        /// </summary>
        public string MachineName
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// The type of machine.
        /// </summary>
        public MachineType MachineType
        {
            get
            {
                return _machineType;
            }
        }

        /// <summary>
        /// The unique id of this machine in the database.
        /// </summary>
        public int ManagedMachineId
        {
            get
            {
                return _managedMachineId;
            }
        }

        /// <summary>
        /// number of detected patches not installed on the machine and not superseded by another patch.
        /// </summary>
        public int? MissingPatchCount
        {
            get
            {
                return _missingPatchCount;
            }
        }

        /// <summary>
        /// number of detected product levels not present on the machine.
        /// </summary>
        public int? MissingServicePackCount
        {
            get
            {
                return _missingProductLevelCount;
            }
        }

        /// <summary>
        /// The resolution level of the operating system. e.g., family, version, the platform, and the family.
        /// </summary>
        public string OperatingSystem
        {
            get
            {
                return _operatingSystem;
            }
        }

        /// <summary>
        /// The end of life date of the underlying software.
        /// </summary>
        public DateTime? OperatingSystemEndOfLife
        {
            get
            {
                return _osEndOfLife;
            }
        }

        /// <summary>
        /// The language of the operating system.
        /// </summary>
        public string OperatingSystemLanguage
        {
            get
            {
                return _operatingSystemLanguage;
            }
        }

        /// <summary>
        /// The service pack installed of the operating system.
        /// </summary>
        public string OperatingSystemServicePack
        {
            get
            {
                return _operatingSystemServicePack;
            }
        }

        /// <summary>
        /// The operating system type of the machine.
        /// </summary>
        public string OperatingSystemType
        {
            get
            {
                return OperatingSystemTypeValue.ToOsTypeDisplayName();
            }
        }

        /// <summary>
        /// The operating system type of the machine as an enum.
        /// </summary>
        public OSType OperatingSystemTypeValue
        {
            get
            {
                return _summary.OSType;
            }
        }

        /// <summary>
        /// The resolution level of the operating system and it's service pack.
        /// </summary>
        public string OperatingSystemWithServicePack
        {
            get
            {
                // The combined text is built on first read and cached. It is not cleared when Bind
                // runs again, so after Refresh it can still show the OS and service pack from
                // before. A null service pack leaves a trailing space.
                return _operatingSystemWithServicePack ?? (_operatingSystemWithServicePack = string.Format(CultureInfo.CurrentCulture, "{0} {1}", _operatingSystem, _operatingSystemServicePack));
            }
        }

        /// <summary>
        /// Contains values related to number of installed patches and number of missing patches that are not superseded by another patch.
        /// Cotains NULL if isn't not filled.
        /// </summary>
        public PatchBreakdown? PatchBreakdown
        {
            get
            {
                return _patchBreakdown;
            }
        }

        /// <summary>
        /// The patch definition on the agent.
        /// </summary>
        public Version PatchDefinition
        {
            get
            {
                return _summary.PatchDefinitionVersion;
            }
        }

        /// <summary>
        /// Percentage of installed patches over installed and missing patches after excluding superseded patches missing on this machine that are not superseded by another patch installed.
        /// </summary>
        public string PatchPercent
        {
            get
            {
                return _patchPercent;
            }
        }

        /// <summary>
        /// Percentage of installed patches over installed and missing patches after excluding superseded patches missing on this machine that are not superseded by another patch installed.
        /// </summary>
        public float? PatchPercentValue
        {
            get
            {
                return _patchBreakdown?.Percent;
            }
        }

        /// <summary>
        /// The location (Domain\Container) of the machine from the last domain scan.
        /// </summary>
        public string Path
        {
            get
            {
                return _summary.Path;
            }
        }

        /// <summary>
        /// The remote desktop (VNC, VMWare web console) port, if configured.
        /// </summary>
        public int? RemoteDesktopPort
        {
            get
            {
                return _summary.RdpPort;
            }
        }

        /// <summary>
        /// The name of the assigned agent policy that was last reported by the agent.
        /// This property is null when an agent policy is not reported by the agent.
        /// </summary>
        public string ReportedAgentPolicy
        {
            get
            {
                return _summary.ReportedAgentPolicy;
            }
        }

        /// <summary>
        /// The last scan machine.
        /// </summary>
        internal ScanMachineSummary ScanMachine
        {
            get
            {
                return _scanMachineSummary;
            }
        }

        /// <summary>
        /// The id of the last scan machine.
        /// </summary>
        public int? ScanMachineId
        {
            get
            {
                return _scanMachineId;
            }
        }

        /// <summary>
        /// The source knowledge base of the patch.
        /// </summary>
        public string SourceKB
        {
            get
            {
                return _sourceKB;
            }
            internal set
            {
                _sourceKB = value;
            }
        }

        /// <summary>
        /// The source query id associated with this patch.
        /// </summary>
        public string SourceQuery
        {
            get
            {
                return _sourceQuery;
            }
            set
            {
                _sourceQuery = value;
            }
        }

        /// <summary>
        /// The source query image.
        /// </summary>
        public ImageDescriptor SourceQueryImage
        {
            get
            {
                return MapSourceQuery(SourceQuery);
            }
        }

        /// <summary>
        /// Internal machine summary.
        /// </summary>
        internal MachineSummary Summary
        {
            get
            {
                return _summary;
            }
        }

        /// <summary>
        /// True if using latest policy; false otherwise.
        /// </summary>
        public string UsingLatestPolicy
        {
            get
            {
                return _summary.UsingLatestPolicy?.ToYesNo();
            }
        }

        /// <summary>
        /// The id of the assigned virtual machine (if any).
        /// </summary>
        public int? VirtualMachineId
        {
            get
            {
                return _summary.VirtualMachineId;
            }
        }

        /// <summary>
        /// The name of the assigned virtual machine (if any).
        /// </summary>
        public string VirtualMachineName
        {
            get
            {
                return _summary.VirtualMachineName;
            }
        }

        /// <summary>
        /// The name of the assigned hosting VM Manager (if any).
        /// </summary>
        public string VirtualServerName
        {
            get
            {
                return _summary.VirtualServerName;
            }
        }

        /// <summary>
        /// Does this os type can run this task type
        /// </summary>
        /// <param name="taskType"></param>
        /// <returns></returns>
        public bool DoesOSTypeSupportTask(PolicyTaskType taskType)
        {
            switch (OperatingSystemTypeValue)
            {
                case OSType.Linux:
                    // Linux accepts only LinuxPatchScan and PatchInstall; it never accepts
                    // AssetScan or PatchScan.
                    return taskType == PolicyTaskType.LinuxPatch ||
                        taskType == PolicyTaskType.PatchApply;
                case OSType.Windows:
                    return taskType == PolicyTaskType.Asset ||
                        taskType == PolicyTaskType.PatchApply ||
                        taskType == PolicyTaskType.Patch;
                default:
                    // Any OS type other than Linux or Windows throws, even though the parameter
                    // named in the exception is taskType.
                    throw new ArgumentOutOfRangeException("taskType", taskType, Resources.InvalidPolicyTaskType);
            }
        }

        /// <summary>
        /// Checks if the last ran patch scan was from a Linux machine.
        /// Used to determine whether to render an empty page as 'No Data' or
        /// 'Not Supported' on ScanDetail.aspx.
        /// </summary>
        /// <returns></returns>
        public bool HasLinuxPatchScan()
        {
            return LatestPatchScanDate != null && OperatingSystemTypeValue == OSType.Linux;
        }

        /// <summary>
        /// Indicates if it has an agent installed which also has the ability to support Listening Agents
        /// </summary>
        /// <returns></returns>
        public bool HasListeningAgentInstalled(IReadOnlyDictionary<string, bool> policyNameToListeningAbilityMap)
        {
            // The map must not be null even when the machine has no agent and the result would be
            // false anyway.
            MELRERO.Core.Argument.NotNull(policyNameToListeningAbilityMap, "policyNameToListeningAbilityMap");
            if (!HasAgent)
            {
                return false;
            }
            bool result;
            // The policy lookup uses the display name from AssignedAgentPolicy, so a machine with
            // no policy is looked up under the NoPolicy resource text. A policy missing from the
            // map counts as not listening.
            return DoesOSTypeSupportListeningAgents &&
                   policyNameToListeningAbilityMap.TryGetValue(AssignedAgentPolicy, out result)
                       ? result
                       : false;
        }

        /// <summary>
        /// Checks if the last ran asset scan was from a Windows machine.
        /// Used to determine whether to render an empty page as 'No Data' or
        /// 'Not Supported' on ScanDetail.aspx.
        /// </summary>
        /// <returns></returns>
        public bool HasWindowsAssetScan()
        {
            return LatestAssetScanDate != null && OperatingSystemTypeValue == OSType.Windows;
        }

        /// <summary>
        /// Checks if the last ran patch scan was from a Windows machine.
        /// Used to determine whether to render an empty page as 'No Data' or
        /// 'Not Supported' on ScanDetail.aspx.
        /// </summary>
        /// <returns></returns>
        public bool HasWindowsPatchScan()
        {
            return LatestPatchScanDate != null && OperatingSystemTypeValue == OSType.Windows;
        }

        /// <summary>
        /// Determines whether this machine is a Linux machine.
        /// </summary>
        public bool IsLinuxMachine()
        {
            return OperatingSystemTypeValue == OSType.Linux;
        }

        /// <summary>
        /// Returns true if this machine is a Windows or Unknown machine.
        /// </summary>
        public bool IsWindowsOrUnknownMachine()
        {
            return MachineExtensions.IsWindowsOrUnknownMachine(this);
        }

        /// <summary>
        /// Provides an asynchronous refresh of the machine.
        /// </summary>
        /// <param name="eventAggregator">The <see cref="IEventAggregator"/>.</param>
        /// <param name="cancellationToken">The cancellation token for the asynchronous task.</param>
        /// <returns>An asynchronous task awaiter.</returns>
        public async Task RefreshAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
        {
            (MachineSummary newMachineSummary, NixPatchCatalog nixPatchCatalog) = await ThreadingExtensions.RunOnDefaultAsync(async () =>
            {
                ICredentialController credentialController = CredentialController.Create();
                // A null result here means the machine was deleted, and Refresh clears the summary
                // in that case.
                MachineSummary machineSummary = await RepositoryFactory.Current.CreateInstance<IMachineSummaryRepository>()
                  .FindAsync(_summary.ManagedMachineId, credentialController.UserCertificateManagerAdapter.GetCurrent(), cancellationToken).ConfigureAwait(false);
                NixPatchCatalog platformPatchCatalog = await CatalogDataController.FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
                return (machineSummary, platformPatchCatalog);
            }, cancellationToken).ConfigureAwait(false);


            // The fetch runs off the calling context; Refresh then applies the result after the
            // await.
            Refresh(newMachineSummary, nixPatchCatalog);
        }

        /// <summary>
        /// Determines if the specific object is equal to this <see cref="Machine"/> instance.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if equal; otherwise, false.</returns>
        public override bool Equals(Object obj)
        {
            return Equals(obj as Machine);
        }

        /// <summary>
        /// Returns the hash code of this <see cref="Machine"/> instance.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses only the machine id, while Equals also compares the suffix, so
            // instances made unique under the same id still hash together. That is consistent with
            // Equals.
            return this.UniqueId.Item1;
        }

        /// <summary>
        /// Returns the name of this <see cref="Machine"/> instance.
        /// </summary>
        public override string ToString()
        {
            return this.MachineName;
        }

        /// <summary>
        /// Retrieves the unique id of this <see cref="Machine"/> instance.
        /// </summary>
        public Tuple<int, string> UniqueId
        {
            get
            {
                return _uniqueInstanceOfMachineKey;
            }
        }

        /// <summary>
        /// Determines if the specific <see cref="Machine"/> instance is equal to this one.
        /// </summary>
        /// <param name="other">The other <see cref="Machine"/> instance to compare.</param>
        /// <returns>True if equal; otherwise, false.</returns>
        public bool Equals(Machine other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Equality is by UniqueId, meaning the managed machine id plus the MakeUnique suffix,
            // not by reference or by content.
            return UniqueId.Equals(other.UniqueId);
        }

        /// <summary>
        /// Creates a <see cref="Machine"/> from a <see cref="ScanMachineSummary"/>.
        /// </summary>
        /// <param name="scanMachineSummary">The underlying <see cref="ScanMachineSummary"/>.</param>
        /// <param name="patchesForScannedMachine">Patches for this machine.</param>
        /// <param name="machineSummary">The underlying scan machine summary.</param>
        /// <param name="linuxPatchCatalog">The current Linux patch catalog.</param>
        internal static Machine Create(ScanMachineSummary scanMachineSummary,
                                       IReadOnlyCollection<DetectedPatchDetail> patchesForScannedMachine,
                                       MELRERO.Data.Protect.Machines.MachineSummary machineSummary,
                                       NixPatchCatalog linuxPatchCatalog)
        {
            return new Machine(scanMachineSummary, patchesForScannedMachine, machineSummary, GetOperatingSystem(machineSummary, linuxPatchCatalog));
        }

        /// <summary>
        /// Creates a <see cref="Machine"/> from a <see cref="ScanMachineSummary"/>.
        /// </summary>
        /// <param name="scanMachineSummary">The underying <see cref="ScanMachineSummary"/>.</param>
        /// <param name="machineSummary">The underlying scan machine summary.</param>
        /// <param name="linuxPatchCatalog">The current Linux patch catalog.</param>
        /// <param name="patchesForScannedMachine">Patches for this machine.</param>
        internal static Machine Create(ScanMachineSummary scanMachineSummary,
                                       IReadOnlyCollection<DetectedPatchDetailComposite> patchesForScannedMachine,
                                       MELRERO.Data.Protect.Machines.MachineSummary machineSummary,
                                       NixPatchCatalog linuxPatchCatalog)
        {
            return new Machine(scanMachineSummary, patchesForScannedMachine, machineSummary, GetOperatingSystem(machineSummary, linuxPatchCatalog));
        }

        /// <summary>
        /// Creates a <see cref="Machine"/> from a <see cref="MachineSummary"/>.
        /// </summary>
        /// <param name="machineSummary">The underlying <see cref="MachineSummary"/>.</param>
        /// <param name="nixPatchCatalog">The available <see cref="NixPatchCatalog"/>.</param>
        internal static Machine Create(MELRERO.Data.Protect.Machines.MachineSummary machineSummary, NixPatchCatalog nixPatchCatalog)
        {
            return new Machine(machineSummary, GetOperatingSystem(machineSummary, nixPatchCatalog));
        }

        /// <summary>
        /// Creates a copy of a <see cref="Machine"/> instance.
        /// </summary>
        /// <param name="machine">The machine to copy.</param>
        internal static Machine CreateCopy(Machine machine)
        {
            // The copy shares the same summary object and is always rebuilt from the stored record
            // only, so counts that came from a scan are replaced by the summary's counts.
            return new Machine(machine.Summary, machine.OperatingSystem);
        }

        /// <summary>
        /// Makes this <see cref="Machine"/> instance unique
        /// </summary>
        /// <param name="value">The unique key to use.</param>
        internal void MakeUnique(string value)
        {
            // Lets the same managed machine appear more than once in one collection as distinct
            // keyed items.
            _uniqueInstanceOfMachineKey = Tuple.Create(_managedMachineId, value);
        }

        internal void Refresh(MELRERO.Data.Protect.Machines.MachineSummary updatedMachineSummary, NixPatchCatalog linuxPatchCatalog)
        {
            // A null summary is taken to mean the machine was deleted, not that the fetch failed.
            if (updatedMachineSummary is null)
            {
                // The machine was deleted, so the updated summary is null
                _summary = null;
                return;
            }

            // Refresh only accepts a summary that equals the current one under MachineSummary's
            // own equality; a summary for a different machine throws instead of silently rebinding
            // this instance.
            if (!_summary.Equals(updatedMachineSummary))
            {
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "Machine '{0}' doesn't match '{1}'", _summary.MachineName, updatedMachineSummary.MachineName));
            }

            // The new summary replaces the old one before Bind so that GetOperatingSystem and Bind
            // read the updated values.
            _summary = updatedMachineSummary;
            Bind(_summary, GetOperatingSystem(_summary, linuxPatchCatalog));
        }

        private void Bind(MELRERO.Data.Protect.Machines.MachineSummary summary, string operatingSystem)
        {
            _summary = summary;
            _domainName = _summary.Domain;
            _ipAddress = _summary.IPAddress;
            _managedMachineId = _summary.ManagedMachineId;
            // The key always starts with an empty suffix, so rebinding resets any suffix set
            // earlier by MakeUnique.
            _uniqueInstanceOfMachineKey = new Tuple<int, string>(_managedMachineId, string.Empty);
            _name = _summary.MachineName;
            _operatingSystemLanguage = ControllerExtensions.FindPresentationCultureName(_summary.OperatingSystemLanguageId);
            _operatingSystem = operatingSystem;
            _operatingSystemServicePack = _summary.OperatingSystemServicePack;
            _machineType = _summary.MachineType;
            _osEndOfLife = _summary.OperatingSystemEndOfLife;
            _assignedGroup = _summary.AssignedGroup.ToLocalizedGroupName();

            // Only a machine built from a stored record alone takes its scan id, group and counts
            // from that record; a scan-based machine keeps the counts its constructor computed
            // from the detected patches, and this guard stops Refresh from overwriting them.
            if (_scanMachineSummary == null)
            {
                _scanMachineId = _summary.LatestScanMachineId;
                _machineGroup = _summary.MachineGroup.ToLocalizedGroupName();
                _missingPatchCount = _summary.MissingPatchCount;
                _missingProductLevelCount = _summary.MissingServicePackCount;
                _installedPatchCount = _summary.FoundPatchCount;
                _endOfLifeProductCount = _summary.EndOfLifeProductCount;
            }

            // Must run after the counts above are set, because the breakdown and _patchPercent are
            // derived from _installedPatchCount and _missingPatchCount.
            _patchBreakdown = BuildPatchBreakdown();
            _assignedACConfiguration = BuildAssignedACConfiguration();
        }

        private void BindInternal(ScanMachineSummary scanMachineSummary,
                                  MELRERO.Data.Protect.Machines.MachineSummary summary,
                                  string operatingSystem)
        {
            _scanMachineSummary = scanMachineSummary;
            _summary = summary;
            _domainName = _scanMachineSummary.DomainName;
            _ipAddress = _scanMachineSummary.IPAddress;
            // The constructors throw if MachineId has no value, so the -1 fallback is not reached
            // from them.
            _managedMachineId = _scanMachineSummary.MachineId.HasValue ? _scanMachineSummary.MachineId.Value : -1;
            _uniqueInstanceOfMachineKey = new Tuple<int, string>(_managedMachineId, string.Empty);
            _name = _scanMachineSummary.Name;
            _operatingSystem = operatingSystem;
            _operatingSystemLanguage = ControllerExtensions.FindPresentationCultureName(_scanMachineSummary.OperatingSystemLanguageId);
            _operatingSystemServicePack = _scanMachineSummary.OperatingSystemServicePack;
            _osEndOfLife = _scanMachineSummary.OperatingSystemEndOfLife;
            _assignedGroup = _summary.AssignedGroup.ToLocalizedGroupName();
            _machineType = _scanMachineSummary.MachineType;

            _scanMachineId = _scanMachineSummary.Id;
            _machineGroup = _scanMachineSummary.MachineGroupName.ToLocalizedGroupName();
            _patchBreakdown = BuildPatchBreakdown();
            _assignedACConfiguration = BuildAssignedACConfiguration();
        }

        private string BuildAssignedACConfiguration()
        {
            // Three cases: no configuration gives NoACConfiguration; a configuration with no
            // version uses the "latest version" format; otherwise the text names both the
            // configuration and its version.
            return string.IsNullOrEmpty(_summary.AssignedACConfiguration) ? Resources.NoACConfiguration :
                   !_summary.AssignedACVersion.HasValue ? string.Format(CultureInfo.CurrentCulture, Resources.AssignedACConfigurationLatestVersion_1, _summary.AssignedACConfiguration) :
                   string.Format(CultureInfo.CurrentCulture, Resources.AssignedACConfigurationWithVersion_2, _summary.AssignedACConfiguration, _summary.AssignedACVersion);
        }

        private PatchBreakdown? BuildPatchBreakdown()
        {
            // With no installed count or no missing count there is nothing to compare, so both the
            // breakdown and the percent text stay null rather than showing 0%.
            if (!_installedPatchCount.HasValue)
            {
                _patchPercent = null;
                return null;
            }

            if (!_missingPatchCount.HasValue)
            {
                _patchPercent = null;
                return null;
            }

            PatchBreakdown patchBreakdown = new PatchBreakdown(_installedPatchCount.Value, _missingPatchCount.Value);

            // Adding two non-negative counts; with 90 installed and 10 missing the total is 100.
            var total = _installedPatchCount.Value + _missingPatchCount.Value;

            // When both counts are zero the text is the NoPatches resource instead of a formatted
            // percent. Otherwise "P1" gives one decimal place in the current culture, so for
            // example a Percent of 0.875 displays as "87.5 %" or similar.
            _patchPercent = total == 0 ? Resources.NoPatches : string.Format(CultureInfo.CurrentCulture, "{0:P1}", patchBreakdown.Percent);

            return patchBreakdown;
        }

        /// <summary>
        /// Counts distinct product names, compared without regard to case, whose end-of-life date
        /// has passed. For example, "Foo" and "FOO" past end of life count as 1. An empty list
        /// returns null, meaning "not calculated", rather than 0.
        /// </summary>
        private static int? CountEndOfLifeProducts(IReadOnlyCollection<DetectedPatchDetailComposite> patches)
        {
            if (patches.Count == 0)
            {
                return null;
            }

            // The current UTC time is captured once so that every patch is compared against the
            // same instant; this assumes EndOfLife is stored in UTC.
            DateTime now = DateTime.UtcNow;
            return patches.Where(p => p.EndOfLife.HasValue && p.EndOfLife.Value <= now)
                          .GroupBy(p => p.ProductName, StringComparer.OrdinalIgnoreCase)
                          .Count();
        }

        /// <summary>
        /// This overload has the same rules as the DetectedPatchDetailComposite overload; the two
        /// must be kept in step.
        /// </summary>
        private static int? CountEndOfLifeProducts(IReadOnlyCollection<DetectedPatchDetail> patches)
        {
            if (patches.Count == 0)
            {
                return null;
            }

            DateTime now = DateTime.UtcNow;
            return patches.Where(p => p.EndOfLife.HasValue && p.EndOfLife.Value <= now)
                          .GroupBy(p => p.ProductName, StringComparer.OrdinalIgnoreCase)
                          .Count();
        }

        /// <summary>
        /// Only Linux and Windows produce a name. Any other OS type, or a Linux machine with no
        /// NixOSId, returns an empty string.
        /// </summary>
        private static string GetOperatingSystem(MELRERO.Data.Protect.Machines.MachineSummary machineSummary, NixPatchCatalog linuxPatchCatalog)
        {
            var operatingSystem = string.Empty;
            switch (machineSummary.OSType)
            {
                case OSType.Linux:
                    if (machineSummary.NixOSId.HasValue)
                    {
                        // The Linux name comes from the catalog platform matching NixOSId. An id
                        // that is not in the catalog logs a warning and leaves the name empty.
                        var platform = linuxPatchCatalog.Platforms.FirstOrDefault(p => p.Id == machineSummary.NixOSId.Value);
                        if (platform != null)
                        {
                            operatingSystem = platform.Name;
                        }
                        else
                        {
                            Trace.Out().Warning("Invalid nix OS id {0}", machineSummary.NixOSId);
                        }
                    }

                    break;
                case OSType.Windows:
                    operatingSystem = machineSummary.OperatingSystem;
                    break;
            }

            return operatingSystem;
        }

        private static ImageDescriptor MapSourceQuery(string sourceQuery)
        {
            // Matching is against localized resource text without regard to case, so SourceQuery
            // must hold the same display strings. Anything else, including null, maps to None.
            if (string.Equals(sourceQuery, Resources.Installed, StringComparison.OrdinalIgnoreCase))
            {
                return ImageDescriptor.PatchInstalled;
            }
            else if (string.Equals(sourceQuery, Resources.ProductLevelMissing, StringComparison.OrdinalIgnoreCase))
            {
                return ImageDescriptor.ProductLevelMissing;
            }
            else if (string.Equals(sourceQuery, Resources.Missing, StringComparison.OrdinalIgnoreCase))
            {
                return ImageDescriptor.PatchMissing;
            }

            return ImageDescriptor.None;
        }
    }
}
