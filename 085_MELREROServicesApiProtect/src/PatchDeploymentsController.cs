/*
 * Handles the admin-only HTTP API for patch deployments: listing and paging them, reading one
 * deployment and its per-machine state, deleting one, and queuing a new one. Each read opens its
 * own repository connection, and null from a lookup becomes 404. Queuing checks the input, the
 * caller's credential user, the scan, the template and the run-as credential in that order. It
 * then builds a deploy specification, registers a PatchDeployManager with the OperationsMonitor
 * and starts the deployment in the background before returning 202 with links. Errors not mapped
 * to 400 are traced and rethrown.
 */
namespace MELRERO.Services.Api.Protect
{
    using DeployWhat = MELRERO.Services.Api.Protect.Models.Deployment.DeployWhat;
    using PatchDeployTemplate = MELRERO.Data.Protect.Deployments.PatchDeployTemplate;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Security.Principal;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Transactions;
    using System.Web.Http;
    using Patch;
    using MELRERO.BusinessObjects.Security;
    using MELRERO.Console.Client.Engines;
    using MELRERO.Core.Security;
    using MELRERO.Data;
    using MELRERO.Data.Configuration;
    using MELRERO.Data.Protect.Deployments;
    using MELRERO.Data.Protect.Patches;
    using MELRERO.Data.Protect.Scans;
    using MELRERO.Data.Services.Credentials;
    using MELRERO.Console.Client;
    using MELRERO.Deployment.Protect;
    using MELRERO.Engines;
    using Models;
    using Models.Deployment;
    using Properties;

    /// <summary>
    /// Every action in this controller requires the caller to be in the Windows Administrator role,
    /// and all routes sit under the v1.0/patch/deployments prefix.
    /// </summary>
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    [RoutePrefix("v1.0/patch/deployments")]
    public sealed class PatchDeploymentsController : ApiController
    {
        /// <summary>
        /// The three derived route names are built from RouteName, and QueueAsync uses IdRouteName
        /// for the link it returns.
        /// </summary>
        internal const string IdRouteName = RouteName + "_Id";
        internal const string MachinesIdRouteName = RouteName + "_MachinesId";
        internal const string MachinesRouteName = RouteName + "_Machines";
        internal const string RouteName = "v1.0_DeploymentsPatch";
        /// <summary>
        /// The connection string is captured once when the controller is constructed and reused by
        /// every database call it makes.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;
        /// <summary>
        /// QueueAsync uses this facade's UserCertificateManagerAdapter to resolve the caller's
        /// credential user.
        /// </summary>
        private readonly ICredentialFacade _credentialFacade = CredentialFacade.Create();

        [HttpDelete]
        [Route("{id}")]
        public async Task<IHttpActionResult> DeleteAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // DeleteInternalAsync returns false only when no completion status exists for the
                // id, which becomes 404; a completed delete returns 204 with no body.
                if (!await DeleteInternalAsync(id, cancellationToken).ConfigureAwait(true))
                    return NotFound();

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (Exception e)
            {
                // The error is logged and then rethrown with `throw;` so the stack trace survives
                // and the pipeline still produces the error response.
                Trace.Out(0).Error(e);
                throw;
            }
        }

        [HttpGet]
        public Task<IHttpActionResult> FindAsync(CancellationToken cancellationToken)
        {
            // Delegates with a default query, so the parameterless call goes through the same
            // validation and paging as the query overload.
            return FindAsync(new Models.QueryInputDateTimeName(), cancellationToken);
        }

