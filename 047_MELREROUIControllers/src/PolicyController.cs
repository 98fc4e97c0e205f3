/*
 * Acts as the UI-side gateway to policies. Static helpers query the policy repository through
 * RunOnDefaultAsync and create a fresh repository instance on each call. An instance wraps one
 * PolicyDataModel loaded by CreatePolicyControllerAsync, which is the only way to get one because
 * the constructor is private. Instance methods edit that shared model: adding policies and parts,
 * cloning, removing tasks and checking names. Changes are persisted by SavePolicyDataModelAsync or
 * UpdateVersionOfEveryPolicyWithAWindowsPatchTaskAsync, both of which call the model's SaveAsync.
 * The static Create*Task methods add a task to a given policy and attach its built-in default
 * parts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Properties;
using MELRERO.UI.Controllers.Sorters;
using static MELRERO.BusinessObjects.ThreadingExtensions;
using static MELRERO.UI.Controllers.DataLocalizedResourceExtensions;

namespace MELRERO.UI.Controllers
{
    public sealed class PolicyController
    {
        /// <summary>
        /// Shared model behind every instance member; the policy list, part lookups, cache reads,
        /// name lookups and saves all go through it.
        /// </summary>
        private readonly PolicyDataModel _policyData;

        /// <summary>
        /// Private, so instances come only from CreatePolicyControllerInternalAsync, which supplies
        /// a model loaded from the repository.
        /// </summary>
        private PolicyController(PolicyDataModel data) => _policyData = data;

        /// <summary>
        /// Ids of the four built-in parts that AddPart skips and IsDefaultPart reports. The Linux
        /// scan and deploy ids used in CreateLinuxPatchTask are not in this list, so IsDefaultPart
        /// returns false for them.
        /// </summary>
        private static readonly Guid[] _defaultPartIds =
            { BuiltInFullAssetScanId, BuiltInAgentStandardDeploymentTemplateId, BuiltInSecurityPatchScanTemplateId, BuiltInStandardPowerPolicyId };

        public IReadOnlyCollection<Policy> Policies => _policyData.Policies;

        public void AddPart(PolicyPart part)
        {
            Argument.NotNull(part, nameof(part));

            // A part carrying one of the default ids leaves the model unchanged and raises no
            // error.
            if (IsDefaultPart(part.Uid)) return;

            _policyData.AddPart(part);
        }

        public static AssetTask CreateAssetTask(Policy currentPolicy, string name)
        {
            Argument.NotNull(currentPolicy, nameof(currentPolicy));

            var task = currentPolicy.AddNewAssetTask(name);

            // The task is added to the policy first, then given the built-in full asset scan
            // template as its default options part.
            task.AssetScanOptionsPart = new AssetScanTemplate(BuiltInFullAssetScanId, Resources.DefaultAssetScanOptions,
                Resources.AssetScanOptionsDescription);

            return task;
        }

        public static LinuxPatchTask CreateLinuxPatchTask(Policy currentPolicy, string name)
        {
            Argument.NotNull(currentPolicy, nameof(currentPolicy));

            var task = currentPolicy.AddNewLinuxPatchTask(name);

            // Linux tasks get two built-in parts, the scan-for-all configuration and the
            // deployment configuration, named from DataLocalizedResources.
            task.PatchScanConfigurationPart = new PatchScanConfiguration(BuiltInLinuxScanForAllConfigId,
                DataLocalizedResources.LinuxScanForAllConfig, Resources.LinuxScanForAllConfigDescription);

            task.PatchDeploymentConfigurationPart = new PatchDeploymentConfiguration(BuiltInLinuxDeployConfigId,
                DataLocalizedResources.LinuxDeploymentConfig, Resources.LinuxDeploymentConfigDescription);

            return task;
        }

        public Policy CreateNewPolicy()
        {
            // New policies start with an empty name, which IsValidPolicyName rejects, so a name
            // must be set before the policy passes that check.
            var policy = new Policy(string.Empty);

            _policyData.AddPolicy(policy);

            return policy;
        }

        /// <summary>
        /// Await this before using any instance member, since there is no other way to obtain a
        /// controller.
        /// </summary>
        public static Task<PolicyController> CreatePolicyControllerAsync() => RunOnDefaultAsync(CreatePolicyControllerInternalAsync);

        public static PowerTask CreatePowerTask(Policy currentPolicy, string name)
        {
            Argument.NotNull(currentPolicy, nameof(currentPolicy));

            var task = currentPolicy.AddNewPowerTask(name);

            // The default power part uses the built-in standard power policy id with the safe
            // reboot option texts.
            task.PowerOptionsPart = new PowerRebootOptionsPart(BuiltInStandardPowerPolicyId, Resources.DefaultPowerSafeRebootOptions,
                Resources.PowerSafeRebootOptionsDescription);

            return task;
        }

        public static PatchTask CreateWindowsPatchTask(Policy currentPolicy, string name)
        {
            Argument.NotNull(currentPolicy, nameof(currentPolicy));

            var task = currentPolicy.AddNewWindowsPatchTask(name);

            // Unlike the other defaults, the approved patch list gets a fresh Guid on each call,
            // so each new Windows patch task gets its own list instead of sharing a built-in id.
            task.ApprovedPatchPart = new ApprovedPatchPart(
                Guid.NewGuid(), Resources.DefaultApprovedPatchList);

            task.PatchDeployOptionsPart = new PatchDeployTemplate(
                BuiltInAgentStandardDeploymentTemplateId, Resources.DefaultPatchDeploymentOptions,
                Resources.PatchDeploymentOptionsDescription);

            task.PatchScanOptionsPart = new PatchScanTemplate(
                BuiltInSecurityPatchScanTemplateId, Resources.DefaultPatchScanOptions,
                Resources.PatchScanOptionsDescription);

            return task;
        }

        public async Task<Policy> DeepClonePolicyAsync(Policy sourcePolicy, string proposedName, IEventAggregator eventAggregator)
        {
            Argument.NotNull(sourcePolicy, nameof(sourcePolicy));
            Argument.NotNull(eventAggregator, nameof(eventAggregator));

            // The clone is made in the model first, and the credential step below can fail without
            // undoing it.
            var newPolicy = _policyData.DeepClonePolicy(sourcePolicy, proposedName);

            try
            {
                var credentialController = CredentialController.Create();
                // If a proxy credential exists, this records that the cloned policy uses it, keyed
                // by the service certificate's subject key identifier and the new policy's
                // UniqueId. With no proxy credential nothing is recorded.
                var credential = await credentialController.FindProxyCredentialAsync(CancellationToken.None).ConfigureAwait(false);

                if (credential != null)
                {
                    var userInfo = credentialController.UserCertificateManagerAdapter.GetForService();

                    await credentialController.AddUsageAsync(
                        UserCredentialUsage.Create(credential.Uid, userInfo.SubjectKeyIdentifier, UserCredentialUsageType.Policy, newPolicy.UniqueId),
                        credential.ToAccessType(userInfo), CancellationToken.None).ConfigureAwait(false);
                }
            }
            catch (UserViewableException ex)
            {
                // A UserViewableException is published through the event aggregator and the clone
                // is still returned; any other exception propagates to the caller.
                ex.PublishError(eventAggregator);
            }

            return newPolicy;
        }

        /// <summary>
        /// Loads every policy without cancellation; FindPolicyItemsInternalAsync builds on this
        /// overload.
        /// </summary>
        public static Task<IReadOnlyList<Policy>> FindPoliciesAsync() => RunOnDefaultAsync(() =>
            RepositoryFactory.Current.CreateInstance<IPolicyRepository>().FindAsync(CancellationToken.None));

        /// <summary>
        /// The token is passed both to the repository query and to RunOnDefaultAsync.
        /// </summary>
        public static Task<IReadOnlyList<Policy>> FindPoliciesAsync(IReadOnlyCollection<Guid> policyIds, CancellationToken cancellationToken) =>
            RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPolicyRepository>().FindAsync(policyIds, cancellationToken), cancellationToken);

        public static Task<Policy?> FindPolicyAsync(Guid policyId) => RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPolicyRepository>().FindAsync(policyId, CancellationToken.None));

        public static Task<IReadOnlyList<PolicyItem>> FindPolicyItemsAsync() => RunOnDefaultAsync(FindPolicyItemsInternalAsync);

        public IReadOnlyList<PolicyPart> GetPartsByType(PolicyPartType type, string createdByUser) => _policyData.GetPartsListByType(type, createdByUser);

        public async Task<Policy> GetPolicyAsync(Guid id)
        {
            // The cache is checked first. A dirty cached policy is returned as is, so unsaved
            // edits survive. A clean one is reloaded before the by-id fetch, and a cache miss goes
            // straight to GetPolicyByIdAsync.
            var fromCache = _policyData.GetPolicyByIdFromCache(id);

            if (fromCache != null)
            {
                if (fromCache.IsDirty) return fromCache;

                await _policyData.ReloadPolicyAsync(fromCache).ConfigureAwait(false);
            }

            return await _policyData.GetPolicyByIdAsync(id).ConfigureAwait(false);
        }

        /// <summary>
        /// Linear search of the four default ids: BuiltInFullAssetScanId yields true, while
        /// BuiltInLinuxDeployConfigId yields false.
        /// </summary>
        public static bool IsDefaultPart(Guid partId) => _defaultPartIds.Contains(partId);

        /// <summary>
        /// A name is valid when it is not null, empty or whitespace and no other policy in the
        /// model already has it, so a policy keeping its own name stays valid. Example: if policy X
        /// is named Alpha, Alpha is valid for id X but not for id Y.
        /// </summary>
        public bool IsValidPolicyName(string? candidatePolicyName, Guid id)
        {
            if (string.IsNullOrWhiteSpace(candidatePolicyName)) return false;

            // The whitespace check above rules out null here, hence the null-forgiving operator.
            return !IsDuplicatePolicyName(candidatePolicyName!, id);
        }

        public void RemoveTaskAndRelatedParts(Policy policy, PolicyTask task) => _policyData.RemoveTaskAndRelatedParts(policy, task);

        public Task SavePolicyDataModelAsync() => _policyData.SaveAsync(CancellationToken.None);

        public static IReadOnlyList<Policy> SelectPoliciesByDistributionServer(DistributionServer server)
        {
            Argument.NotNull(server, nameof(server));

            var repository = RepositoryFactory.Current.CreateInstance<IPolicyRepository>();

            // This is a synchronous query; results are sorted by name with LogicalStringComparer
            // and copied into an array.
            return repository.FindByDistributionServer(server.Id).OrderBy(p => p.Name, LogicalStringComparer.Default).ToArray();
        }

        /// <summary>
        /// Takes server ids rather than a server and does not re-sort what the repository returns.
        /// </summary>
        public static Task<IReadOnlyList<Policy>> SelectPoliciesByDistributionServerAsync(IReadOnlyCollection<Int32> serverIds, CancellationToken cancellationToken) =>
            RunOnDefaultAsync(() => RepositoryFactory.Current.CreateInstance<IPolicyRepository>().FindByDistributionServerAsync(serverIds, cancellationToken), cancellationToken);

        public static IReadOnlyList<Policy> SelectPoliciesByDownloadOption(DataEngineDownloadOption downloadOption)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IPolicyRepository>();

            // Sorted by name the same way as SelectPoliciesByDistributionServer.
            return repository.Find(downloadOption).OrderBy(p => p.Name, LogicalStringComparer.Default).ToArray();
        }

        public bool TryGetPolicyByName(string name, out Policy? policy) => _policyData.TryGetPolicyByName(name, out policy);

        public Task UpdateVersionOfEveryPolicyWithAWindowsPatchTaskAsync()
        {
            // The lazy filter runs inside the loop below. Each policy whose HasWindowsPatchTasks
            // is true gets a new version, then the whole model is saved in one SaveAsync call.
            var policies = _policyData.Policies.Where(p => p.HasWindowsPatchTasks);

            foreach (var policy in policies)
            {
                policy.AssignNewVersion();
            }

            return _policyData.SaveAsync(CancellationToken.None);
        }

        /// <summary>
        /// Loads the whole policy model from the repository without cancellation and wraps it in a
        /// new controller.
        /// </summary>
        private static async Task<PolicyController> CreatePolicyControllerInternalAsync() =>
            new PolicyController(await RepositoryFactory.Current.CreateInstance<IPolicyRepository>().FindModelAsync(CancellationToken.None).ConfigureAwait(false));

        /// <summary>
        /// Wraps each policy in a PolicyItem and orders the items with SortEntities.
        /// </summary>
        private static async Task<IReadOnlyList<PolicyItem>> FindPolicyItemsInternalAsync() =>
            (await FindPoliciesAsync().ConfigureAwait(false)).Select(p => new PolicyItem(p)).SortEntities();

        private bool IsDuplicatePolicyName(string candidatePolicyName, Guid id)
        {
            // A name match counts as a duplicate only when it belongs to a different policy,
            // compared by Uid. overlappingPolicy is treated as set whenever TryGetPolicyByName
            // returns true.
            if (_policyData.TryGetPolicyByName(candidatePolicyName, out var overlappingPolicy) && overlappingPolicy!.Uid != id) return true;

            return false;
        }
    }
}
