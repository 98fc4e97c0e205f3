/*
 * Blocking entry points for machine group commands. Most of them trim and check their arguments,
 * run a private async worker with no cancellation, wait on it, and on failure log the inner
 * exception and rethrow it with its original stack. The workers convert the localized group name
 * to its stored form and load the group from the machine group repository for the current user
 * certificate and user SID. They then change its details or discovery filters in memory and save
 * it under the current credential owner context. Credential ids are resolved through CredentialApi
 * before the group is loaded, so a bad id fails first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.PSModule.Protect.Credentials;
using MELRERO.PSModule.Protect.Properties;

namespace MELRERO.PSModule.Protect.MachineGroups
{
    internal sealed class MachineGroupApi
    {
        /// <summary>
        /// Builds a new group owned by the current user certificate, saves it directly without a
        /// worker, and rebuilds the returned object from the saved details. Description and path
        /// are trimmed and may be null.
        /// </summary>
        internal static MachineGroup AddMachineGroup(string name, string description, string path, ConnectionMethod connectionMethod)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            string newName = DataLocalizedResources.FromLocalizedMachineGroupName(name.Trim());

            IUserCertificateManagerAdapter userCertificateManagerAdapter = UserCertificateManagerAdapter.Create();

            ManagedGroupDetails group = new ManagedGroupDetails(
                newName,
                description?.Trim(),
                userCertificateManagerAdapter.GetCurrent()
            );

            group.SetPath(path?.Trim());
            // The cast maps by numeric value, so both enums must keep matching values for each
            // member.
            group.ConnectionMethod = (MELRERO.Data.Services.Machines.ConnectionMethod)connectionMethod;

            try
            {
                // Wait wraps failures in AggregateException. Only a duplicate key, meaning the
                // name is already taken, becomes a readable message; any other failure propagates
                // still wrapped.
                group.SaveAsync(CredentialOwnerContext.GetCurrent(), CancellationToken.None).Wait();
            }

            catch (AggregateException ex) when (ex.InnerException is DuplicateKeyException)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.MachineGroupNameInUse_1, name), ex);
            }

            return group.ToMachineGroup();
        }

        /// <summary>
        /// Adds endpoint entries to a group, or updates entries that already exist, under one note,
        /// credential and include/exclude flag. Null names in endpointNames stay null after
        /// trimming.
        /// </summary>
        internal static void AddMachineGroupItem(string name, IReadOnlyList<string> endpointNames, Guid credentialUid, bool isExcluded, string note)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNullOrEmpty(endpointNames, nameof(endpointNames));

            try
            {
                string[] endpointNames2 = endpointNames.Select(item => item?.Trim()).ToArray();

                AddMachineGroupItemAsync(credentialUid, isExcluded, name.Trim(), endpointNames2, note, CancellationToken.None).Wait();
            }

            catch (AggregateException ex)
            {
                Trace.Out().Error(ex.InnerException);

                // Rethrows the inner exception itself rather than the AggregateException, keeping
                // its original stack trace; the same pattern repeats in the methods below.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        internal static MachineGroup GetMachineGroup(string name)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            string newName = DataLocalizedResources.FromLocalizedMachineGroupName(name.Trim());

            try
            {
                // Result blocks the caller. The workers use ConfigureAwait(false) so their
                // continuations do not need the caller's synchronization context to resume, which
                // would otherwise deadlock a single-threaded host.
                return GetMachineGroupAsync(newName, CancellationToken.None).Result;
            }

            catch (AggregateException ex)
            {
                Trace.Out().Error(ex.InnerException);

                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }

            // Reached on no path, since Throw never returns, but the language still requires a
            // return after the catch.
            return null;
        }

        internal static IReadOnlyList<MachineGroup> GetMachineGroups()
        {
            try
            {
                return GetMachineGroupsAsync(CancellationToken.None).Result;
            }

            catch (AggregateException ex)
            {
                Trace.Out().Error(ex.InnerException);

                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }

            return null;
        }

        /// <summary>
        /// The name is trimmed here and converted to its stored form inside RemoveAsync.
        /// </summary>
        internal static void RemoveMachineGroup(string name)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            try
            {
                using (Task task = RemoveAsync(name.Trim(), CancellationToken.None))
                {
                    task.Wait();
                }
            }

            catch (AggregateException ex)
            {
                Trace.Out().Error(ex.InnerException);

                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// Removes the named endpoint entries from a user group; names that match no entry are
        /// ignored.
        /// </summary>
        internal static void RemoveMachineGroupItems(string name, IReadOnlyList<string> endpointNames)
        {
            Argument.NotNullOrEmpty(name, nameof(name));
            Argument.NotNullOrEmpty(endpointNames, nameof(endpointNames));

            try
            {
                string[] endpointNames2 = endpointNames.Select(item => item?.Trim()).ToArray();

                using (Task task = RemoveMachineGroupItemsAsync(name.Trim(), endpointNames2, CancellationToken.None))
                {
                    task.Wait();
                }
            }

            catch (AggregateException ex)
            {
                Trace.Out().Error(ex.InnerException);

                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// Sets or replaces the credential of the whole group; an empty credential id clears it.
        /// </summary>
        internal static void SetMachineGroupCredential(string name, Guid credentialUid)
        {
            Argument.NotNullOrEmpty(name, nameof(name));

            try
            {
                using (Task task = SetMachineGroupCredentialAsync(name.Trim(), credentialUid, CancellationToken.None))
                {
                    task.Wait();
                }
            }

            catch (AggregateException ex)
            {
                Trace.Out().Error(ex.InnerException);

                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// Requires the credential check to pass before anything is loaded, so an unusable
        /// credential id leaves the group untouched.
        /// </summary>
        private static async Task AddMachineGroupItemAsync(Guid credentialUid, bool isExcluded, string name, IReadOnlyList<string> endpointNames, string note, CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential credential = await CredentialApi.FindUserCredentialAsync(credentialUid, cancellationToken).ConfigureAwait(false);

            string newName = DataLocalizedResources.FromLocalizedMachineGroupName(name);

            IUserCertificateManagerAdapter userCertificateManagerAdapter = UserCertificateManagerAdapter.Create();

            // Only the first group returned for the name is used.
            ManagedGroupDetails systemGroupDetails = (await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindDetailsAsync(null, null, null, newName, null, userCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

            // User groups and the auto-discovery system group are accepted. No match, or any other
            // system group, is rejected with the invalid-name message.
            if (systemGroupDetails == null || (systemGroupDetails.System && systemGroupDetails.SystemGroupOrder != ManagedGroupDefault.AutoDiscovery))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineGroupName_1, name));
            }

            // Only filters of category None are matched against the names. A filter of another
            // category with the same name is never updated, and the name gets a new None filter
            // beside it.
            Data.Protect.Machines.DiscoveryFilter[] discoveryFilters = systemGroupDetails.SelectDiscoveryFilters().Where(filter => filter.Category == DiscoveryFilterType.None).ToArray();

            // Existing filters whose name matches a requested endpoint, ignoring case in the
            // current culture, get their note, admin credential and include/exclude state
            // overwritten. ToArray takes a snapshot of the join before the loop changes the
            // filters.
            foreach (Data.Protect.Machines.DiscoveryFilter discoveryFilter in discoveryFilters.Join(endpointNames, filter => filter.Name, endpointName => endpointName, (filter, endpointName) => filter, StringComparer.CurrentCultureIgnoreCase).ToArray())
            {
                discoveryFilter.Note = note;

                discoveryFilter.SetAdminCredentials(credential == null ? null : new UserCredential(credential));

                if (isExcluded)
                {
                    discoveryFilter.SetExcluded();
                }

                else
                {
                    discoveryFilter.SetIncluded();
                }
            }

            IEnumerable<string> discoveryFilterEndpointNames = discoveryFilters.Select(filter => filter.Name);

            // Except also drops duplicates, so a name given twice creates one filter. For example,
            // requesting ["a", "A", "b"] with an existing "b" filter adds one filter named "a" and
            // updates "b".
            foreach (string endpointName in endpointNames.Except(discoveryFilterEndpointNames, StringComparer.CurrentCultureIgnoreCase).ToArray())
            {
                Data.Protect.Machines.DiscoveryFilter discoveryFilter = systemGroupDetails.AddDiscoveryFilter(endpointName, DiscoveryFilterType.None, isExcluded, null);

                discoveryFilter.Note = note;

                discoveryFilter.SetAdminCredentials(credential == null ? null : new UserCredential(credential));
            }

            // All changes so far were made only on the loaded object; this single save writes
            // them.
            await systemGroupDetails.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Expects the name already converted to its stored form by GetMachineGroup.
        /// </summary>
        private static async Task<MachineGroup> GetMachineGroupAsync(string name, CancellationToken cancellationToken)
        {
            IUserCertificateManagerAdapter userCertificateManagerAdapter = UserCertificateManagerAdapter.Create();

            ManagedGroupDetails groupDetails = (await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindDetailsAsync(null, null, null, name, null, userCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

            if (groupDetails == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineGroupName_1, name));
            }

            return groupDetails.ToMachineGroup();
        }

        /// <summary>
        /// With no name filter, returns every group the repository yields for the current
        /// certificate and user SID.
        /// </summary>
        private static async Task<IReadOnlyList<MachineGroup>> GetMachineGroupsAsync(CancellationToken cancellationToken)
        {
            IUserCertificateManagerAdapter userCertificateManagerAdapter = UserCertificateManagerAdapter.Create();

            return (await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindDetailsAsync(null, null, null, null, null, userCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false)).Select(groupDetails => groupDetails.ToMachineGroup()).ToArray();
        }

        /// <summary>
        /// Turns repository errors into readable messages. No affected rows means no group has that
        /// name, and a non-updatable entity means a system group. The message shows the name as
        /// typed, not the converted one.
        /// </summary>
        private static async Task RemoveAsync(string name, CancellationToken cancellationToken)
        {
            string newName = DataLocalizedResources.FromLocalizedMachineGroupName(name);

            try
            {
                await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().RemoveAsync(newName, cancellationToken).ConfigureAwait(false);
            }

            catch (NoRowsAffectedException ex)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineGroupName_1, name), ex);
            }

            catch (NonUpdatableEntityException ex)
            {
                throw new InvalidOperationException(Resources.EntityIsSystem, ex);
            }
        }

        private static async Task RemoveMachineGroupItemsAsync(string name, IReadOnlyList<string> endpointNames, CancellationToken cancellationToken)
        {
            string newName = DataLocalizedResources.FromLocalizedMachineGroupName(name);

            IUserCertificateManagerAdapter userCertificateManagerAdapter = UserCertificateManagerAdapter.Create();

            ManagedGroupDetails groupDetails = (await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindDetailsAsync(null, null, null, newName, null, userCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

            if (groupDetails == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineGroupName_1, name));
            }

            // Every system group is refused here, including the auto-discovery group that
            // AddMachineGroupItemAsync accepts.
            if (groupDetails.System)
            {
                throw new InvalidOperationException(Resources.EntityIsSystem);
            }

            // Requested names without a matching category None filter are skipped without error.
            Data.Protect.Machines.DiscoveryFilter[] discoveryFilters = groupDetails.SelectDiscoveryFilters().Where(filter => filter.Category == DiscoveryFilterType.None).Join(endpointNames, filter => filter.Name, endpointName => endpointName, (filter, s) => filter, StringComparer.CurrentCultureIgnoreCase).ToArray();

            groupDetails.RemoveDiscoveryFilters(discoveryFilters);

            await groupDetails.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);
        }

        private static async Task SetMachineGroupCredentialAsync(string name, Guid credentialUid, CancellationToken cancellationToken)
        {
            EnvelopedCmsUserCredential credential = await CredentialApi.FindUserCredentialAsync(credentialUid, cancellationToken).ConfigureAwait(false);

            string newName = DataLocalizedResources.FromLocalizedMachineGroupName(name);

            IUserCertificateManagerAdapter userCertificateManagerAdapter = UserCertificateManagerAdapter.Create();
     
            ManagedGroupDetails groupDetails = (await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>().FindDetailsAsync(null, null, null, newName, null, userCertificateManagerAdapter.GetCurrent(), EnvironmentExtensions.GetUserSid(), cancellationToken).ConfigureAwait(false)).FirstOrDefault();

            if (groupDetails == null)
            {
                throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, Resources.InvalidMachineGroupName_1, name));
            }

            // A null credential from an empty id clears the group credential.
            groupDetails.SetCredentials(credential == null ? null : new UserCredential(credential));

            await groupDetails.SaveAsync(CredentialOwnerContext.GetCurrent(), cancellationToken).ConfigureAwait(false);
        }
    }
}
