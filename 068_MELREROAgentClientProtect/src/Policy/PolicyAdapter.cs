/*
 * Converts a stored protect policy record into the engine policy object that agents consume.
 * CreateAsync first builds the agent configuration: console and optional cloud endpoints, an
 * update source tied to the signed catalog and distribution servers, diagnostics, reboot options
 * and platform keys. It then turns the policy's tasks into a capability list and wraps both with
 * the user interface settings. The helpers are static and share no state, and several of them read
 * repositories, certificates or environment settings asynchronously. Unknown enum values and
 * missing required values throw instead of falling back to a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Security;
using MELRERO.CA;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Engines;
using MELRERO.Engines.Packaging;
using MELRERO.Engines.Policy;
using MELRERO.Engines.Policy.Agent;
using MELRERO.Engines.Policy.Capabilities.Asset;
using MELRERO.Engines.Policy.SafeReboot;
using MELRERO.Licensing.Protect;

using DistributionServer = MELRERO.Engines.Policy.Agent.DistributionServer;

namespace MELRERO.Agent.Client.Protect.Policy
{
    public static class PolicyAdapter
    {
        public static async Task<Engines.Policy.Policy> CreateAsync(
            Data.Protect.Policies.Policy policyData,
            CancellationToken cancellationToken)
        {
            // The argument is checked before any await, so a null record fails at once without
            // touching certificates, repositories or settings.
            Argument.NotNull(policyData, nameof(policyData));

            (AgentConfiguration agentConfiguration, UserInterfaceUserCapabilities userCapabilities) =
                await CreateAgentConfigurationAsync(policyData, cancellationToken).ConfigureAwait(false);
            // The user interface is built from the capabilities computed alongside the agent
            // configuration, so tray visibility and the dependent permissions stay consistent.
            var userInterface = new ProtectAgentUserInterface(userCapabilities);

            // The computer name stored in the policy is that of the machine running this code.
            // Capabilities are built only after the agent configuration has finished, because each
            // await completes in turn.
            return new Engines.Policy.Policy(
                policyData.Uid,
                policyData.Version,
                EnvironmentExtensions.GetComputerName(),
                policyData.Name,
                agentConfiguration,
                await CreateCapabilitiesAsync(policyData, cancellationToken).ConfigureAwait(false),
                userInterface,
                SignerInfo.SdkSigner);
        }

        /// <summary>
        /// Errors, Warnings and Verbose all collapse to LoggingLevel.Default, so only Disabled
        /// changes the engine level. Any other value throws ArgumentOutOfRangeException.
        /// </summary>
        static LoggingLevel ConvertLoggingLevel(Data.Protect.Policies.AgentLoggingLevel agentLoggingLevel)
        {
            switch (agentLoggingLevel)
            {
                case Data.Protect.Policies.AgentLoggingLevel.Errors:
                case Data.Protect.Policies.AgentLoggingLevel.Warnings:
                case Data.Protect.Policies.AgentLoggingLevel.Verbose:
                    return LoggingLevel.Default;

                case Data.Protect.Policies.AgentLoggingLevel.Disabled:
                    return LoggingLevel.Disabled;

                default:
                    throw new ArgumentOutOfRangeException(nameof(agentLoggingLevel), agentLoggingLevel, Properties.Resources.InvalidLoggingLevel);
            }
        }

        static async Task<(AgentConfiguration, UserInterfaceUserCapabilities)> CreateAgentConfigurationAsync(
            Data.Protect.Policies.Policy policyData,
            CancellationToken cancellationToken)
        {
            // The same path is passed for both result and support endpoints, so both lists start
            // with identical console relying parties. They can differ only when remote sync
            // appends its own cloud endpoints.
            string servicePath = STEnvironment.PrivateApiServiceUri.PathAndQuery;
            (List<RelyingParty> resultsUris, List<RelyingParty> supportServiceUris) = await GetResultsAndSupportServiceUrisAsync(
                servicePath,
                servicePath,
                policyData.UseDelegatePolicyUri,
                cancellationToken).ConfigureAwait(false);

            // The update source is resolved before the network settings because AgentNetwork
            // carries it. This call may open the signed catalog and query distribution server
            // repositories.
            UpdateSource updateSource = await CreateUpdateSourceAsync(policyData, cancellationToken).ConfigureAwait(false);

            AgentNetwork networkSettings = CreateNetworkSettings(policyData, (resultsUris, supportServiceUris), updateSource);

            // Telemetry is either sent to all targets or not sent at all, depending only on the
            // environment flag. The policy has no say in it.
            var diagnostics = new AgentDiagnostics(
                ConvertLoggingLevel(policyData.LoggingLevel),
                policyData.MaxLogSize,
                STEnvironment.TelemetryEnabled
                    ? TelemetryDestination.AllTargets
                    : TelemetryDestination.DontSend);

            SafeRebootOptions serverRebootOptions = SafeRebootOptionsAdapter.CreateSafeRebootOptions(
                policyData.ServerAgentRebootOptions);
            SafeRebootOptions workstationRebootOptions = SafeRebootOptionsAdapter.CreateSafeRebootOptions(
                policyData.WorkstationAgentRebootOptions);
            var rebootSettings = new AgentRebootSettings(serverRebootOptions, workstationRebootOptions);

            // Each catalog platform key is a pair whose first item becomes the platform and whose
            // second becomes the package identifier.
            List<InstallPackageIdentifier> platformKeys = ProtectCatalog.BuildAgentPlatformKeys()
                .Select(platformKey => new InstallPackageIdentifier(platformKey.Item1, platformKey.Item2))
                .ToList();

            // When this override is on, a universal Mac package is appended after the catalog
            // keys. The same check below also adds a Mac patch capability, so both additions
            // appear together.
            if (QAOverride.AddMacPatchToAllPolicies())
            {
                platformKeys.Add(new InstallPackageIdentifier(
                    new PlatformDescription(OSType.Mac, Architecture.Universal),
                    "AGENTMAC"));
            }

            // Both permissions are ANDed with DisplayToolTray. For example, DisplayToolTray false
            // with AllowManualScanning true yields false for manual scanning.
            var userCapabilities = new UserInterfaceUserCapabilities(
                policyData.DisplayToolTray,
                policyData.DisplayToolTray && policyData.AllowManualScanning,
                policyData.DisplayToolTray && policyData.AllowUserCancelActions);

            var agentConfiguration = new AgentConfiguration(networkSettings, diagnostics, rebootSettings, platformKeys);
            return (agentConfiguration, userCapabilities);
        }

        /// <summary>
        /// Tasks are grouped by their runtime type, and a type not matched by the switch is
        /// silently ignored. Each non-empty group yields one capability, added in a fixed order:
        /// asset, patch, Linux patch, power, then app control and Mac patch.
        /// </summary>
        static async Task<List<Capability>> CreateCapabilitiesAsync(
            Data.Protect.Policies.Policy policy,
            CancellationToken cancellationToken)
        {
            var assetTasks = new List<Data.Protect.Policies.AssetTask>();
            var patchTasks = new List<Data.Protect.Policies.PatchTask>();
            var powerTasks = new List<Data.Protect.Policies.PowerTask>();
            var nixPatchTasks = new List<Data.Protect.Policies.LinuxPatchTask>();
            
            foreach (Data.Protect.Policies.PolicyTask task in policy.Tasks)
            {
                switch (task)
                {
                    case Data.Protect.Policies.AssetTask assetTask:
                        assetTasks.Add(assetTask);
                        break;

                    case Data.Protect.Policies.PatchTask patchTask:
                        patchTasks.Add(patchTask);
                        break;

                    case Data.Protect.Policies.PowerTask powerTask:
                        powerTasks.Add(powerTask);
                        break;

                    case Data.Protect.Policies.LinuxPatchTask linuxPatchTask:
                        nixPatchTasks.Add(linuxPatchTask);
                        break;
                }
            }

            var capabilities = new List<Capability>();

            if (assetTasks.Count > 0)
            {
                capabilities.Add(AssetCapabilityAdapter.Create(assetTasks));
            }

            if (patchTasks.Count > 0)
            {
                capabilities.Add(await PatchCapabilityAdapter.CreateAsync(patchTasks, cancellationToken)
                    .ConfigureAwait(false));
            }

            if (nixPatchTasks.Count > 0)
            {
                capabilities.Add(LinuxPatchCapabilityAdapter.Create(nixPatchTasks));
            }

            if (powerTasks.Count > 0)
            {
                capabilities.Add(PowerCapabilityAdapter.Create(powerTasks));
            }

            // App control is added only when the policy names a configuration and the license
            // enables application control. If either is missing, the capability is skipped without
            // error.
            if (policy.AppControlConfigurationId != null && Licensing.Protect.Licensing.ApplicationControlEnabled)
            {
                // A missing check-in time means the schedule starts at midnight.
                TimeSpan policyCheckInTime = policy.CheckInTime ?? TimeSpan.Zero;
                // The fixed date only carries the time of day. For example, a CheckInTime of
                // 13:45:30 becomes 2010-01-01 13:45:30. Any whole-day part of the TimeSpan is
                // dropped because only Hours, Minutes and Seconds are read.
                var schedule = new TimeTrigger(
                    new DateTime(2010, 1, 1, policyCheckInTime.Hours, policyCheckInTime.Minutes, policyCheckInTime.Seconds),
                    GetCheckInInterval(policy),
                    GetRandomizationWindow(policy));

                Capability appControlCapability = await AppControlCapabilityAdapter.CreateAsync(
                    policy.AppControlConfigurationId.Value,
                    policy.AppControlConfigurationVersionId,
                    schedule,
                    cancellationToken).ConfigureAwait(false);
                // A null result is treated as a mismatch with the stored configuration and aborts
                // the whole policy build rather than leaving app control out.
                if (appControlCapability == null)
                {
                    throw new InvalidOperationException(Properties.Resources.ACConfigurationMismatch);
                }
                
                capabilities.Add(appControlCapability);
            }

            if (QAOverride.AddMacPatchToAllPolicies())
            {
                var macPatchTask = new Engines.Policy.Capabilities.MacPatch.MacPatchTaskOp(
                    "default scan",
                    false);
                // The trigger starts 365 days before the current UTC time and repeats every 24
                // hours.
                var trigger = new TimeTrigger(DateTime.UtcNow - TimeSpan.FromDays(365), TimeSpan.FromHours(24));
                var scheduledMacPatchTask = new Engines.Policy.Capabilities.MacPatch.ScheduledMacPatchOperation(
                    "scheduled default scan",
                    macPatchTask,
                    new[] { trigger },
                    false);
                capabilities.Add(new Engines.Policy.Capabilities.MacPatch.MacPatchCapability(
                    new[] { scheduledMacPatchTask },
                    Array.Empty<Engines.Policy.Capabilities.MacPatch.MacPatchOperation>()));
            }

            return capabilities;
        }

        static DistributionServer CreateDistributionServer(Data.Protect.DistributionServers.DistributionServer distributionServer)
        {
            Uri buildUri(Uri clientAddressUri) => new UriBuilder(clientAddressUri)
            {
                Port = distributionServer.HttpPort.GetValueOrDefault(clientAddressUri.Port)
            }.Uri;

            Uri? endpointUri;
            bool supportsHttp;

            switch (distributionServer.ClientType)
            {
                case DistributionClientType.AuthenticatedHttp:
                    endpointUri = buildUri(distributionServer.ClientAddress);
                    // Authenticated HTTP is the only client type flagged as not supporting plain
                    // HTTP. Anonymous HTTP and file share both set the flag to true.
                    supportsHttp = false;
                    break;

                case DistributionClientType.AnonymousHttp:
                    endpointUri = buildUri(distributionServer.ClientAddress);
                    supportsHttp = true;
                    break;

                case DistributionClientType.FileShare:
                    // File share addresses are used unchanged, since port rewriting only applies
                    // to HTTP endpoints.
                    endpointUri = distributionServer.ClientAddress;
                    supportsHttp = true;
                    break;

                default:
                    throw new ArgumentOutOfRangeException(
                        nameof(distributionServer),
                        distributionServer.ClientType,
                        Properties.Resources.InvalidClientType);
            }

            return new DistributionServer(distributionServer.Id, distributionServer.Name, endpointUri, supportsHttp);
        }

        /// <summary>
        /// Loads the distribution server model using the service certificate and builds one entry
        /// per IP range. Each range has a required primary server and an optional secondary server
        /// resolved by id. An empty range list gives an empty result.
        /// </summary>
        static async Task<List<IPRangeDistributionServer>> CreateIPRangesAsync(CancellationToken cancellationToken)
        {
            DistributionServerModel distributionServers = await RepositoryFactory.Current
                .CreateInstance<IDistributionServerRepository>()
                .FindModelAsync(UserCertificateManagerAdapter.Create().GetForService(), cancellationToken)
                .ConfigureAwait(false);

            var ipRanges = new List<IPRangeDistributionServer>();

            foreach (IPRange ipRange in distributionServers.IPRanges)
            {
                DistributionServer primaryServer = CreateDistributionServer(
                    FindDistributionServer(distributionServers.Servers, ipRange.PrimaryServerId));

                // The secondary server is only looked up when an id is present. An id with no
                // matching server throws from FindDistributionServer, just as a missing primary
                // does.
                DistributionServer? secondaryServer = ipRange.SecondaryServerId is int secondaryServerId
                    ? CreateDistributionServer(FindDistributionServer(distributionServers.Servers, secondaryServerId))
                    : null;

                ipRanges.Add(new IPRangeDistributionServer(ipRange.LowerBound, ipRange.UpperBound, primaryServer, secondaryServer));
            }

            return ipRanges;
        }

        /// <summary>
        /// Chooses between two AgentNetwork constructors. Only a Days schedule with an explicit
        /// CheckInTime passes a fixed time of day; every other case passes the interval and
        /// randomization window alone.
        /// </summary>
        static AgentNetwork CreateNetworkSettings(
            Data.Protect.Policies.Policy policy,
            (List<RelyingParty> resultsUris, List<RelyingParty> supportServiceUris) endpoints,
            UpdateSource updateSource)
        {
            if (policy.CheckInChoice == Data.Protect.Policies.CheckInOption.Days
                && policy.CheckInTime.HasValue)
            {
                // A null ListeningPort becomes 0. The policy Uid is formatted with XmlConvert so
                // it has a stable, culture-independent string form.
                return new AgentNetwork(
                    endpoints.supportServiceUris,
                    endpoints.resultsUris,
                    updateSource,
                    policy.ListeningPort ?? default,
                    GetCheckInInterval(policy),
                    policy.CheckInTime.Value,
                    GetRandomizationWindow(policy),
                    XmlConvert.ToString(policy.Uid));
            }
            else
            {
                return new AgentNetwork(
                    endpoints.supportServiceUris,
                    endpoints.resultsUris,
                    updateSource,
                    policy.ListeningPort ?? default,
                    GetCheckInInterval(policy),
                    GetRandomizationWindow(policy),
                    XmlConvert.ToString(policy.Uid));
            }
        }

        /// <summary>
        /// Builds where the agent downloads engine updates, always paired with a single trust rule
        /// taken from the signed catalog.
        /// </summary>
        static async Task<UpdateSource> CreateUpdateSourceAsync(
            Data.Protect.Policies.Policy policy,
            CancellationToken cancellationToken)
        {
            ManifestTrustRule[] manifestTrustRules;
            // The catalog container is opened only to read its signing chain and is disposed
            // before any repository call.
            using (SignedPackageAccessor catalogContainer = SignedPackageAccessor.Open(ProtectCatalog.ManifestSignedVersionContainerPath))
            {
                IReadOnlyList<X509Certificate2> trustCertificates = catalogContainer.ResolveSigningCertificateChain();
                // The rule pairs the simple name of the first certificate in the resolved chain
                // with the last certificate in that chain. An empty chain would throw on indexing.
                manifestTrustRules = new[]
                {
                    new ManifestTrustRule(
                        trustCertificates[0].GetNameInfo(X509NameType.SimpleName, false),
                        trustCertificates[trustCertificates.Count - 1])
                };
            }

            switch (policy.EngineDownloadChoice)
            {
                case Data.Protect.Policies.DataEngineDownloadOption.VendorOnly:
                    return new UpdateSource(STEnvironment.ManifestUri, manifestTrustRules);

                // This choice binds to one distribution server by id, so a missing id throws
                // before the repository is queried. UseVendorAsBackup is passed through for the
                // engine to act on.
                case Data.Protect.Policies.DataEngineDownloadOption.IPAddressMap:
                    if (!policy.EngineDistributionServerId.HasValue)
                    {
                        throw new InvalidOperationException(Properties.Resources.InvalidEngineDistributionServerId);
                    }

                    DistributionServer distributionServer = CreateDistributionServer(
                        await RepositoryFactory.Current.CreateInstance<IDistributionServerRepository>()
                            .FindAsync(policy.EngineDistributionServerId.Value, cancellationToken).ConfigureAwait(false));

                    return new DistributionServerUpdateSource(
                        STEnvironment.ManifestUri,
                        distributionServer,
                        policy.UseVendorAsBackup,
                        manifestTrustRules);

                // This choice uses the full IP range map loaded from the repository rather than a
                // single server.
                case Data.Protect.Policies.DataEngineDownloadOption.SpecificDistributionServer:
                    List<IPRangeDistributionServer> ipRanges = await CreateIPRangesAsync(cancellationToken).ConfigureAwait(false);

                    return new IPRangeUpdateSource(STEnvironment.ManifestUri, ipRanges, policy.UseVendorAsBackup, manifestTrustRules);

                default:
                    throw new InvalidOperationException(Properties.Resources.InvalidEngineDownloadChoice);
            }
        }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when no server has the requested id.
        /// If several match, the first in enumeration order wins.
        /// </summary>
        static Data.Protect.DistributionServers.DistributionServer FindDistributionServer(IEnumerable<Data.Protect.DistributionServers.DistributionServer> distributionServers, int requestedId)
        {
            return distributionServers.First(server => server.Id == requestedId);
        }

        /// <summary>
        /// Turns the check-in choice into an interval and throws when the matching count is
        /// missing. For example, Minutes with 30 gives 30 minutes, and Days with 2 gives 48 hours.
        /// </summary>
        static TimeSpan GetCheckInInterval(Data.Protect.Policies.Policy policy)
        {
            switch (policy.CheckInChoice)
            {
                case Data.Protect.Policies.CheckInOption.Minutes:
                    if (!policy.CheckInMinutes.HasValue)
                    {
                        throw new InvalidOperationException(Properties.Resources.InvalidCheckinMinutes);
                    }
                    return TimeSpan.FromMinutes(policy.CheckInMinutes.Value);

                case Data.Protect.Policies.CheckInOption.Days:
                    if (!policy.CheckInDays.HasValue)
                    {
                        throw new InvalidOperationException(Properties.Resources.InvalidCheckinDays);
                    }
                    return TimeSpan.FromDays(policy.CheckInDays.Value);

                default:
                    throw new InvalidOperationException(Properties.Resources.InvalidCheckinChoice);
            }
        }

        /// <summary>
        /// Creates one relying party per subject alternative name on the console certificate. Each
        /// pairs the secure token service URI with the requested service URI on the same host and
        /// the console services port.
        /// </summary>
        static List<RelyingParty> GetConsoleServiceUris(string servicePath)
        {
            List<RelyingParty> serviceUris = ConsoleCertificateManager.FindConsoleCertificateSubjectAlternativeNames()
                .GetAllNames()
                .Select(s => new RelyingParty(new UriBuilder(
                    Uri.UriSchemeHttps, s, STEnvironment.ConsoleServicesPort, STEnvironment.SecureTokenServicePath).Uri,
                    new UriBuilder(
                        Uri.UriSchemeHttps, s, STEnvironment.ConsoleServicesPort, servicePath).Uri))
                .ToList();

            // When the certificate yields no names, the machine's fully qualified name is used, so
            // the list is never empty.
            if (serviceUris.Count == 0)
            {
                serviceUris.Add(new RelyingParty(new UriBuilder(
                        Uri.UriSchemeHttps, EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualified),
                        STEnvironment.ConsoleServicesPort, STEnvironment.SecureTokenServicePath).Uri,
                    new UriBuilder(
                        Uri.UriSchemeHttps, EnvironmentExtensions.GetComputerName(ComputerNameFormat.FullyQualified),
                        STEnvironment.ConsoleServicesPort, servicePath).Uri));
            }

            return serviceUris;
        }

        /// <summary>
        /// An unset random window defaults to 1 minute; a value of 5 gives a 5-minute window.
        /// </summary>
        static TimeSpan GetRandomizationWindow(Data.Protect.Policies.Policy policy)
        {
            return TimeSpan.FromMinutes(policy.CheckInRandomMinutes ?? 1);
        }

        /// <summary>
        /// Console endpoints always come first. Cloud endpoints are appended only when the policy
        /// enables remote sync and the loaded settings show enrollment, and the settings are not
        /// loaded at all when sync is disabled.
        /// </summary>
        static async Task<(List<RelyingParty>, List<RelyingParty>)> GetResultsAndSupportServiceUrisAsync(string resultServicePath, string servicePath, bool remoteSynchEnabled, CancellationToken cancellationToken)
        {
            List<RelyingParty> resultsUris = GetConsoleServiceUris(resultServicePath);
            List<RelyingParty> supportServiceUris = GetConsoleServiceUris(servicePath);

            if (remoteSynchEnabled)
            {
                var settings = await STEnvironment.LoadCloudSupportSettingsAsync(cancellationToken).ConfigureAwait(false);
                if (settings.RemoteSyncEnrolled)
                {
                    resultsUris.Add(new RelyingParty(settings.AgentResultsStsUri, settings.AgentResultsUri));
                    supportServiceUris.Add(new RelyingParty(settings.AgentSupportStsUri, settings.AgentSupportUri));
                }
            }

            return (resultsUris, supportServiceUris);
        }
    }
}
