/*
 * Bundles what one patch deployment needs: the deployment input, the patch entries in the order
 * they are to be deployed, and the target machines resolved from those entries. Instances come
 * only from CreateAsync. It derives the machine result from the entries' scan machine ids and then
 * hands all three values to the private constructor. After that they are exposed read-only and
 * never reassigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Data.Services.Credentials;

namespace MELRERO.Deployment.Protect
{
    public sealed class PatchDeploySpecification
    {
        private readonly DiscoveryFilterResult _discoveryFilterResult;
        private readonly DeploymentInput _input;
        private readonly IReadOnlyCollection<PatchDeploymentEntry> _orderedDeploymentEntries;

        private PatchDeploySpecification(DiscoveryFilterResult discoveryFilterResult, DeploymentInput input, IReadOnlyCollection<PatchDeploymentEntry> orderedDeploymentEntries)
        {
            _discoveryFilterResult = discoveryFilterResult;
            _input = input;
            _orderedDeploymentEntries = orderedDeploymentEntries;
        }

        public DiscoveryFilterResult DiscoveryFilterResult
        {
            get { return _discoveryFilterResult; }
        }

        public DeploymentInput Input
        {
            get { return _input; }
        }

        public IReadOnlyCollection<PatchDeploymentEntry> OrderedDeploymentEntries
        {
            get { return _orderedDeploymentEntries; }
        }

        public static async Task<PatchDeploySpecification> CreateAsync(WindowsIdentity identity, DeploymentInput input,
            IReadOnlyCollection<PatchDeploymentEntry> orderedDeploymentEntries, CancellationToken cancellationToken)
        {
            // Identity is deliberately not checked, because a null identity is a valid request to
            // act as the current user.
            Argument.NotNull(input, "input");
            Argument.NotNull(orderedDeploymentEntries, "orderedDeploymentEntries");

            // Entries that share a machine collapse to one id, so entries for machines 3, 3 and 7
            // send the set {3, 7} to the resolver.
            var scanMachineIds = new HashSet<int>(orderedDeploymentEntries.Select(entry => entry.ScanMachineId));
            var userCertificateManagerAdapter = UserCertificateManagerAdapter.Create();
            // With no identity, credentials belong to the current user; otherwise they are looked
            // up for the given identity, which is also passed to the resolver.
            var credentialUser = identity == null ? userCertificateManagerAdapter.GetCurrent() : userCertificateManagerAdapter.GetFor(identity);
            var discoveryFilterResult = await ResolvableMachineGroupAdapter.ConvertAsync(scanMachineIds, credentialUser, identity, cancellationToken).ConfigureAwait(false);
            return new PatchDeploySpecification(discoveryFilterResult, input, orderedDeploymentEntries);
        }
    }
}
