/*
 * Turns scan input into the machine groups a scan will resolve, and looks up scan templates by ID.
 * ToResolverGroupInputsAsync first resolves an optional caller-chosen credential, then expands the
 * requested machine group IDs through the discovery filter resolver. If endpoint names are given,
 * it builds one extra group from them. For each of those endpoints, CreateResolvableMachine picks
 * a credential from the per-machine lookup, the chosen credential or the caller's default, in that
 * order. MachineCredentialLookup is built once per call and read per endpoint; FindTemplateAsync
 * stands apart from this path.
 */
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Services.Api.Protect.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Affords resolution of <seealso cref="ResolverInput"/>.
    /// </summary>
    internal static class ScanInputResolver
    {
        /// <summary>
        /// Finds the patch scan template with the specified unique identifier.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="templateId">The template unique identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// The patch scan template or <c>null</c> if none exists with the identifier.
        /// </returns>
        internal static async Task<MELRERO.Data.Protect.Scans.PatchScanTemplate> FindTemplateAsync(
            string connectionString,
            Guid templateId,
            CancellationToken cancellationToken)
        {
            // The connection is disposed when the using block ends. Awaiting the find inside the
            // block keeps it open until the query completes.
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                // The connection must be open before the repository is created on it and queried.
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                return await RepositoryFactory.Current
                    .CreateInstance<IPatchScanTemplateRepository>(conn)
                    .FindAsync(templateId, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Converts abstraction representation to an array of <seealso cref="GroupResolverInput"/>.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="resolverInput">The input object containing discovery/grouping filters</param>
        /// <param name="credentialUser">The user.</param>
        /// <param name="identity">The identity of the client.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>An array of resolver group input</returns>
        internal static async Task<DiscoveryFilterResult> ToResolverGroupInputsAsync(
            string connectionString,
            ResolverInput resolverInput,
            CredentialUser credentialUser,
            WindowsIdentity identity,
            CancellationToken cancellationToken)
        {
            // A credential is fetched only when CredentialId has a value. An ID that matches none
            // of the credential user's credentials throws here, so resolution stops instead of
            // falling back to another credential.
            EnvelopedCmsUserCredential credential = resolverInput.CredentialId.HasValue
                ? await FindUserCredentialAsync(resolverInput.CredentialId.Value, credentialUser, cancellationToken).ConfigureAwait(false) : null;

            // Returns empty lists when no group IDs are given, and throws ArgumentException if any
            // requested discovery filter is not found.
            DiscoveryFilterResult discoveryFilter = await EvaluateAndExpandMachineGroupsAsync(resolverInput, credential, credentialUser, identity, cancellationToken).ConfigureAwait(false);
            IReadOnlyList<ResolvableMachineGroup> machineGroups = discoveryFilter.ResolvableMachineGroups;

            // A null or empty EndpointNames array skips the dynamic group, so the filter groups
            // are returned unchanged.
            if ((resolverInput.EndpointNames?.Length ?? 0) > 0)
            {
                ResolvableMachineGroup endpointNamesGroup = await CreateDynamicEndpointGroupAsync(
                    connectionString, resolverInput, credential, credentialUser, identity, cancellationToken).ConfigureAwait(false);
                // The endpoint group goes after the filter groups. Union uses the default equality
                // comparer, so an element equal to one already present is dropped.
                machineGroups = machineGroups.Union(new[] { endpointNamesGroup }).ToArray();
            }

            // A new result is built because machineGroups may now hold the extra group; container
            // resolution results pass through unchanged.
            return new DiscoveryFilterResult(machineGroups, discoveryFilter.ContainerResolutionResults);
        }

        private static async Task<ResolvableMachineGroup> CreateDynamicEndpointGroupAsync(
            string connectionString,
            ResolverInput resolverInput,
            EnvelopedCmsUserCredential credential,
            CredentialUser credentialUser,
            WindowsIdentity identity,
            CancellationToken cancellationToken)
        {
            // The lookup exists only when UseMachineCredential is set. Otherwise it is null, and
            // CreateResolvableMachine's null-conditional call skips per-machine credentials.
            MachineCredentialLookup machineCredentialLookup = resolverInput.UseMachineCredential
                ? await MachineCredentialLookup.CreateAsync(
                    connectionString, identity, resolverInput.EndpointNames, cancellationToken).ConfigureAwait(false) : null;

            ICredentialFacade credentialFacade = CredentialFacade.Create();
            // The caller's default credential is fetched for every call and serves as the last
            // fallback for each endpoint.
            EnvelopedCmsUserCredential defaultCred = await credentialFacade
                .SafeFindDefaultCredentialAsync(credentialFacade.UserCertificateManagerAdapter.GetFor(identity.User), cancellationToken)
                .ConfigureAwait(false);

            ConnectionMethod actualConnectionMethod = resolverInput.ConnectionMethod;

            // Undefined means the console-wide connection method from the environment settings
            // applies. That numeric setting is cast straight to ConnectionMethod.
            if (resolverInput.ConnectionMethod == ConnectionMethod.Undefined)
            {
                EnvironmentSettings environmentSettings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);

                actualConnectionMethod = (ConnectionMethod)environmentSettings.ConsoleSettings.ConnectionMethod;
            }

            // Machines are created while impersonating the client identity. ToArray inside the
            // lambda forces the query to run during impersonation; a deferred query would run
            // after RunImpersonated returns.
            return new ResolvableMachineGroup(WindowsIdentity.RunImpersonated(identity.AccessToken, () =>
                (from endpointName in resolverInput.EndpointNames
                 select
                     CreateResolvableMachine(
                        endpointName, actualConnectionMethod, machineCredentialLookup, credentialUser, credential, defaultCred))
                    .ToArray()));
        }

        private static ResolvableMachine CreateResolvableMachine(
            string endpointName,
            ConnectionMethod connectionMethod,
            MachineCredentialLookup machineCredentialLookup,
            CredentialUser credentialUser,
            EnvelopedCmsUserCredential userSpecifiedCredential,
            EnvelopedCmsUserCredential defaultCredential)
        {
            // Every machine records the credential user's subject key identifier in its overrides.
            PropertyBag overrides = new PropertyBag();
            overrides[STEnvironment.CredentialUserPropertyDescriptor.Path] = credentialUser.SubjectKeyIdentifier;

            EnvelopedCmsUserCredential machineCredential = machineCredentialLookup?.FindCredential(endpointName);
            // The order of precedence is machine credential, then the caller-chosen credential,
            // then the default. For example, an endpoint with an assigned machine credential uses
            // it. An endpoint without one uses the CredentialId credential if one was given, else
            // the default. If all three are null, the machine gets no credential.
            EnvelopedCmsUserCredential credentialToUse = machineCredential ??
                userSpecifiedCredential ??
                defaultCredential;

            // The credential UID override is written only when some credential was chosen, so a
            // machine without a credential carries no UID entry.
            if (credentialToUse != null)
            {
                overrides[STEnvironment.CredentialUidPropertyDescriptor.Path] = credentialToUse.Uid;
            }

            // The connection method is cast to the data-layer enum by value.
            return new ResolvableMachine(
                endpointName,
                credentialToUse?.ToCredential(),
                (MELRERO.Data.Services.Machines.ConnectionMethod)connectionMethod,
                overrides);
        }

        private static async Task<DiscoveryFilterResult> EvaluateAndExpandMachineGroupsAsync(
            ResolverInput resolverInput,
            EnvelopedCmsUserCredential credential,
            CredentialUser credentialUser,
            WindowsIdentity identity,
            CancellationToken cancellationToken)
        {
            // Null or empty group IDs return empty results without calling the discovery filter
            // resolver.
            if ((resolverInput.MachineGroupIds?.Length ?? 0) == 0)
            {
                return new DiscoveryFilterResult(Array.Empty<ResolvableMachineGroup>(), Array.Empty<MELRERO.Engines.MachineResolver.ContainerResolutionResult>());
            }

            // The browse-list-only user setting is passed on to the resolver along with the
            // credential and identity.
            DiscoveryFilterResult dr = await DiscoveryFilterResolver.ResolveAsync(
                resolverInput.MachineGroupIds, UserRegistryConfigurationSettings.BrowseListOnly, credential, credentialUser, identity, cancellationToken).ConfigureAwait(false);

            // Only results coded DiscoveryFilterNotFound count as missing. Other result codes are
            // returned to the caller in the result.
            var notFoundResults = dr.ContainerResolutionResults.Where(result => result.Code == ResolutionResultCode.DiscoveryFilterNotFound).ToArray();

            if (notFoundResults.Length > 0)
            {
                // Each missing filter is named from its DiscoveryFilterName property. Take(15)
                // caps the list, so with 20 missing filters only the first 15 names appear in the
                // message.
                var missingDiscoveryFilterNames = notFoundResults.Select(g => g.ExtendedProperties["DiscoveryFilterName"]);
                throw new ArgumentException(string.Format(
                CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(ResolverInput.MachineGroupIds), string.Join(", ", missingDiscoveryFilterNames.Take(15))));
            }

            return dr;
        }

        private static async Task<EnvelopedCmsUserCredential> FindCredentialByIdAsync(
            Guid credentialid,
            CredentialUser credentialUser,
            CancellationToken cancellationToken)
        {
            // Loads every credential belonging to the credential user and searches them in memory.
            IEnumerable<EnvelopedCmsUserCredential> creds = await CredentialFacade.Create()
                .FindAsync(credentialUser, cancellationToken).ConfigureAwait(false);

            // Returns the first credential whose Uid equals the ID, or null if none does.
            return creds.FirstOrDefault(x => object.Equals(x.Uid, credentialid));
        }

        private static async Task<EnvelopedCmsUserCredential> FindUserCredentialAsync(
            Guid credentialUid,
            CredentialUser expectedOwner,
            CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential envelopedCmsUserCredential = await FindCredentialByIdAsync(credentialUid, expectedOwner, cancellationToken).ConfigureAwait(false);

            // A null result means the ID is unknown for this owner. The exception message carries
            // the ID.
            if (envelopedCmsUserCredential == null)
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.CurrentCulture, Resources.InvalidCredentialUniqueIdentifier_1, credentialUid));
            }

            return envelopedCmsUserCredential;
        }

        /// <summary>
        /// Contains mapping between machine DNS names and associated credentials.
        /// </summary>
        private sealed class MachineCredentialLookup
        {
            /// <summary>
            /// Second step of the lookup: machine ID to the credential assigned to that machine.
            /// </summary>
            private readonly IReadOnlyDictionary<int, EnvelopedCmsUserCredential> _credentialsById;
            /// <summary>
            /// First step of the lookup: endpoint name to machine ID. CreateAsync builds it with a
            /// case-insensitive comparer, so lookups ignore case.
            /// </summary>
            private readonly IReadOnlyDictionary<string, int> _machineIdsByEndpointName;

            private MachineCredentialLookup(
                IReadOnlyDictionary<string, int> machineIdsByEndpointName,
                IReadOnlyDictionary<int, EnvelopedCmsUserCredential> credentialsById)
            {
                _machineIdsByEndpointName = machineIdsByEndpointName;
                _credentialsById = credentialsById;
            }

            internal static async Task<MachineCredentialLookup> CreateAsync(
                string connectionString,
                WindowsIdentity identity,
                string[] endpointNames,
                CancellationToken cancellationToken)
            {
                Dictionary<string, int> matchedEndpointIdsByName;

                // The repository connection is used only to match machines. It is disposed before
                // the credential facade queries run.
                using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(connectionString))
                {
                    await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                    IReadOnlyList<Machine> machines = await RepositoryFactory.Current
                        .CreateInstance<IMachineRepository>(conn)
                        .FindAsync(endpointNames, cancellationToken)
                        .ConfigureAwait(false);

                    // Requested names start as unmatched in a case-insensitive set, so names that
                    // differ only in case collapse to one entry.
                    var unmatchedEndpointNames = new HashSet<string>(endpointNames, StringComparer.OrdinalIgnoreCase);
                    matchedEndpointIdsByName = new Dictionary<string, int>(unmatchedEndpointNames.Count, StringComparer.OrdinalIgnoreCase);

                    foreach (Machine m in machines)
                    {
                        // DnsName is tried before Name. Removing a name from the set means each
                        // requested name maps to at most one machine, so Add never meets a
                        // duplicate key. The key keeps the machine's casing. For example, a
                        // request for "SRV1" matches a machine whose Name is "srv1" when its
                        // DnsName differs.
                        if (unmatchedEndpointNames.Remove(m.DnsName))
                        {
                            matchedEndpointIdsByName.Add(m.DnsName, m.Id);
                        }
                        else if (unmatchedEndpointNames.Remove(m.Name))
                        {
                            matchedEndpointIdsByName.Add(m.Name, m.Id);
                        }
                    }
                }

                // Credential usages and credentials are both read through this facade for the
                // calling identity's user.
                ICredentialFacade credentialFacade = CredentialFacade.Create();

                // Only machine credentials the caller has assigned to these matched machines are
                // fetched.
                IReadOnlyList<UserCredentialUsage> credentialUsages = await credentialFacade.FindUsagesAsync(
                    credentialFacade.UserCertificateManagerAdapter.GetFor(identity.User),
                    UserCredentialUsageType.Machine,
                    matchedEndpointIdsByName.Values,
                    cancellationToken).ConfigureAwait(false);

                // Distinct credential IDs mean each shared credential is fetched once, even if
                // several machines use it.
                IReadOnlyList<EnvelopedCmsUserCredential> credentials = await credentialFacade.FindAsync(
                    credentialUsages.Select(x => x.CredentialId).Distinct().AsReadOnlyCollection(), cancellationToken).ConfigureAwait(false);

                // The join drops usages whose credential was not returned. ToDictionary rejects
                // duplicate keys, so each machine ID must appear in at most one joined usage.
                Dictionary<int, EnvelopedCmsUserCredential> credentialsById = (from usage in credentialUsages
                                                                               join credential in credentials on usage.CredentialId equals credential.Uid
                                                                               select new
                                                                               {
                                                                                   // The usage's EntityId holds the machine ID and is
                                                                                   // converted to an int with the invariant culture.
                                                                                   MachineId = Convert.ToInt32(usage.EntityId, CultureInfo.InvariantCulture),
                                                                                   Credential = credential
                                                                               }).ToDictionary(g => g.MachineId, g => g.Credential);

                return new MachineCredentialLookup(matchedEndpointIdsByName, credentialsById);
            }

            internal EnvelopedCmsUserCredential FindCredential(string endpointName)
            {
                // Null is returned if the name matched no machine. Null is also returned if the
                // matched machine has no assigned credential.
                if (!_machineIdsByEndpointName.TryGetValue(endpointName, out int machineId))
                {
                    return null;
                }

                if (!_credentialsById.TryGetValue(machineId, out EnvelopedCmsUserCredential credential))
                {
                    return null;
                }

                return credential;
            }
        }
    }
}
