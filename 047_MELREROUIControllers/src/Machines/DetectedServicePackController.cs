using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Patch;
using MELRERO.BusinessObjects.Security;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.Messaging;
using MELRERO.Data;
using MELRERO.Data.Protect.Deployments;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Services.Credentials;
using MELRERO.UI.Controllers.Credentials;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    ///     Provides the ability to retreive a <see cref="IReadOnlyList{T}"/> of <see cref="PatchDeploymentInformation"/> values
    ///     for a service pack of a product.
    /// </summary>
    public sealed class DetectedServicePackController
    {
        private readonly IReadOnlyList<MachineSummary> _machines;

        /// <summary>
        ///     The service pack to obtain information about.
        /// </summary>
        private readonly DetectedPatchDetailComposite _servicePack;

        /// <summary>
        ///     Initializes a new instance of the <see cref="DetectedServicePackController"/> class.
        /// </summary>
        /// <param name="machines">The machines that will be present in the returned instances.</param>
        /// <param name="servicePack">The service pack this instance will be obtaining information for.</param>
        public DetectedServicePackController(IReadOnlyCollection<Machine> machines, DetectedPatchDetailComposite servicePack)
        {
            Argument.NotNull(machines, nameof(machines));
            Argument.NotNull(servicePack, nameof(servicePack));
            // Machines are converted to summaries once; later changes to the passed collection are
            // not seen.
            _machines = machines.ToMachineSummaries();
            _servicePack = servicePack;
        }

        /// <summary>
        ///     Create the Service pack Deployment Input for the product.
        /// </summary>
        /// <param name="scanId">Id of the scan</param>
        /// <param name="servicePackName">Name of the Service Pack</param>
        /// <param name="servicePackPatchProductId">PatchProductID for the Service Pack</param>
        /// <param name="eventAggregator">Event aggregator to send the message to</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>Deployment inputs to deploy Service Packs to machines</returns>
        public async Task<IReadOnlyList<PatchDeploymentInformation>> CreateServicePackDeploymentInputAsync(
            int scanId,
            string servicePackName,
            int servicePackPatchProductId,
            IEventAggregator eventAggregator,
            CancellationToken cancellationToken)
        {
            // A missing name or a zero product id means the service pack cannot be identified, so
            // no query is made.
            if (string.IsNullOrEmpty(servicePackName) || servicePackPatchProductId == 0)
            {
                throw new InvalidOperationException(Resources.CanootDetermineSPNameAndId);
            }

            // The product is found from the service pack in the catalog and then resolved to its
            // product record.
            Product product =
                await ProductController.GetProductIdFromProductsAsync(
                    await CatalogDataController.FindProductByServicePackAsync(_servicePack, eventAggregator, cancellationToken).ConfigureAwait(false))
                    .ConfigureAwait(false);

            if (product == null)
            {
                throw new InvalidOperationException(Resources.FailedToFindProductForSP);
            }

            IReadOnlyList<PatchDeploymentInformation> queryResults;

            try
            {
                CredentialUser creds = ((ICredentialUserContext)CredentialController.Create().UserCertificateManagerAdapter).GetCurrent();

                IReadOnlyList<int> machineIds =
                    _machines.Select(machine => machine.UniqueId).Where(_servicePack.ContainsManagedMachine).AsReadOnlyList<int>();

                if (machineIds.Count == 0)
                {
                    throw new InvalidOperationException(Resources.MachineIdMissing);
                }

                IPatchDeploymentInformationRepository queryReq = RepositoryFactory.Current.CreateInstance<IPatchDeploymentInformationRepository>();

                // A zero scan id means no particular scan, so the overload without a scan id is
                // used.
                if (scanId == 0)
                {
                    queryResults = await queryReq.FindServicePackAsync(
                        machineIds,
                        _servicePack.PatchProductId,
                        servicePackPatchProductId,
                        product.Name,
                        servicePackName,
                        creds,
                        cancellationToken)
                        .ConfigureAwait(false);
                }
                else
                {
                    queryResults = await queryReq.FindServicePackAsync(
                        machineIds,
                        scanId,
                        _servicePack.PatchProductId,
                        servicePackPatchProductId,
                        product.Name,
                        servicePackName,
                        creds,
                        cancellationToken)
                        .ConfigureAwait(false);
                }
            }
            catch (System.InvalidOperationException exception)
            {
                Trace.Out().Error(exception);
                throw;
            }

            // Results are narrowed to the scan-machine and item pairs the user has selected in the
            // service pack.
            return queryResults.Where(ContainedInUserSelection).ToArray();
        }

        /// <summary>
        ///     Determines whether a deployment result is contained in the service pack results that the user is customizing.
        /// </summary>
        /// <param name="info">Deployment information to base search from.</param>
        /// <returns>True if the deployment result is contained int he user selection, false otherwise.</returns>
        private bool ContainedInUserSelection(PatchDeploymentInformation info)
        {
            return _servicePack.ContainedInUserSelection(new PatchScanMachineAndItemPair(info.ScanMachineId, info.ScanItemId));
        }
    }
}