        [HttpGet]
        [Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindAsync(
            [FromUri] Models.QueryInputDateTimeName query,
            CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            var actualQuery = query ?? new Models.QueryInputDateTimeName();
            // A paging offset is accepted only together with an upper time bound; the error
            // message names both OnOrBefore and Start.
            if (actualQuery.Start != null && !actualQuery.OnOrBefore.HasValue)
            {
                return BadRequest(string.Format(
                    CultureInfo.CurrentCulture,
                    Resources.MustBeSpecified_2,
                    nameof(actualQuery.OnOrBefore),
                    nameof(actualQuery.Start)));
            }

            try
            {
                Trace.Out(0).Verbose("query = {0} {1}", actualQuery.OnOrAfter, actualQuery.OnOrBefore);

                // The repository is asked for Count + 1 rows, and the same query goes to
                // ToResultsAsync so the result can be paged; a null list becomes 404.
                var completionStatuses =
                    await FindInternalAsync(actualQuery, cancellationToken).ConfigureAwait(true);
                if (completionStatuses == null)
                    return NotFound();

                var models = await Models.PatchDeployment.ToResultsAsync(
                    completionStatuses,
                    actualQuery,
                    this,
                    _connectionString,
                    cancellationToken).ConfigureAwait(true);
                return Ok(models);
            }
            catch (Exception e)
            {
                Trace.Out(0).Error(e);
                throw;
            }
        }

        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // Looks up a single completion status on its own connection, and null means the
                // deployment id is unknown.
                var completionStatus = await FindInternalAsync(_connectionString, id, cancellationToken)
                    .ConfigureAwait(true);

                if (completionStatus == null)
                    return NotFound();

                var model =
                    await Models.PatchDeployment.ToModelAsync(completionStatus, this, _connectionString, cancellationToken)
                        .ConfigureAwait(true);
                return Ok(model);
            }
            catch (Exception e)
            {
                Trace.Out(0).Error(e);
                throw;
            }
        }

        [HttpGet]
        [Route("{id}/machines/{machineId}", Name = MachinesIdRouteName)]
        public async Task<IHttpActionResult> FindMachineAsync(Guid id, int machineId, CancellationToken cancellationToken)
        {
            try
            {
                // machineId is treated as a 1-based position in the deployment's machine list:
                // machineId 3 gives Start 2 and Count 1, so exactly the third tracking row is
                // fetched.
                var query = new Models.QueryInputDateTimeName
                {
                    Count = 1,
                    Start = machineId - 1
                };
                var trackingModel = await FindDeploymentTrackingModelAsync(id, query, cancellationToken)
                    .ConfigureAwait(true);

                // Null comes back when the deployment id has no completion status, because
                // FindDeploymentTrackingModelAsync checks that first, or when the repository
                // returns no tracking model.
                if (trackingModel == null)
                    return NotFound();

                var state = Models.MachineDeployState.ToModel(id, trackingModel, machineId, this);
                return Ok(state);
            }
            catch (Exception e)
            {
                Trace.Out(0).Error(e);
                throw;
            }
        }

        [HttpGet]
        [Route("{id}/machines", Name = MachinesRouteName)]
        public async Task<IHttpActionResult> FindMachinesAsync(
            Guid id, [FromUri] Models.QueryInputDateTimeName query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            try
            {
                // A missing query string is replaced with defaults for the lookup, so paging still
                // has values.
                var actualQuery = query ?? new Models.QueryInputDateTimeName();
                var trackingModel = await FindDeploymentTrackingModelAsync(id, actualQuery, cancellationToken)
                    .ConfigureAwait(true);

                if (trackingModel == null)
                    return NotFound();

                var state = Models.MachineDeployState.ToModel(id, query, trackingModel, this);
                return Ok(state);
            }
            catch (Exception e)
            {
                Trace.Out(0).Error(e);
                throw;
            }
        }

        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> QueueAsync(
            [FromBody] Models.Deployment.PatchDeploymentInput input, CancellationToken cancellationToken)
        {
            // A null body is rejected before ModelState is checked, with a dedicated message.
            if (input == null)
                return BadRequest(Resources.NoInputWasProvided);

            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // Default (run-as-default) credentials are only allowed when the request comes from
            // the local machine.
            var isLocal = Request.IsLocal();
            if (!isLocal && input.RunAsDefault)
                return BadRequest(Resources.CannotUseDefaultCredsForRemoteCall);

            try
            {
                // The caller must map to a credential user; if not, the request gets a bare 400
                // with no message.
                var credentialUser = await this.GetCredentialUserForCallerAsync(
                    _credentialFacade.UserCertificateManagerAdapter,
                    cancellationToken).ConfigureAwait(true);
                if (credentialUser == null)
                    return BadRequest();

                // The scan named by ScanId must exist, because the deploy specification is built
                // from that scan's results.
                var scan = await PatchScansController.FindInternalAsync(_connectionString, input.ScanId, cancellationToken)
                        .ConfigureAwait(true);
                if (scan == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, nameof(input.ScanId), input.ScanId));
                }

                var template = await FindTemplateAsync(input, cancellationToken).ConfigureAwait(true);
                if (template == null)
                {
                    return BadRequest(
                        string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, nameof(input.TemplateId), input.TemplateId));
                }

                // The caller's Windows identity is passed both to the run-as lookup and to the
                // PatchDeployManager that runs the deployment.
                var identity = (WindowsIdentity)User.Identity;
                var runAsCred = await RunAsContext.FindRunAsCredAsync(
                    _connectionString,
                    identity,
                    isLocal,
                    input.RunAsCredentialId,
                    cancellationToken).ConfigureAwait(true);

                // If a credential id was given, it must resolve. With no id, a local call needs an
                // identity valid for the named-pipe channel. A remote call with no id goes on with
                // whatever FindRunAsCredAsync returned.
                if (input.RunAsCredentialId != null)
                {
                    if (runAsCred == null)
                    {
                        return BadRequest(
                            string.Format(
                                CultureInfo.CurrentCulture,
                                Resources.InvalidCredentialUniqueIdentifier_1,
                                input.RunAsCredentialId));
                    }
                }
                else if (isLocal && !RunAsContext.IsValidForWcfNamedPipe((WindowsIdentity)User.Identity))
                {
                    return BadRequest(Resources.RequiresRunAsCredentialSessionCredentialOrIntegratedAuthentication);
                }

                // The orchestrator comes from the service locator and is handed to the
                // PatchDeployManager.
                var orchestrator = ApiServiceComponent.GetService<IOrchestrator>();
                var scanAndDeploySpecification = CreateScanAndDeploySpecification(input, template);
                // StartAsync returns once the operation is registered and started; the deployment
                // itself is still running when the response is built.
                var state = await StartAsync(
                    orchestrator, scanAndDeploySpecification, identity, credentialUser, isLocal, runAsCred, cancellationToken)
                    .ConfigureAwait(true);
                // Location points at the operations route for the new operation id, carrying the
                // credential id. The rel link points at this controller's single-deployment route.
                var location = Url.Link(
                    "v1.0_Operations_Id_CredentialId", new { id = state.Id, credentialId = input.RunAsCredentialId });
                var rel = Url.Link(IdRouteName, new { id = state.Id });
                return this.Accepted(location, rel);
            }
            catch (CultureNotFoundException e)
            {
                return BadRequest(e.Message);
            }
            catch (ArgumentException e)
            {
                return BadRequest(e.Message);
            }
            catch (Exception e)
            {
                Trace.Out(0).Error(e);
                throw;
            }
        }

        /// <summary>
        /// Opens a fresh connection for one lookup; callers treat a null result as not found.
        /// </summary>
        internal static async Task<DeployCompletionStatus> FindInternalAsync(
            string connectionString, Guid id, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                return await FindDeployCompletionStatusAsync(conn, id, cancellationToken).ConfigureAwait(false);
            }
        }

        private static PatchUidCultureId CreatePatchUidCultureId(DetectedPatchInput detectedPatchInput)
        {
            // A culture name is turned into its LCID, so "en-US" gives 1033. A null or empty name
            // gives a null culture id instead.
            if (!string.IsNullOrEmpty(detectedPatchInput.CultureName))
            {
                return new PatchUidCultureId(
                    detectedPatchInput.PatchId, CultureInfo.GetCultureInfo(detectedPatchInput.CultureName).LCID);
            }

            return new PatchUidCultureId(detectedPatchInput.PatchId, default(int?));
        }

        private static ScanAndDeploySpecification CreateScanAndDeploySpecification(
            Models.Deployment.PatchDeploymentInput input, PatchDeployTemplate template)
        {
            // The API DeployWhat is cast by numeric value to the deployment DeployWhat, so the two
            // enums must keep matching values. Each case gets a new Guid for the specification.
            switch (input.DeployWhat)
            {
                case DeployWhat.AllMissingPatchesForScan:
                    // Deploying all missing patches for the scan needs no machine list, so only
                    // the scan and template ids are passed.
                    return new ScanAndDeploySpecification(
                        (MELRERO.Deployment.Protect.DeployWhat)input.DeployWhat, SourceType.Scan, input.ScanId, template.Id, Guid.NewGuid());
                case DeployWhat.AllMissingPatchesForMachine:
                case DeployWhat.SelectedPatchesForMachine:
                    // Both machine-specific modes convert each input machine to a
                    // MachineDeploySpec. The detected patches on each machine decide what is
                    // deployed in selected mode.
                    return new ScanAndDeploySpecification(
                        (MELRERO.Deployment.Protect.DeployWhat)input.DeployWhat,
                        SourceType.Scan,
                        input.ScanId,
                        template.Id,
                        Guid.NewGuid(),
                        input.Machines.Select(ToMachineDeploySpec).ToArray());
                // Service pack deployment and any unknown value throw NotSupportedException, which
                // QueueAsync logs and rethrows rather than mapping to 400.
                case DeployWhat.ServicePack:
                    throw new NotSupportedException();
                default:
                    throw new NotSupportedException();
            }
        }

        private async Task<bool> DeleteInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            // The lookup and the delete share one transaction; the connection is opened against it
            // so both run inside it.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                var repository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>(conn);
                var deployCompletionStatus =
                    await FindDeployCompletionStatusAsync(conn, id, cancellationToken).ConfigureAwait(false);
                // On not-found the method returns before CommitAsync, so nothing is committed.
                if (deployCompletionStatus == null)
                    return false;

                // The delete uses the completion status's own Id and is scoped to the Patch result
                // document type.
                await repository.DeleteDeploymentAsync(
                    deployCompletionStatus.Id,
                    MELRERO.Data.Services.ImportExport.ResultDocumentType.Patch,
                    cancellationToken)
                    .ConfigureAwait(false);
                // The commit comes last, so the delete is made permanent only after it finishes
                // without throwing.
                await tx.CommitAsync().ConfigureAwait(false);
            }

            return true;
        }

        /// <summary>
        /// Takes an already open connection so callers can reuse their connection, and transaction,
        /// for the existence check.
        /// </summary>
        private static Task<DeployCompletionStatus> FindDeployCompletionStatusAsync(
            IRepositoryConnection connection, Guid id, CancellationToken cancellationToken)
        {
            return
                RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>(connection)
                    .FindCompletionStatusAsync(id, cancellationToken);
        }

        private async Task<DeploymentTrackingModel> FindDeploymentTrackingModelAsync(
            Guid id, Models.QueryInputDateTimeName query, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                // The existence check runs first so an unknown deployment id gives null (404)
                // instead of an empty tracking model.
                if (await FindDeployCompletionStatusAsync(conn, id, cancellationToken).ConfigureAwait(false) == null)
                    return null;

                var repository = RepositoryFactory.Current.CreateInstance<IDeploymentTrackingInfoRepository>(conn);
                // The on-or-after filter is converted to UTC before querying, and Start and Count
                // select the page of machines.
                return await repository.FindDeploymentTrackingModelAsync(
                    id,
                    query.OnOrAfter?.ToUniversalTime(),
                    query.Start,
                    query.Count,
                    false,
                    cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Opens its own connection just to load the template by id; null means no such template.
        /// </summary>
        private async Task<PatchDeployTemplate> FindDeployTemplateAsync(Guid id, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                return await RepositoryFactory.Current.CreateInstance<IPatchDeployTemplateRepository>(conn)
                    .FindAsync(id, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        private async Task<IReadOnlyList<DeployCompletionStatus>> FindInternalAsync(
            Models.QueryInputDateTimeName query, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repository = RepositoryFactory.Current.CreateInstance<IPatchDeploymentRepository>(conn);
                // With CreatedByMe set, the caller's identity name is passed as the creator
                // filter; otherwise null is passed. Both date bounds are converted to UTC before
                // querying.
                return await repository.FindCompletionStatusAsync(
                    query.Count + 1, // one more for HasNext determination
                    query.Start,
                    query.CreatedByMe ? User.Identity.Name : null,
                    query.Name,
                    query.OnOrAfter?.ToUniversalTime(),
                    query.OnOrBefore?.ToUniversalTime(),
                    cancellationToken).ConfigureAwait(false);
            }
        }

        private Task<PatchDeployTemplate> FindTemplateAsync(
            Models.Deployment.PatchDeploymentInput input, CancellationToken cancellationToken)
        {
            // Only the template id from the input is used to find the template.
            return FindDeployTemplateAsync(input.TemplateId, cancellationToken);
        }

        private static void Start(PatchDeployManager state, bool isLocal, Credential runAsCred)
        {
            // The task from Task.Run is not awaited and gets no cancellation token. The HTTP
            // request ends at once while StartDeployAsync keeps running, and cancelling the
            // request does not stop it.
            Task.Run(() => state.StartDeployAsync(isLocal, runAsCred));
        }

        private static async Task<PatchDeployManager> StartAsync(
            IOrchestrator orchestrator,
            ScanAndDeploySpecification scanAndDeploySpecification,
            WindowsIdentity identity,
            CredentialUser credentialUser,
            bool isLocal,
            Credential runAsCred,
            CancellationToken cancellationToken)
        {
            // The manager owns the operation id that the 202 response links to.
            var state = new PatchDeployManager(identity, credentialUser, orchestrator, scanAndDeploySpecification);
            // The manager is registered with the OperationsMonitor before Start is called, so the
            // operation is known under its id before any deployment work begins.
            await ApiServiceComponent.GetService<OperationsMonitor>()
                .QueuedAsync(state.Id, state, cancellationToken)
                .ConfigureAwait(false);
            Start(state, isLocal, runAsCred);
            return state;
        }

        private static MachineDeploySpec ToMachineDeploySpec(DeployMachineInput patchScanMachine)
        {
            // A machine with no VirtualServer is specified by name and domain only; otherwise the
            // virtual server and virtual machine path are added.
            var machine = string.IsNullOrEmpty(patchScanMachine.VirtualServer)
                ? new MachineDeploySpec(patchScanMachine.Name, patchScanMachine.Domain)
                : new MachineDeploySpec(
                    patchScanMachine.Name,
                    patchScanMachine.Domain,
                    patchScanMachine.VirtualServer,
                    patchScanMachine.VirtualMachinePath);

            // Patches are set only when at least one was detected; a null or empty array leaves
            // the spec without a patch list.
            if ((patchScanMachine.DetectedPatches?.Length ?? 0) > 0)
            {
                var patches = patchScanMachine.DetectedPatches.Select(CreatePatchUidCultureId).ToArray();
                machine.SetPatches(patches);
            }

            return machine;
        }
    }
}
