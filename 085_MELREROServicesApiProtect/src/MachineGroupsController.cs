using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;

using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Virtual;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect
{
    using UserCredential = MELRERO.Data.Services.Credentials.UserCredential;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Defines the endpoint for machine grouping via ./v1.0/machinegroups resource.
    /// </summary>
    [RoutePrefix("v1.0/machinegroups")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class MachineGroupsController
        : ApiController
    {
        internal const string IdRouteName = "v1.0_MachineGroups_Id";
        internal const string RouteName = "v1.0_MachineGroups";
        internal const string UsedByRouteName = "v1.0_MachineGroups_UsedBy";

        /// <summary>
        /// Adds (creates) machine grouping defined by a machine grouping.
        /// </summary>
        /// <param name="machineGroup">The machine grouping definition.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>If there is no conflict, the machine grouping resource URI to the current result representation is returned via <see cref="CreatedNegotiatedContentResult{}"/> info; otherwise, a possible state <see cref="ConflictResult"/> is returned.</returns>
        [HttpPost, Route]
        public Task<IHttpActionResult> AddAsync(
            MachineGroup machineGroup,
            CancellationToken cancellationToken)
        {
            return AddAsync(ErrorPolicy.Omit, machineGroup, cancellationToken);
        }

        /// <summary>
        /// Overload taking an explicit ErrorPolicy. The single-argument POST defaults to Omit,
        /// which rejects the whole request on the first unresolved reference.
        /// </summary>
        [HttpPost, Route]
        public async Task<IHttpActionResult> AddAsync(
            ErrorPolicy errorPolicy,
            MachineGroup machineGroup,
            CancellationToken cancellationToken)
        {
            if (machineGroup == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                WindowsIdentity currentWindowsIdentity = (WindowsIdentity)User.Identity;
                // Every endpoint resolves the caller's credential user from their certificate;
                // without one the request is rejected as 400, since the stored credentials are
                // scoped to it.
                CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (credentialUser == default)
                {
                    return BadRequest();
                }

                (ActionState info, ManagedGroupDetails details) = await AddMachineGroupInternalAsync(errorPolicy, machineGroup, currentWindowsIdentity.Name, credentialUser, currentWindowsIdentity.User, cancellationToken).ConfigureAwait(true);
                // An ActionState is treated as a conflict only under Omit; under other policies
                // details is always set and the group was created.
                if (info != default && errorPolicy == ErrorPolicy.Omit)
                {
                    return this.Conflict(info);
                }

                // Builds the Location header from the named id route; renaming IdRouteName would
                // break this link.
                string uri = Url.Link(MachineGroupsController.IdRouteName, new { id = details.UniqueId });
                return Created(uri, details.ToMachineGroup(this));
            }
            catch (DuplicateKeyException)
            {
                // A duplicate key from the store, for example an existing group name, maps to 409
                // instead of an error.
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Finds machine groupings matching defined input.
        /// </summary>
        /// <param name="query">Contains all information about what machine groupings to find.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>The current machine grouping representation for all machine groupings matching <paramref name="query"/> (if any) via <see cref="OkNegotiatedContentResult{}"/>.</returns>
        [HttpGet, Route(Name = MachineGroupsController.RouteName)]
        public async Task<IHttpActionResult> FindAsync(
            [FromUri] QueryInput query,
            CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                WindowsIdentity currentWindowsIdentity = (WindowsIdentity)User.Identity;
                CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (credentialUser == default)
                {
                    return BadRequest();
                }

                // A query string with no parameters binds to null, so defaults are used in that
                // case.
                QueryInput actualQuery = query ?? new QueryInput();
                IReadOnlyList<MachineGroup> groups = await FindInternalAsync(actualQuery, currentWindowsIdentity, credentialUser, cancellationToken).ConfigureAwait(true);
                return Ok(MachineGroup.ToResults(groups, actualQuery, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Finds all machine grouping information using the specified unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier of the machine grouping.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>The current machine grouping representation via <see cref="OkNegotiatedContentResult{}"/>; otherwise, a <see cref="NotFoundResult"/>.</returns>
        [HttpGet, Route("{id}", Name = MachineGroupsController.IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(
            int id,
            CancellationToken cancellationToken)
        {
            try
            {
                CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (credentialUser == default)
                {
                    return BadRequest();
                }

                WindowsIdentity windowsIdentity = (WindowsIdentity)User.Identity;
                MachineGroup group = await FindInternalAsync(id, credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (group == null)
                {
                    return NotFound();
                }

                return Ok(group);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Finds all usages in other tasks of a machine grouping using the specified unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier of the machine grouping.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>All current usages for a machine grouping representation via <see cref="OkNegotiatedContentResult{}"/>; otherwise, a <see cref="NotFoundResult"/>.</returns>
        [HttpGet, Route("{id}/usedby", Name = MachineGroupsController.UsedByRouteName)]
        public async Task<IHttpActionResult> FindUsedByAsync(
            int id,
            CancellationToken cancellationToken)
        {
            try
            {
                WindowsIdentity currentWindowsIdentity = (WindowsIdentity)User.Identity;
                CredentialUser credentialUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (credentialUser == default)
                {
                    return BadRequest();
                }

                // Checked first so an id the caller cannot see returns 404 instead of an empty
                // usage list.
                if (await FindInternalAsync(id, credentialUser, currentWindowsIdentity, cancellationToken).ConfigureAwait(true) == null)
                {
                    return NotFound();
                }

                UsedBy[] usedBy = await FindUsedByInternalAsync(id, cancellationToken).ConfigureAwait(true);
                return Ok(UsedBy.ToResults(usedBy));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes a machine grouping.
        /// </summary>
        /// <param name="id">The unique identifier of the machine grouping.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>If there is no conflict, a No Content (204) response is returned; otherwise, a status code indicative of a conflict with the current state of the resource is returned via <see cref="StatusCodeResult"/>.</returns>
        [HttpDelete, Route("{id}")]
        public async Task<IHttpActionResult> RemoveAsync(
            int id,
            CancellationToken cancellationToken)
        {
            try
            {
                await RemoveInternalAsync(id, cancellationToken).ConfigureAwait(true);
                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NonUpdatableEntityException)
            {
                return BadRequest(Resources.EntityIsSystem);
            }
            catch (NoRowsAffectedException)
            {
                return NotFound();
            }
            catch (StatementConflictException)
            {
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates machine grouping information at the specified unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier of the machine grouping.</param>
        /// <param name="inputMachineGroup">The defined machine grouping in the content body of the request.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>If there is no conflict, a successful status code is returned; otherwise, a status code indicative of a conflict with the current state of the resource is returned via <see cref="StatusCodeResult"/>.</returns>
        [HttpPut, Route("{id}")]
        public async Task<IHttpActionResult> UpdateAsync(
            int id,
            [FromBody] MachineGroup inputMachineGroup,
            CancellationToken cancellationToken)
        {
            if (inputMachineGroup == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                WindowsIdentity currentWindowsIdentity = (WindowsIdentity)User.Identity;
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == default)
                {
                    return BadRequest();
                }

                ManagedGroupDetails details = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser, currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                // details is the current stored state and the update is applied to it, so fields
                // omitted from the body overwrite stored values with null.
                if (details == default) // No data to update, so conflicts can't happen!
                {
                    return NotFound();
                }

                ActionState info = await UpdateInternalAsync(details, inputMachineGroup, currentUser, cancellationToken).ConfigureAwait(true);
                if (info != default)
                {
                    return this.Conflict(info);
                }

                return Ok();
            }
            catch (System.Data.DuplicateNameException)
            {
                return Conflict();
            }
            catch (NoRowsAffectedException)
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
        /// Updates credentials information at the specified unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier of the machine grouping.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>If there is no conflict, a successful status code is returned; otherwise, a status code indicative of a conflict with the current state of the resource is returned via <see cref="StatusCodeResult"/>.</returns>
        [HttpPut, Route("{id}/credentials")]
        public Task<IHttpActionResult> UpdateAsync(
            int id,
            CancellationToken cancellationToken)
        {
            // PUT without adminCredentialId clears the group's credential.
            return UpdateAsync(id, (Guid?)null, cancellationToken);
        }

        /// <summary>
        /// Updates credentials information at the specified unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier of the machine grouping.</param>
        /// <param name="adminCredentialId">The administrator credentials in the query of the request.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>If there is no conflict, a successful status code is returned; otherwise, a status code indicative of a conflict with the current state of the resource is returned via <see cref="StatusCodeResult"/>.</returns>
        [HttpPut, Route("{id}/credentials")]
        public Task<IHttpActionResult> UpdateAsync(
            int id,
            [FromUri] Guid adminCredentialId,
            CancellationToken cancellationToken)
        {
            return UpdateAsync(id, (Guid?)adminCredentialId, cancellationToken);
        }

        /// <summary>
        /// Updates credentials information at the specified unique identifier via.
        /// </summary>
        /// <param name="id">The unique identifier of the machine grouping.</param>
        /// <param name="adminCredential">The administrator credentials in the query of the request.</param>
        /// <param name="cancellationToken">The <see cref="CancellationToken"/> which will be monitored for cancellation throughout the operation.</param>
        /// <returns>If there is no conflict, a successful status code is returned; otherwise, a status code indicative of a conflict with the current state of the resource is returned via <see cref="StatusCodeResult"/>.</returns>
        [HttpPut, Route("{id}/credentials")]
        public async Task<IHttpActionResult> UpdateAsync(
            int id,
            [FromUri] Guid? adminCredential,
            CancellationToken cancellationToken)
        {
            try
            {
                WindowsIdentity currentWindowsIdentity = (WindowsIdentity)User.Identity;
                CredentialUser currentUser = await this.GetCredentialUserForCallerAsync(UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == default)
                {
                    return BadRequest();
                }

                ManagedGroupDetails details = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser, currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (details == default) // No data to update, so conflicts can't happen!
                {
                    return NotFound();
                }

                ActionState info = await UpdateInternalAsync(details, adminCredential, currentUser, cancellationToken).ConfigureAwait(true);
                if (info != default)
                {
                    return this.Conflict(info);
                }

                return Ok();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Read once per controller instance; Web API creates a controller for each request, so
        /// configuration changes apply to later requests.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>
        /// Builds and saves a new group. With ErrorPolicy.Omit, any unknown credential or discovery
        /// filter produces an ActionState and the group is not saved. With any other policy, the
        /// unknown entries are skipped and the group is saved with whatever could be resolved.
        /// </summary>
        private async Task<(ActionState info, ManagedGroupDetails details)> AddMachineGroupInternalAsync(
            ErrorPolicy errorPolicy,
            MachineGroup machineGroup,
            string creator,
            CredentialUser credentialUser,
            SecurityIdentifier securityIdentifier,
            CancellationToken cancellationToken)
        {
            ActionState info = new ActionState();
            // The trimmed name is mapped from its localized form before storage, so a localized
            // built-in name is stored in its stored form rather than as typed. Name is
            // dereferenced without a null check, so model validation must guarantee it.
            string name = DataLocalizedResources.FromLocalizedMachineGroupName(machineGroup.Name.Trim());
            ManagedGroupDetails details = new ManagedGroupDetails(name, machineGroup.Description?.Trim(), creator, credentialUser);
            details.SetPath(machineGroup.Path?.Trim());
            details.ServerFilter = machineGroup.ServerFilterTypes;
            details.ConnectionMethod = (MELRERO.Data.Services.Machines.ConnectionMethod)machineGroup.ConnectionMethod;

            // The caller's credentials are loaded once and reused both for the group credential
            // and for the discovery filters.
            var credentials = await MachineGroupManager.FindCredentialsAsync(_connectionString, credentialUser, cancellationToken).ConfigureAwait(false);
            if (machineGroup.CredentialId != null)
            {
                if (credentials.TryGetValue(machineGroup.CredentialId.Value, out UserCredential userCredential))
                {
                    details.SetCredentials(userCredential);
                }
                else if (errorPolicy == ErrorPolicy.Omit)
                {
                    info.Add(string.Format(CultureInfo.CurrentCulture, Resources.IdsNotFound_2, nameof(MachineGroup.CredentialId), machineGroup.CredentialId));
                }
            }

            VirtualInfrastructure virtualInfrastructure = await MachineGroupManager.FindVirtualInfrastructureAsync(_connectionString, credentialUser, securityIdentifier, cancellationToken).ConfigureAwait(false);
            DiscoveryFilterAdapter discoveryFilter = DiscoveryFilterAdapter.Create(details, credentials, virtualInfrastructure);
            await discoveryFilter.AddDiscoveryFilters(machineGroup.DiscoveryFilters, info, errorPolicy, _connectionString, cancellationToken).ConfigureAwait(false);
            // Discovery filter errors are gathered into info. The virtual machine filters are only
            // checked when the earlier steps produced no errors under Omit.
            if (info.Count > 0 && errorPolicy == ErrorPolicy.Omit)
            {
                return (info, default);
            }

            // This call replaces info instead of adding to it, so its result alone decides the
            // second check. An unknown credential error recorded earlier was already returned at
            // the check above.
            info = discoveryFilter.AddDiscoveryFilters(credentialUser, machineGroup.VirtualMachineDiscoveryFilters, errorPolicy);
            if (info != default && errorPolicy == ErrorPolicy.Omit)
            {
                return (info, default);
            }

            // Saving happens only after every validation has passed, so a rejected request leaves
            // nothing stored.
            await details.SaveAsync(CredentialOwnerContext.GetFor(securityIdentifier), cancellationToken).ConfigureAwait(false);
            return (default, details);
        }

        private async Task<MachineGroup> FindInternalAsync(
            int id,
            CredentialUser credentialUser,
            WindowsIdentity windowsIdentity,
            CancellationToken cancellationToken)
        {
            ManagedGroupDetails details = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(false);
            return details?.ToMachineGroup(this);
        }

        private async Task<IReadOnlyList<MachineGroup>> FindInternalAsync(
            QueryInput query,
            WindowsIdentity windowsIdentity,
            CredentialUser credentialUser,
            CancellationToken cancellationToken)
        {
            IReadOnlyList<ManagedGroupDetails> groups;
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                IMachineGroupRepository repository = RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(conn);
                // CreatedByMe filters by the caller's Windows account name; otherwise all creators
                // are included. Paging uses Count and Start as given.
                groups = await repository.FindDetailsAsync(query.Count, query.Start, query.CreatedByMe ? User.Identity.Name : null, query.Name, query.Path, credentialUser, windowsIdentity.User, cancellationToken).ConfigureAwait(false);
            }

            return groups.Select(item => item.ToMachineGroup(this)).ToArray();
        }

        private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
        {
            IReadOnlyList<INamedEntity> items;
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                IMachineGroupRepository repository = RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(conn);
                items = await repository.FindEntitiesAffectedByDeleteAsync(id, cancellationToken).ConfigureAwait(false);
            }

            // Every entity affected by deleting a group is reported as a discovery usage.
            const SummaryType summaryType = SummaryType.Discovery;
            return items.Select(favorite => new UsedBy(favorite.Name, summaryType)).ToArray();
        }

        /// <summary>
        /// The delete runs in its own transaction. The repository signals a system group, a missing
        /// id or a referencing row through exceptions, which RemoveAsync maps to 400, 404 and 409.
        /// </summary>
        private async Task RemoveInternalAsync(int id, CancellationToken cancellationToken)
        {
            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                IMachineGroupRepository repository = RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(conn);
                await repository.RemoveAsync(id, cancellationToken).ConfigureAwait(false);
                await tx.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Applies a full update in one transaction. A credential identifier that does not belong
        /// to the caller returns an ActionState before anything is written, and disposing the
        /// uncommitted transaction discards the open connection's work. A null CredentialId clears
        /// the group's credentials rather than keeping them.
        /// </summary>
        private async Task<ActionState> UpdateInternalAsync(ManagedGroupDetails details, MachineGroup inputMachineGroup, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                UserCredential userCredential = null;
                if (inputMachineGroup.CredentialId != null)
                {
                    IReadOnlyDictionary<Guid, UserCredential> existingUserCredentials = await MachineGroupManager.FindCredentialsAsync(conn, credentialUser, cancellationToken).ConfigureAwait(false);
                    if (!existingUserCredentials.TryGetValue(inputMachineGroup.CredentialId.Value, out userCredential))
                    {
                        return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCredentialUniqueIdentifier_1, inputMachineGroup.CredentialId.Value));
                    }

                    details.SetCredentials(userCredential);
                }
                else
                {
                    details.SetCredentials(default);
                }

                // System groups keep their name, description, path, server filter and connection
                // method; only their credential link is changed. Because of this, a PUT to a
                // system group returns Ok even though the edited fields are ignored.
                if (!details.System)
                {
                    details.Name = inputMachineGroup.Name;
                    details.Description = inputMachineGroup.Description;
                    details.SetPath(inputMachineGroup.Path);
                    details.ServerFilter = inputMachineGroup.ServerFilterTypes;
                    details.ConnectionMethod = (MELRERO.Data.Services.Machines.ConnectionMethod)inputMachineGroup.ConnectionMethod;

                    IMachineGroupRepository repository = RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>(conn);
                    await repository.UpdateAsync(details.Id, details, default, cancellationToken).ConfigureAwait(false);
                }

                ICredentialFacade credentialFacade = CredentialFacade.Create();
                // Existing discovery usages for this group are removed first and at most one is
                // added back, so a group never ends with more than one discovery usage for this
                // caller after an update. Swapping the order would delete the usage that was just
                // added.
                await credentialFacade.RemoveUsagesAsync(credentialUser, UserCredentialUsageType.Discover, new[] { details.Id }, cancellationToken).ConfigureAwait(false);
                // GroupCredentials is null here when CredentialId was null, because
                // SetCredentials(default) ran above; in that case the group is left with no
                // credential usage.
                if (details.GroupCredentials != null)
                {
                    UserCredentialUsage newUserCredentialUsage = UserCredentialUsage.Create(details.GroupCredentials.Uid, credentialUser.SubjectKeyIdentifier, UserCredentialUsageType.Discover, details.Id);
                    await credentialFacade.AddUsageAsync(newUserCredentialUsage, cancellationToken).ConfigureAwait(false);
                    TelemetryForUserCredentialUsage.NewUsage(newUserCredentialUsage.UsageType, details.GroupCredentials.EnvelopedCmsUserCredential.ToAccessType(credentialUser));
                }

                // Commit comes last, so a failure in the repository update, the usage changes or
                // telemetry rolls everything back together.
                await tx.CommitAsync().ConfigureAwait(false);
            }

            return default;
        }

        /// <summary>
        /// Sets only the credential link and leaves name, path and filters untouched. A null
        /// credential clears the group's discovery credential usage without adding a new one. An
        /// unknown identifier returns before any usage is removed, so the transaction is never
        /// committed and the existing link stays.
        /// </summary>
        private async Task<ActionState> UpdateInternalAsync(ManagedGroupDetails details, Guid? credential, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            using (CommittableTransaction tx = TransactionFactory.CreateCommittableTransaction())
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                UserCredential existingUserCredential = null;
                if (credential.HasValue)
                {
                    IReadOnlyDictionary<Guid, UserCredential> existingUserCredentials = await MachineGroupManager.FindCredentialsAsync(conn, credentialUser, cancellationToken).ConfigureAwait(false);
                    if (!existingUserCredentials.TryGetValue(credential.Value, out existingUserCredential))
                    {
                        return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCredentialUniqueIdentifier_1, credential.Value));
                    }
                }

                ICredentialFacade credentialFacade = CredentialFacade.Create();
                await credentialFacade.RemoveUsagesAsync(credentialUser, UserCredentialUsageType.Discover, new[] { details.Id }, cancellationToken).ConfigureAwait(false);
                if (existingUserCredential != null)
                {
                    UserCredentialUsage newUserCredentialUsage = UserCredentialUsage.Create(existingUserCredential.Uid, credentialUser.SubjectKeyIdentifier, UserCredentialUsageType.Discover, details.Id);
                    await credentialFacade.AddUsageAsync(newUserCredentialUsage, cancellationToken).ConfigureAwait(false);
                    TelemetryForUserCredentialUsage.NewUsage(UserCredentialUsageType.Discover, existingUserCredential.EnvelopedCmsUserCredential.ToAccessType(credentialUser));
                }

                await tx.CommitAsync().ConfigureAwait(false);
            }

            return default;
        }
    }
}
