using Owin;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.MachineResolver;
using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Configuration;
using MELRERO.Core.Messaging;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.Engines;
using MELRERO.Engines.Client.Patch;
using MELRERO.Engines.Policy;
using MELRERO.Engines.ResultEntities;
using MELRERO.Engines.Serialization;
using MELRERO.Licensing.Protect;
using MELRERO.Security;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Patch;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.ServiceModel.Security;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;
using DataProtectionScope = System.Security.Cryptography.DataProtectionScope;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;
using Scan = MELRERO.Services.Api.Protect.Models.Scan;
using TransactionDeadlockException = MELRERO.Data.DbAccessLayer.TransactionDeadlockException;

namespace MELRERO.Services.Api.Protect
{
    using ScanType = MELRERO.Data.Protect.Scans.ScanType;
    using PatchScanTemplate = MELRERO.Data.Protect.Scans.PatchScanTemplate;
    using Operation = MELRERO.Services.Api.Protect.Models.Operation;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    [RoutePrefix("v1.0/patch/scans")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class PatchScansController : ApiController
    {
        private const int MaxRetryAttempts = 3;
        internal const string IdRouteName = "v1.0_PatchScans_Id";
        internal const string MachinesIdPatchesRouteName = "v1.0_PatchScans_MachinesId_Patches";
        internal const string MachinesRouteName = "v1.0_PatchScans_Machines";
        internal const string RouteName = "v1.0_PatchScans";
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>
        ///   Cancels/Deletes the specified patch scan.
        /// </summary>
        /// <remarks>
        ///   Cancels a patch scan that pending.
        ///   Deletes a completed patch scan.
        /// 
        ///   When operation completes with "No Content" then we can use the "Location" header in the
        ///   response to retrieve the status of the operation.
        /// </remarks>
        /// <param name="id">
        ///   The id of the patch scan.
        /// </param>
        /// <response code="204">
        ///   The operation was a success. We can continue to interact with the API.
        ///   The "Location" header of the response contains the URI of the long running operation.
        /// </response>
        /// <response code="400">
        ///   Invalid query parameters were provided in the request.
        /// </response>
        /// <response code="404">
        ///   No resource was found at the requested path.
        /// </response>
        /// <response code="409">
        ///   A conflict occurred. Possibly a scan was deleted by another thread, transaction deadlock etc.
        /// </response>
        [Route("{id}")]
        [HttpDelete]
        public async Task<IHttpActionResult> DeleteAsync(Guid id, CancellationToken cancellationToken)
        {
            const ScanType scanType = ScanType.PatchScan;

            try
            {
                var deleted = false;

                // Only TransactionDeadlockException is retried, up to MaxRetryAttempts (3)
                // attempts in total. Each attempt runs DeleteInternalAsync from the beginning in a
                // new transaction, so no state carries over from the attempt that deadlocked.
                for (var i = 0; i < MaxRetryAttempts; ++i)
                {
                    try
                    {
                        deleted = await DeleteInternalAsync(id, scanType, cancellationToken).ConfigureAwait(true);
                        break;
                    }
                    catch (TransactionDeadlockException dex)
                    {
                        // On the final attempt the deadlock is rethrown, and the outer handler
                        // turns it into 409 Conflict. Earlier attempts are only logged as
                        // warnings.
                        if (i >= MaxRetryAttempts - 1)
                            throw;

                        Trace.Out().Warning("Deadlock detected during scan delete. Attempt: {0}, error: {1}.", i + 1, dex);
                    }
                }

                // A scan that is missing when the transaction reads it gives 404 rather than 204.
                return deleted ? StatusCode(HttpStatusCode.NoContent) : NotFound();
            }
            catch (NotFoundException nfex)
            {
                Trace.Out().Error(nfex);
                return NotFound();
            }
            catch (TransactionDeadlockException tdex)
            {
                Trace.Out().Error(tdex);
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        ///   Returns the patch scans that match the query parameters.
        /// </summary>
        /// <param name="query">Query parameters.</param>
        /// <response code="200">
        ///   The operation was a success. We can continue to interact with the API.
        /// </response>
        /// <response code="400">
        ///   Invalid query parameters were provided in the request.
        /// </response>
        /// <response code="401">
        ///   Unauthorized operation. User does not have permission to make API requests.
        /// </response>
        /// <response code="502">
        ///   Bad Gateway. Invalid response was received from an upstream server.
        /// </response>
        /// <response code="504">
        ///   Gateway Timeout. No response was received from an upstream server.
        /// </response>
        [Route(Name = RouteName)]
        [HttpGet]
        public async Task<IHttpActionResult> FindAsync([FromUri]QueryInputDateTimeName query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            var actualQuery = query ?? new QueryInputDateTimeName();
            // Start is a paging cursor that only has meaning together with the OnOrBefore date
            // that the next link always supplies, so a Start without OnOrBefore is rejected before
            // any database access.
            if (actualQuery.Start.HasValue && !actualQuery.OnOrBefore.HasValue)
            {
                return BadRequest(string.Format(CultureInfo.CurrentCulture,
                                                Resources.MustBeSpecified_2,
                                                nameof(QueryInputDateTimeName.OnOrBefore),
                                                nameof(QueryInputDateTimeName.Start)));
            }

            try
            {
                var results = await FindInternalAsync(actualQuery, cancellationToken).ConfigureAwait(true);
                return Ok(results);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        ///   Returns the patch scan with the specific ID.
        /// </summary>
        /// <param name="id">
        ///   The id of the patch scan.
        /// </param>
        /// <response code="200">
        ///   The operation was a success. We can continue to interact with the API.
        /// </response>
        /// <response code="401">
        ///   Unauthorized operation. User does not have permission to make API requests.
        /// </response>
        /// <response code="404">
        ///   No resource was found at the requested path.
        /// </response>
        /// <response code="502">
        ///   Bad Gateway. Invalid response was received from an upstream server.
        /// </response>
        /// <response code="504">
        ///   Gateway Timeout. No response was received from an upstream server.
        /// </response>
        [Route("{id}", Name = IdRouteName)]
        [HttpGet]
        public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                var scan = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                return scan == null ? (IHttpActionResult)NotFound() : Ok(scan);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        ///   Returns the patches that were detected as missing during a patch scan on a specific machine.
        /// </summary>
        /// <remarks>
        ///   This is a special case. If the scan does not exist then the controller will return "404 NOT FOUND"
        ///   forcing the consumer of this API to create the scan and then use the detected patches.
        /// </remarks>
        /// <param name="id">
        ///   The id of the patch scan.
        /// </param>
        /// <param name="scanMachineId">
        ///   The id of the patch scan machine.<br />
        ///   You can obtain this value from the response of <see cref="M:PatchScansController.FindMachinesAsync"/> method.
        /// </param>
        /// <response code="200">
        ///   The operation was a success. We can continue to interact with the API.
        /// </response>
        /// <response code="401">
        ///   Unauthorized operation. User does not have permission to make API requests.
        /// </response>
        /// <response code="404">
        ///   A scan (or a machine) with the specified identifier was not found.
        /// </response>
        /// <response code="502">
        ///   Bad Gateway. Invalid response was received from an upstream server.
        /// </response>
        /// <response code="504">
        ///   Gateway Timeout. No response was received from an upstream server.
        /// </response>
        [Route("{id}/machines/{scanMachineId}/patches", Name = MachinesIdPatchesRouteName)]
        [HttpGet]
        public async Task<IHttpActionResult> FindMachinePatchesAsync(Guid id, int scanMachineId, CancellationToken cancellationToken)
        {
            try
            {
                var detectedPatches = await FindInternalAsync(id, scanMachineId, cancellationToken).ConfigureAwait(true);

                return Ok(DetectedPatch.ToResults(this, detectedPatches));
            }
            catch (NotFoundException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        ///   Returns the machines that were part of a patch scan.
        /// </summary>
        /// <param name="id">
        ///   The id of the patch scan.
        /// </param>
        /// <param name="query">Query parameters.</param>
        /// <response code="200">
        ///   The operation was a success. We can continue to interact with the API.
        /// </response>
        /// <response code="400">
        ///   Invalid query parameters were provided in the request.
        /// </response>
        /// <response code="401">
        ///   Unauthorized operation. User does not have permission to make API requests.
        /// </response>
        /// <response code="502">
        ///   Bad Gateway. Invalid response was received from an upstream server.
        /// </response>
        /// <response code="504">
        ///   Gateway Timeout. No response was received from an upstream server.
        /// </response>
        [Route("{id}/machines", Name = MachinesRouteName)]
        [HttpGet]
        public async Task<IHttpActionResult> FindMachinesAsync(Guid id, [FromUri]QueryInput query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            try
            {
                var actualQuery = query ?? new QueryInput();
                var results = await FindMachinesInternalAsync(id, actualQuery, cancellationToken).ConfigureAwait(true);
                return Ok(PatchScanMachine.ToResult(results, actualQuery, id, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        ///   Queues a patch scan.
        /// </summary>
        /// <remarks>
        ///   If the "runAsDefault" property is set to "true" then the controller will use the user account the digital certificate was issued for.
        /// 
        ///   You can only use the default user account when the request was performed by a local client application.
        /// 
        ///   <BLOCKQUOTE style="background-color: navajowhite; border: solid transparent;">
        ///     You can only use the RunAsDefault for local calls. For remote calls you need to pass the
        ///     <see cref="Credential"/> to the request and control whether to use to authentication details
        ///     of the session or to use a Microsoft Windows identity.
        ///   </BLOCKQUOTE>
        /// </remarks>
        /// <param name="scanInput">
        ///   Scan input information.
        /// </param>
        /// <response code="201">
        ///   The operation was a success. We can continue to interact with the API.
        ///   The "Location" header of the response contains the URI of the patch scan.
        /// </response>
        /// <response code="202">
        ///   Accepted for processing. We should poll the Location for status information.
        /// </response>
        /// <response code="400">
        ///   Invalid query parameters were provided in the request.
        /// </response>
        /// <response code="401">
        ///   Unauthorized operation. User does not have permission to make API requests or an
        ///   invalid credential was specified.
        /// </response>
        /// <response code="403">
        ///   Forbidden. User does not have permission to make API requests.
        /// </response>
        /// <response code="504">
        ///   Gateway Timeout: No response was received from an upstream server.
        /// </response>
        [Route]
        [HttpPost]
        public async Task<IHttpActionResult> QueueAsync([FromBody]ScanInput scanInput, CancellationToken cancellationToken)
        {
            if (scanInput == null)
                return BadRequest(Resources.NoInputWasProvided);
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // The default run-as account is the caller's own identity, so it is allowed only for
            // local requests. Remote callers must name a run-as credential.
            var isLocal = Request.IsLocal();
            if (!isLocal && scanInput.RunAsDefault)
                return BadRequest(Resources.CannotUseDefaultCredsForRemoteCall);

            try
            {
                var credential = await RunAsContext.FindRunAsCredAsync(_connectionString, (WindowsIdentity)User.Identity, isLocal, scanInput.RunAsCredentialId, cancellationToken).ConfigureAwait(true);

                Guid scanId;
                string runAsUser;
                try
                {
                    // The run-as context is disposed as soon as the command is queued. A
                    // Win32Exception while creating or using it is reported as a bad run-as user
                    // name or password, not as a server error.
                    using (var runAsContext = RunAsContext.Create((WindowsIdentity)User.Identity, isLocal, credential))
                    {
                        runAsUser = runAsContext.User;
                        // The certificate manager is looked up for the run-as identity rather than
                        // the caller, so that the queued scan runs with the account it
                        // impersonates.
                        scanId = await QueueInternalAsync(scanInput, _userCertificateManager.GetFor(runAsContext.RunAsIdentity), runAsContext.RunAsIdentity, cancellationToken).ConfigureAwait(true);
                    }
                }
                catch (Win32Exception wex)
                {
                    Trace.Out().Error(wex.Message);
                    return BadRequest(Resources.BadRunAsUserNameOrPassword);
                }

                var locationUri = Url.Link(IdRouteName, new { id = scanId });
                // The operations link carries the run-as credential id as well as the scan id, so
                // status polling can resolve the same credential.
                var operationsUri = Url.Link("v1.0_Operations_Id_CredentialId", new { id = scanId, credentialId = scanInput.RunAsCredentialId });
                var scanModel = Scan.ToModel(scanInput.Name, scanId, ScanType.PatchScan, DateTime.UtcNow, false, runAsUser, this);
                return this.Accepted(operationsUri, locationUri, scanModel);
            }
            catch (SecurityAccessDeniedException)
            {
                return BadRequest(Resources.RequiresRunAsCredentialSessionCredentialOrIntegratedAuthentication);
            }
            catch (InvalidOperationException ioex)
            {
                return BadRequest(ioex.Message);
            }
            catch (ArgumentException aex)
            {
                return BadRequest(aex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        internal static async Task<MELRERO.Data.Protect.Scans.Scan> FindInternalAsync(string connectionString, Guid id, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var ds = RepositoryFactory.Current.CreateInstance<IScanRepository>(conn);
                return await ds.FindAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        internal static Task<MELRERO.Data.Protect.Scans.Scan> FindPatchScanInternal(IRepositoryConnection connection, Guid id, CancellationToken cancellationToken)
        {
            var repository = RepositoryFactory.Current.CreateInstance<IScanRepository>(connection);
            return repository.FindAsync(id, cancellationToken);
        }

        /// <summary>
        /// Builds a default scan name from the number of machine groups and endpoint names. A null
        /// array counts as zero.
        /// </summary>
        private static String CreateScanName(ScanInput scanInput)
        {
            var machineGroupsCount = scanInput.MachineGroupIds?.Length ?? 0;
            var machinesCount = scanInput.EndpointNames?.Length ?? 0;

            // This branch also covers zero machines and zero groups. In that case
            // EndpointNames?.Length may be null and is formatted as an empty value.
            if (machineGroupsCount == 0 && machinesCount != 1) // One or more machines
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Machines_1, scanInput.EndpointNames?.Length);
            }
            if (machineGroupsCount == 0 && machinesCount == 1) // Only one machine
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Api_1, scanInput.EndpointNames[0]);
            }
            if (machinesCount == 0 && machineGroupsCount != 1) // One or more machine groups
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.MachineGroups_1, scanInput.MachineGroupIds?.Length);
            }
            if (machinesCount == 0 && machineGroupsCount == 1) // Only one machine group
            {
                return string.Format(CultureInfo.CurrentCulture, Resources.Api_1, scanInput.MachineGroupIds[0]);
            }
            // Reached only when both counts are non-zero, so neither array is null here.
            return string.Format(CultureInfo.CurrentCulture, Resources.MachineGroupsAndMachines_2, scanInput.MachineGroupIds.Length, scanInput.EndpointNames.Length);
        }

        private async Task<bool> DeleteInternalAsync(Guid id, ScanType scanType, CancellationToken cancellationToken)
        {
            // The find and the delete share one committable transaction. If the method leaves
            // before CommitAsync, because the scan is missing or an exception is thrown, disposing
            // the transaction without committing rolls back its work.
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var repository = RepositoryFactory.Current.CreateInstance<IScanRepository>(conn);
                var ps = await repository.FindAsync(id, cancellationToken).ConfigureAwait(false);

                if (ps == null)
                    return false;

                // The delete uses the Id read back from the repository, so a row that disappeared
                // between the read and this call surfaces as an exception and not as a silent
                // success.
                await repository.DeleteScanAsync(ps.Id, scanType, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
            return true;
        }

        private async Task<Results<Scan>> FindInternalAsync(QueryInputDateTimeName query, CancellationToken cancellationToken)
        {
            const ScanType scanType = ScanType.PatchScan;
            IReadOnlyList<PatchScanTemplate> templates;
            IReadOnlyList<ConsoleIdentity> consoles;

            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var ds = RepositoryFactory.Current.CreateInstance<IScanRepository>(conn);
                var scans = await ds.FindAsync(query.Name,
                                               query.OnOrAfter?.ToUniversalTime(),
                                               query.OnOrBefore?.ToUniversalTime(),
                                               query.Start,
                                               query.Count,
                                               scanType,
                                               SourceType.MachineList,
                                               cancellationToken).ConfigureAwait(false);

                // Returning here with no next link is how paging ends. It also keeps the
                // scans[scans.Count - 1] lookups below from indexing an empty list.
                if (scans.Count == 0)
                    return Results.Create(Array.Empty<Scan>());

                consoles = await RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>(conn).FindAsync(cancellationToken).ConfigureAwait(false);
                templates = await RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(conn).FindAllAsync(null, cancellationToken).ConfigureAwait(false);

                var models = scans.Select(scan =>
                                                 {
                                                     // Templates and consoles are loaded once per page
                                                     // and matched in memory. A scan whose template or
                                                     // console no longer exists gets a null Uid or name
                                                     // rather than failing.
                                                     var templateUid = templates.FirstOrDefault(t => t.Id == scan.TemplateId)?.Uid;
                                                     var consoleName = consoles.FirstOrDefault(c => c.Id == scan.ConsoleId)?.Name;

                                                     return Scan.ToModel(scan, templateUid, consoleName, this);
                                                 })
                                  .ToArray();

                // The next link resumes after the last row returned: it keeps count, name and
                // onOrAfter, moves onOrBefore to the last scan's date in round-trip "o" format,
                // and sets start to that scan's Id minus one. For example, a last scan with Id 120
                // yields start=119. This needs scans to be non-empty, which the early return above
                // guarantees.
                var nextLink = Url.Link(RouteName, new
                                                  {
                                                      count = query.Count,
                                                      name = query.Name,
                                                      onOrAfter = query.OnOrAfter?.ToString("o", CultureInfo.InvariantCulture),
                                                      onOrBefore = scans[scans.Count - 1].Date.ToString("o", CultureInfo.InvariantCulture),
                                                      start = scans[scans.Count - 1].Id - 1
                                                  });

                return Results.Create(models, new Links { { "next", new Link(nextLink) } });
            }
        }

        private async Task<Scan> FindInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            const ScanType scanType = ScanType.PatchScan;

            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var scan = await FindPatchScanInternal(conn, id, cancellationToken).ConfigureAwait(false);
                if (scan == null)
                    return null;

                Guid? templateId = null;
                // A scan with no template, or whose template has been deleted, gets a null
                // template Uid.
                if (scan.TemplateId.HasValue)
                    templateId = (await RepositoryFactory.Current.CreateInstance<IPatchScanTemplateRepository>(conn).FindAsync(scan.TemplateId.Value, cancellationToken).ConfigureAwait(false))?.Uid;

                var consoles = await RepositoryFactory.Current.CreateInstance<IConsoleIdentityRepository>(conn).FindAsync(cancellationToken).ConfigureAwait(false);
                var consoleId = consoles?.FirstOrDefault(c => c.Id == scan.ConsoleId);

                return Scan.ToModel(scan, templateId, consoleId?.Name, this);
            }
        }

        private async Task<IReadOnlyList<DetectedPatchDetail>> FindInternalAsync(Guid id, int scanMachineId, CancellationToken cancellationToken)
        {
            // The Windows patch catalog is loaded before the connection is opened, so the
            // connection is not held open while the catalog is fetched.
            var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(null, cancellationToken).ConfigureAwait(false);
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repository = RepositoryFactory.Current.CreateInstance<IDetectedPatchDetailRepository>(conn);
                return await repository.FindAsync(id, scanMachineId, windowsPatchData, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task<IReadOnlyList<PatchScanMachineSummary>> FindMachinesInternalAsync(Guid id, QueryInput queryInput, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repository = RepositoryFactory.Current.CreateInstance<IPatchScanMachineRepository>(conn);
                return await repository.FindAsync(id, queryInput.Count, queryInput.Start, cancellationToken).ConfigureAwait(false);
            }
        }

        private async Task<Guid> QueueInternalAsync(ScanInput scanInput, CredentialUser credentialUser, WindowsIdentity identity, CancellationToken cancellationToken)
        {
            var machinesToAssess = await ScanInputResolver.ToResolverGroupInputsAsync(_connectionString, scanInput, credentialUser, identity, cancellationToken).ConfigureAwait(false);
            var patchScanTemplate = await ScanInputResolver.FindTemplateAsync(_connectionString, scanInput.TemplateId, cancellationToken).ConfigureAwait(false);

            // An unknown template id is raised as an ArgumentException so that the caller returns
            // 400 and not 500.
            if (patchScanTemplate == null)
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, nameof(scanInput.TemplateId), scanInput.TemplateId));

            // A name that is empty or only whitespace after trimming is replaced by a generated
            // name.
            var scanName = scanInput.Name?.Trim();

            if (string.IsNullOrEmpty(scanName))
                scanName = CreateScanName(scanInput);

            var licenseInfo = new PatchScannerLicenseInfo(Licensing.Protect.Licensing.IsContentSubscriptionExpired,
                                                          Licensing.Protect.Licensing.ScanMaximumHosts,
                                                          Licensing.Protect.Licensing.MaxServers);

            var command = await PatchScanCommandAdapter.CreateCommandAsync(scanInput.DiagnosticTraceEnabled,
                                                                           machinesToAssess,
                                                                           scanName,
                                                                           SourceType.StLocalApi,
                                                                           patchScanTemplate,
                                                                           UserRegistryConfigurationSettings.UseGlobalExclusion,
                                                                           UserRegistryConfigurationSettings.UseReplacementPatches,
                                                                           licenseInfo,
                                                                           cancellationToken).ConfigureAwait(false);

            var orchestrator = ApiServiceComponent.GetService<Console.Client.Engines.IOrchestrator>();
            // The scan id is generated here and used for both the enqueued command and the
            // operation monitor, so the id returned to the client matches both.
            var scanId = Guid.NewGuid();

            // The command is serialized under the run-as identity's token with the CurrentUser
            // DPAPI scope, so only that user profile can unprotect the bytes. Serializing outside
            // the impersonation would protect them for the service account instead.
            var commandByteArray = WindowsIdentity.RunImpersonated(identity.AccessToken, () => CommandSerializer.Serialize(command, DataProtectionScope.CurrentUser));
            await orchestrator.EnqueueCommandAsync(scanId, AgentEngineId.WindowsPatchEngine, commandByteArray, identity, cancellationToken).ConfigureAwait(false);
            var now = DateTime.UtcNow;

            // The operation is registered as Running only after the enqueue succeeds. If the
            // enqueue fails, no orphaned operation status is left behind.
            var status = new OperationStatus(Operation.PatchScan, startOn: now, updatedOn: now, state: OperationState.Running);
            await ApiServiceComponent.GetService<OperationsMonitor>().QueuedAsync(scanId, new PatchScanManager(scanId, status), cancellationToken).ConfigureAwait(false);

            return scanId;
        }

        private static readonly IUserCertificateManagerAdapter _userCertificateManager = UserCertificateManagerAdapter.Create();
    }
}
