/*
 * Finds where a set of enveloped credentials is used and keeps only the usages whose target entity
 * still exists. FindUsagesAsync asks CredentialController for raw usages under the service user.
 * ExpandUsages then starts a policy or distribution-server lookup, at most once per controller,
 * and queues a per-usage check chosen through the type map. Each check reads the shared lookup
 * task's Result and returns the usage when a match is found, or null otherwise. CreateAsync runs
 * one search before handing the controller out.
 */
using MELRERO.BusinessObjects;
using MELRERO.Data.Protect.DistributionServers;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Credentials
{
    public sealed class PolicyCredentialUsagesItemController
    {
        private readonly CancellationToken _cancellationToken;
        /// <summary>
        /// A set, so a credential passed twice is queried only once.
        /// </summary>
        private readonly HashSet<EnvelopedCmsUserCredentialItem> _credentials;
        /// <summary>
        /// Maps each usage type that has a check to that check; usages of any other type are
        /// dropped.
        /// </summary>
        private readonly Dictionary<UserCredentialUsageType, Func<UserCredentialUsage, UserCredentialUsage>> _findCurrentUsages;
        private readonly List<Task<UserCredentialUsage>> _credentialItemTasks = new List<Task<UserCredentialUsage>>();
        /// <summary>
        /// Started lazily by ExpandUsages and reused by later searches, so servers and policies are
        /// fetched at most once per controller.
        /// </summary>
        private Task<IReadOnlyList<DistributionServer>> _findDistributionServers;
        private Task<PolicyController> _findPolicies;
        private IReadOnlyList<UserCredentialUsage> _usages = Array.Empty<UserCredentialUsage>();

        private PolicyCredentialUsagesItemController(IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials, CancellationToken cancellationToken)
        {
            _credentials = credentials.ToHashSet();
            _findCurrentUsages = CreateCurrentUserMap();
            _cancellationToken = cancellationToken;
        }

        public IReadOnlyList<UserCredentialUsage> Usages => _usages;

        public static async Task<PolicyCredentialUsagesItemController> CreateAsync(IReadOnlyCollection<EnvelopedCmsUserCredentialItem> credentials, CancellationToken cancellationToken)
        {
            var controller = new PolicyCredentialUsagesItemController(credentials, cancellationToken);
            await controller.FindUsagesAsync().ConfigureAwait(false);

            return controller;
        }

        public async Task<IReadOnlyList<UserCredentialUsage>> FindUsagesAsync()
        {
            // With no credentials, nothing is queried and Usages stays empty.
            if (_credentials.Count == 0)
            {
                return Array.Empty<UserCredentialUsage>();
            }

            var controller = CredentialController.Create();
            var serviceUser = controller.UserCertificateManagerAdapter.GetForService();

            var usages = await controller.FindUsagesAsync(_credentials.Select(credential => (serviceUser, credential.UserCredential)).ToArray(), _cancellationToken).ConfigureAwait(false);
            ExpandUsages(usages);
            // Result blocks until each check finishes. For example, with an AgentProxy usage whose
            // policy exists and a DistributionServer usage with id 7 not among the servers, only
            // the first usage is kept.
            _usages = _credentialItemTasks.Where(t => t.Result != null).Select(t => t.Result).ToArray();

            return _usages;
        }

        private Dictionary<UserCredentialUsageType, Func<UserCredentialUsage, UserCredentialUsage>> CreateCurrentUserMap()
        {
            return new Dictionary<UserCredentialUsageType, Func<UserCredentialUsage, UserCredentialUsage>>
            {
                { UserCredentialUsageType.AgentProxy, FindAgentProxy },
                { UserCredentialUsageType.DistributionServer, FindDistributionServerClient }
            };
        }

        private void ExpandUsages(IReadOnlyCollection<UserCredentialUsage> usages)
        {
            _credentialItemTasks.Clear();

            foreach (var usage in usages)
            {
                // The lookup is started before the check is queued, so the check never sees a null
                // task for its type.
                if (RequiresAgentPolicies(usage.UsageType))
                {
                    _findPolicies = PolicyController.CreatePolicyControllerAsync();
                }
                else if (RequiresDistributionServers(usage.UsageType))
                {
                    _findDistributionServers = DistributionServerController.SelectAllServerDataWithCredentialsAsync(_cancellationToken);
                }

                // FindSummaryAsync returns null for unmapped types, so those usages get no task.
                if (FindSummaryAsync(usage, _cancellationToken) is { } task)
                {
                    _credentialItemTasks.Add(task);
                }
            }
        }

        private UserCredentialUsage FindAgentProxy(UserCredentialUsage usage)
        {
            // For AgentProxy usages, EntityId holds the policy's unique id as a Guid.
            var partId = (Guid)usage.EntityId;

            if (_findPolicies.Result.Policies.FirstOrDefault(p => partId == p.UniqueId) == null)
            {
                return null;
            }

            return usage;
        }

        private UserCredentialUsage FindDistributionServerClient(UserCredentialUsage usage)
        {
            // For DistributionServer usages, EntityId holds the server Id as an int.
            var serverId = (int)usage.EntityId;

            if (_findDistributionServers.Result.FirstOrDefault(s => s.Id == serverId) != null)
            {
                return usage;
            }

            return null;
        }

        private Task<UserCredentialUsage> FindSummaryAsync(UserCredentialUsage usage, CancellationToken cancellationToken)
        {
            if (!_findCurrentUsages.TryGetValue(usage.UsageType, out var method))
            {
                return null;
            }

            return ThreadingExtensions.Run(method, usage, cancellationToken);
        }

        private bool RequiresAgentPolicies(UserCredentialUsageType usageType)
        {
            // True only for the first AgentProxy usage seen while no policy lookup exists yet.
            return usageType == UserCredentialUsageType.AgentProxy && _findPolicies == null;
        }

        private bool RequiresDistributionServers(UserCredentialUsageType usageType)
        {
            return usageType == UserCredentialUsageType.DistributionServer && _findDistributionServers == null;
        }
    }
}
