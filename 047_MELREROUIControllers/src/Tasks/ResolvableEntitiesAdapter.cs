/*
 * Turns a TargetMachines selection into one DiscoveryFilterResult of resolvable machine groups and
 * container results. Both public overloads check the argument and hand the work to
 * ConvertInternalAsync through ThreadingExtensions.RunOnDefaultAsync. The first overload looks up
 * the default credential itself, and the second takes it from the caller. ConvertInternalAsync
 * draws on three sources in a fixed order (machine group ids, unscanned machines, then scanned
 * machines) and reports database access failures as cancellation.
 */
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Security;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines.MachineResolver;
using MELRERO.UI.Controllers.Machines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MELRERO.UI.Controllers.Tasks
{
    /// <summary>
    /// Resolvable entities adapter.
    /// </summary>
    public static class ResolvableEntitiesAdapter
    {
        /// <summary>
        /// Convert the <see cref="TargetMachines"/> into a set of
        /// <see cref="ResolvableEntity"/> items.
        /// </summary>
        /// <param name="targetMachines">The <see cref="TargetMachines"/> instance.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="DiscoveryFilterResult"/> items.</returns>
        public static async Task<DiscoveryFilterResult> ConvertAsync(TargetMachines targetMachines, CancellationToken cancellationToken)
        {
            Argument.NotNull(targetMachines, "targetMachines");

            // The default credential is awaited before the hand-off, so the conversion receives a
            // finished value; it may be null, which ConvertUnscannedMachines handles by leaving
            // out the credential override.
            EnvelopedCmsUserCredential defaultCredential = await Credentials.CredentialController.Create().FindDefaultCredentialAsync(cancellationToken).ConfigureAwait(false);
            return await ThreadingExtensions.RunOnDefaultAsync(() => ConvertInternalAsync(targetMachines, defaultCredential, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Convert the <see cref="TargetMachines" /> into a set of
        /// <see cref="ResolvableEntity" /> items.
        /// </summary>
        /// <param name="targetMachines">The <see cref="TargetMachines" /> items.</param>
        /// <param name="defaultCredential">The default credential.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>The <see cref="DiscoveryFilterResult" /> items.</returns>
        public static Task<DiscoveryFilterResult> ConvertAsync(TargetMachines targetMachines, EnvelopedCmsUserCredential defaultCredential, CancellationToken cancellationToken)
        {
            Argument.NotNull(targetMachines, "targetMachines");
            // Use this overload when the caller already holds the default credential (or null),
            // which skips the lookup that the other overload makes.
            return ThreadingExtensions.RunOnDefaultAsync(() => ConvertInternalAsync(targetMachines, defaultCredential, cancellationToken));
        }

        private static async Task<DiscoveryFilterResult> ConvertInternalAsync(TargetMachines targetMachines, EnvelopedCmsUserCredential defaultCredential, CancellationToken cancellationToken)
        {
            // Both lists collect results from every source and are only returned together at the
            // end, so a failure part-way returns nothing partial.
            List<ResolvableMachineGroup> machineGroups = new List<ResolvableMachineGroup>();
            List<ContainerResolutionResult> containerResults = new List<ContainerResolutionResult>();
            try
            {
                Credentials.ICredentialController controller = Credentials.CredentialController.Create();
                // The current credential user is passed to the group resolver and to the
                // conversion of unscanned machines, so both resolve under the same user.
                CredentialUser credentialUser = ((ICredentialUserContext)controller.UserCertificateManagerAdapter).GetCurrent();

                // Machine Groups
                if (targetMachines.MachineGroupIds != null && !targetMachines.MachineGroupIds.IsEmpty())
                {
                    // Group ids are resolved only when the list is present and not empty;
                    // otherwise no call is made and this source adds nothing.
                    DiscoveryFilterResult result = await DiscoveryFilterResolver
                        .ResolveAsync(
                            targetMachines.MachineGroupIds,
                            UserRegistryConfigurationSettings.BrowseListOnly,
                            credentialUser,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);
                    machineGroups.AddRange(result.ResolvableMachineGroups);
                    containerResults.AddRange(result.ContainerResolutionResults);
                }

                // Unscanned Machines
                List<ResolvableEntity> resolvableMachines = ConvertUnscannedMachines(targetMachines.UnscannedMachines, defaultCredential, credentialUser);
                // Unscanned machines go into one group with a null second argument, and only when
                // at least one exists, so an empty input adds no empty group.
                if (resolvableMachines.Count > 0)
                {
                    machineGroups.Add(new ResolvableMachineGroup(resolvableMachines, null));
                }

                if (targetMachines.Machines.Count > 0)
                {
                    // Scanned machines are wrapped as MachineSummaryModel from their summary and
                    // scan data and converted with the default credential.
                    DiscoveryFilterResult result = await ResolvableMachineGroupAdapter
                        .ConvertAsync(
                            targetMachines.Machines
                                .Select(m => new MachineSummaryModel(m.Summary, m.ScanMachine))
                                .ToArray(),
                            defaultCredential,
                            cancellationToken: cancellationToken)
                        .ConfigureAwait(false);
                    // Here container results are added before groups, the reverse of the group-id
                    // branch; the order across sources is still group ids, then unscanned
                    // machines, then scanned machines.
                    containerResults.AddRange(result.ContainerResolutionResults);
                    machineGroups.AddRange(result.ResolvableMachineGroups);
                }

                return new DiscoveryFilterResult(machineGroups, containerResults);
            }
            catch (DbAccessLayerException e)
            {
                // A database access failure is rethrown as OperationCanceledException, keeping its
                // message and the original as the inner exception, so callers handle it the same
                // way as a cancellation.
                throw new OperationCanceledException(e.Message, e);
            }
        }

        /// <summary>
        /// Convert <see cref="UnscannedMachine" /> to a set of
        /// <see cref="ResolvableEntity" /> items.
        /// </summary>
        /// <param name="unscannedMachines">The unscanned machines.</param>
        /// <param name="defaultCredential">The default credential.</param>
        /// <param name="credentialUser">The credential user.</param>
        /// <returns>The <see cref="ResolvableEntity"/> items.</returns>
        private static List<ResolvableEntity> ConvertUnscannedMachines(
            IEnumerable<UnscannedMachine> unscannedMachines,
            EnvelopedCmsUserCredential defaultCredential,
            CredentialUser credentialUser)
        {
            // This one property bag instance is passed to every machine built below, so all of
            // them share the same values.
            PropertyBag propertyBag = new PropertyBag
            {
                { MachineProperties.CredentialUser, credentialUser.SubjectKeyIdentifier }
            };
            Credential overrideCredential = null;
            // With no default credential, the bag holds only the credential user and each machine
            // gets a null override credential.
            if (defaultCredential != null)
            {
                propertyBag[MachineProperties.CredentialUid] = defaultCredential.Uid;
                // The stored credential is converted for the current credential user, and its Uid
                // is also recorded in the bag.
                overrideCredential = defaultCredential.ToCredential(credentialUser);
            }

            List<ResolvableEntity> entities = new List<ResolvableEntity>();
            foreach (UnscannedMachine unscannedMachine in unscannedMachines)
            {
                // When the Machine text is the same as the IPAddress in string form (ignoring
                // case), the machine was entered by address and is resolved by IPAddress.
                // Otherwise, including when IPAddress is null, it is resolved by MachineName.
                if (unscannedMachine.IPAddress != null && String.Equals(unscannedMachine.Machine, unscannedMachine.IPAddress.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    entities.Add(new ResolvableMachine(
                            unscannedMachine.IPAddress,
                            overrideCredential,
                            unscannedMachine.ConnectionMethod,
                            propertyBag));
                }
                else
                {
                    entities.Add(new ResolvableMachine(
                            unscannedMachine.MachineName,
                            overrideCredential,
                            unscannedMachine.ConnectionMethod,
                            propertyBag));
                }
            }
            // Returns one entity per input machine in input order, or an empty list for empty
            // input.
            return entities;
        }
    }
}
