/*
 * Serves HTTP endpoints for adding, listing, reading, removing and updating two kinds of discovery
 * filters on a machine group: ordinary filters, and virtual-machine filters held as hosted virtual
 * systems. Each public action first resolves the caller's credential user and then loads the
 * group's details through MachineGroupManager with that user and the caller's Windows identity. A
 * null from either step ends the request with 400 or 404. The loaded ManagedGroupDetails is handed
 * to private helpers, which change it in memory and then persist it in one of two ways: by saving
 * the whole group with a credential owner, or by writing filters and credential usages inside a
 * committable transaction. Helpers report rule failures as an ActionState, which the actions
 * return as 409 Conflict, while unexpected exceptions are traced and rethrown.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Scans;
using MELRERO.BusinessObjects.Security;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Credentials;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Properties;
using PMachines = MELRERO.Data.Protect.Machines;
#endregion

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Every route below is relative to this version and group prefix, and the role attribute
    /// admits only members of the Windows built-in Administrator role. The actions cast
    /// User.Identity to WindowsIdentity, so they rely on Windows authentication.
    /// </summary>
    [RoutePrefix("v1.0/machinegroups")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class MachineGroupDiscoveryFilterController : ApiController
    {
        /// <summary>
        /// These route names are used by the Route attributes below and by Url.Link when Location
        /// headers are built, so renaming one means changing both uses.
        /// </summary>
        internal const string DiscoveryFilterIdRouteName = "v1.0_MachineGroups_Id_DiscoveryFilters_Id";
        internal const string DiscoveryFilterRouteName = "v1.0_MachineGroups_Id_DiscoveryFilters";
        internal const string VirtualMachineDiscoveryFilterIdRouteName = "v1.0_MachineGroups_Id_VirtualMachineDiscoveryFilters_Id";
        internal const string VirtualMachineDiscoveryFilterRouteName = "v1.0_MachineGroups_Id_VirtualMachineDiscoveryFilters";
        /// <summary>
        /// Read from configuration when each controller instance is created, then passed to every
        /// MachineGroupManager lookup and repository connection in this class.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>
        /// Creates ordinary discovery filters on group id. The checks run in this order: model
        /// state errors give 400, an unresolved caller gives a bare 400, a null body gives 400 with
        /// a message, and a group that cannot be loaded gives 404. Under ErrorPolicy.Stop any
        /// reported problem gives 409 and nothing is saved; otherwise the group is saved and 201 is
        /// returned with the group's representation.
        /// </summary>
        [HttpPost]
        [Route("{id}/discoveryfilters", Name = DiscoveryFilterRouteName)]
        public async Task<IHttpActionResult> AddAsync(int id, DiscoveryFilterInput discoveryFilterInput,
            CancellationToken cancellationToken)
        {
            // Binding errors are reported before any lookup, so an invalid body never causes a
            // database call.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                // A new certificate-manager adapter is created for each request to resolve the
                // caller's credential user; a null result means the caller cannot be mapped and
                // gets 400 with no message.
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                // This null check comes after the credential lookup, so the "no input" message
                // reaches only callers that were resolved.
                if (discoveryFilterInput == null)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                // The group is loaded with both the credential user and the Windows identity; a
                // null result is answered with 404 and nothing is changed.
                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return NotFound();
                }

                // Item1 carries problems only when the policy is Stop, and in that case Item2 is
                // null; in every other case Item1 is null and Item2 is the saved group.
                var tuple = await AddInternalAsync(discoveryFilterInput, detail, currentUser,
                        CredentialOwnerContext.GetFor(currentWindowsIdentity), cancellationToken)
                    .ConfigureAwait(true);
                // Testing the policy here as well keeps the code below from reaching tuple.Item2,
                // which is null whenever Item1 is returned.
                if (tuple.Item1 != null && discoveryFilterInput.ErrorPolicy == ErrorPolicy.Stop)
                {
                    return this.Conflict(tuple.Item1);
                }
                // The Location header comes from the named route, filled with the group's UniqueId
                // as its id value.
                var uri = Url.Link(DiscoveryFilterRouteName, new { id = tuple.Item2.UniqueId });
                return Created(uri, tuple.Item2.ToMachineGroup(this));
            }
            catch (NoRowsAffectedException)
            {
                // A NoRowsAffectedException raised while saving becomes 409 instead of a server
                // error.
                return Conflict();
            }
            catch (Exception ex)
            {
                // Other exceptions are written to the trace output; the bare throw that follows
                // keeps the original stack trace and leaves the error response to the framework.
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Creates virtual-machine discovery filters on group id. The checks and the status codes
        /// match the other AddAsync overload; only the input type and the Location route differ.
        /// </summary>
        [HttpPost]
        [Route("{id}/virtualmachinediscoveryfilters", Name = VirtualMachineDiscoveryFilterRouteName)]
        public async Task<IHttpActionResult> AddAsync(int id, VirtualMachineDiscoveryFilterInput input, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                // As in the other overload, a missing body is checked only after the caller's
                // credential user has been resolved.
                if (input == null)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return NotFound();
                }

                var tuple = await AddInternalAsync(input, detail, currentUser,
                        CredentialOwnerContext.GetFor(currentWindowsIdentity), cancellationToken)
                    .ConfigureAwait(true);
                // The conflict branch returns only under ErrorPolicy.Stop; any other policy saves
                // whatever was added and ignores the reported problems.
                if (tuple.Item1 != null && input.ErrorPolicy == ErrorPolicy.Stop)
                {
                    return this.Conflict(tuple.Item1);
                }
                // Location is built from the "v1.0_MachineGroups_Id" route with the group's
                // UniqueId, not from the virtual-filter route names above.
                var uri = Url.Link("v1.0_MachineGroups_Id", new { id = tuple.Item2.UniqueId });
                return Created(uri, tuple.Item2.ToMachineGroup(this));
            }
            catch (NoRowsAffectedException)
            {
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists a group's ordinary filters one page at a time, with the page described by Start
        /// and Count in the query string.
        /// </summary>
        [HttpGet]
        [Route("{id}/discoveryfilters")]
        public async Task<IHttpActionResult> FindDiscoveryFiltersAsync(int id, [FromUri] QueryInput query,
            CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                // When no query-string values are sent, query binds as null, so a default
                // QueryInput supplies Start and Count.
                var actualQuery = query ?? new QueryInput();
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                // The helper reloads the group by id; a null list means the group could not be
                // loaded and becomes 404 with no message.
                var discoveryFilters =
                    await FindDiscoveryFiltersInternalAsync(id, currentUser, currentWindowsIdentity, cancellationToken)
                        .ConfigureAwait(true);
                if (discoveryFilters == null)
                {
                    return NotFound();
                }
                // Filters are sorted by Id, the leading ones with Id below Start are skipped, and
                // at most Count are taken. Example: ids 3, 5 and 9 with Start 5 and Count 1 give
                // only filter 5; with Start 10 the page is empty.
                var results = discoveryFilters.OrderBy(key => key.Id)
                    .SkipWhile(item => item.Id < actualQuery.Start)
                    .Take(actualQuery.Count).ToArray();
                // ToResults gets the effective query along with the page, so the response can
                // describe the paging that was applied.
                return Ok(Models.DiscoveryFilter.ToResults(actualQuery, results, this));
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns one ordinary filter. Unlike the list action, each 404 here carries a message
        /// naming the id that failed, either the group id or the filter id.
        /// </summary>
        [HttpGet]
        [Route("{id}/discoveryfilters/{discoveryFilterId}")]
        public async Task<IHttpActionResult> FindDiscoveryFiltersAsync(int id, int discoveryFilterId, CancellationToken cancellationToken)
        {
            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var windowsIdentity = (WindowsIdentity)User.Identity;

                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }

                // The filter id is looked up through the loaded group details; a null result gives
                // a 404 that names discoveryFilterId.
                var discoveryFilter = detail.FindDiscoveryFilter(discoveryFilterId);
                if (discoveryFilter == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                return Ok(discoveryFilter.ToDiscoveryFilter(this));
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns one virtual-machine filter, found among the group's hosted virtual systems by
        /// discoveryFilterId.
        /// </summary>
        [HttpGet]
        [Route("{id}/virtualmachinediscoveryfilters/{discoveryFilterId}")]
        public async Task<IHttpActionResult> FindVirtualMachineDiscoveryFiltersAsync(int id, int discoveryFilterId, CancellationToken cancellationToken)
        {
            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var windowsIdentity = (WindowsIdentity)User.Identity;

                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    windowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }

                // Virtual-machine filter ids are resolved with FindHostedVirtualSystem, not
                // FindDiscoveryFilter, so the two kinds of filter are looked up separately.
                var discoveryFilter = detail.FindHostedVirtualSystem(discoveryFilterId);
                if (discoveryFilter == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                // The group id is passed along so the returned model can refer back to its group.
                return Ok(HostedVirtualMachine.ToHostedVirtualSystem(id, discoveryFilter, this));
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Lists a group's virtual-machine filters one page at a time, using the same Start and
        /// Count paging as the ordinary list.
        /// </summary>
        [HttpGet]
        [Route("{id}/virtualmachinediscoveryfilters")]
        public async Task<IHttpActionResult> FindVirtualMachineDiscoveryFiltersAsync(int id, [FromUri] QueryInput query,
            CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var actualQuery = query ?? new QueryInput();
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                // The helper returns the group's hosted virtual servers, each holding its own
                // hosted virtual systems, or null when the group could not be loaded.
                var discoveryFilters =
                    await FindVirtuaulMachineDiscoveryFiltersInternalAsync(id, currentUser, currentWindowsIdentity, cancellationToken)
                        .ConfigureAwait(true);
                if (discoveryFilters == null)
                {
                    return NotFound();
                }
                // Systems from every server are merged into one sequence before sorting by Id, so
                // a page can span servers. Example: server A holds systems 2 and 8 and server B
                // holds 5; Start 3 with Count 10 returns 5 then 8.
                var results = discoveryFilters.SelectMany(h => h.HostedVirtualSystems).OrderBy(item => item.Id)
                    .SkipWhile(item => item.Id < actualQuery.Start)
                    .Take(actualQuery.Count).ToArray();
                return Ok(HostedVirtualMachine.ToResults(actualQuery, id, results, this));
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes one ordinary filter. The steps run in this order: resolve the caller, load the
        /// group (404), apply the system-group rule (409), find the filter (404), then save and
        /// return 204.
        /// </summary>
        [HttpDelete]
        [Route("{id}/discoveryfilters/{discoveryFilterId}", Name = DiscoveryFilterIdRouteName)]
        public async Task<IHttpActionResult> RemoveAsync(int id, int discoveryFilterId, CancellationToken cancellationToken)
        {
            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;

                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id,
                    currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }

                // System groups refuse deletions with 409. The one exception is the system group
                // whose SystemGroupOrder is DevicesWithMatchingDiscoveryFilter; non-system groups
                // always pass this check.
                if (detail.System && detail.SystemGroupOrder !=
                    ManagedGroupDefault.DevicesWithMatchingDiscoveryFilter)
                {
                    return this.Conflict(string.Format(CultureInfo.CurrentCulture,
                        Resources.CannotDeleteFromSystemGroups_1, detail.Name));
                }

                // The helper removes the filter and saves the group in one step; Item1 is the
                // removed filter, or null when the id is unknown.
                var result = await RemoveDiscoveryFilterAsync(detail, discoveryFilterId,
                        CredentialOwnerContext.GetFor(currentWindowsIdentity),
                        cancellationToken)
                    .ConfigureAwait(true);
                if (result.Item1 == null)
                {
                    return Content(HttpStatusCode.NotFound,
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                // A non-null Item2 carries an ActionState and is returned as 409.
                if (result.Item2 != null)
                {
                    return this.Conflict(result.Item2);
                }
                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException)
            {
                // Here a NoRowsAffectedException maps to 404, whereas AddAsync maps it to 409; a
                // StatementConflictException maps to 409.
                return NotFound();
            }
            catch (StatementConflictException)
            {
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes several ordinary filters listed in the body's Ids, and applies the body's
        /// ErrorPolicy to ids that the group does not contain.
        /// </summary>
        [HttpDelete]
        [Route("{id}/discoveryfilters")]
        public async Task<IHttpActionResult> RemoveAsync(int id, InputById query,
            CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // The null-conditional test covers both a missing body and a body without Ids, and it
            // runs before any lookup. Example: a body of {} gives 400.
            if (query?.Ids == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }
            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;

                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id,
                    currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }

                // The same system-group rule as the single-delete action applies to the whole
                // batch, before any filter is touched.
                if (detail.System && detail.SystemGroupOrder !=
                    ManagedGroupDefault.DevicesWithMatchingDiscoveryFilter)
                {
                    return this.Conflict(string.Format(CultureInfo.CurrentCulture,
                        Resources.CannotDeleteFromSystemGroups_1, detail.Name));
                }

                // A non-null ActionState means at least one id was unknown under ErrorPolicy.Stop,
                // and the group was not saved.
                var actionState = await RemoveDiscoveryFiltersAsync(detail, query,
                        CredentialOwnerContext.GetFor(currentWindowsIdentity),
                        cancellationToken)
                    .ConfigureAwait(true);
                if (actionState != null)
                {
                    return this.Conflict(actionState);
                }
                return StatusCode(HttpStatusCode.NoContent);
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
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes one virtual-machine filter, with the same order of checks and the same status
        /// codes as the single ordinary delete.
        /// </summary>
        [HttpDelete]
        [Route("{id}/virtualmachinediscoveryfilters/{discoveryFilterId}", Name = VirtualMachineDiscoveryFilterIdRouteName)]
        public async Task<IHttpActionResult> RemoveVirtualFiltersAsync(int id, int discoveryFilterId, CancellationToken cancellationToken)
        {
            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;

                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id,
                    currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }

                if (detail.System && detail.SystemGroupOrder !=
                    ManagedGroupDefault.DevicesWithMatchingDiscoveryFilter)
                {
                    return this.Conflict(string.Format(CultureInfo.CurrentCulture,
                        Resources.CannotDeleteFromSystemGroups_1, detail.Name));
                }

                // Item1 is the removed hosted virtual system, or null when the id is unknown, in
                // which case nothing is saved.
                var result = await RemoveVirtualDiscoveryFilterAsync(detail, discoveryFilterId,
                        CredentialOwnerContext.GetFor(currentWindowsIdentity),
                        cancellationToken)
                    .ConfigureAwait(true);
                if (result.Item1 == null)
                {
                    return Content(HttpStatusCode.NotFound,
                        string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                if (result.Item2 != null)
                {
                    return this.Conflict(result.Item2);
                }
                return StatusCode(HttpStatusCode.NoContent);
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
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes several virtual-machine filters by id, applying ErrorPolicy to unknown ids just
        /// as the batch delete for ordinary filters does.
        /// </summary>
        [HttpDelete]
        [Route("{id}/virtualmachinediscoveryfilters")]
        public async Task<IHttpActionResult> RemoveVirtualFiltersAsync(int id, InputById query,
            CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            if (query?.Ids == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }
            try
            {
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;

                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id,
                    currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }

                if (detail.System && detail.SystemGroupOrder !=
                    ManagedGroupDefault.DevicesWithMatchingDiscoveryFilter)
                {
                    return this.Conflict(string.Format(CultureInfo.CurrentCulture,
                        Resources.CannotDeleteFromSystemGroups_1, detail.Name));
                }

                // A non-null result means unknown ids were found under Stop and nothing was
                // persisted.
                var actionState = await RemoveVirtualDiscoveryFiltersAsync(detail, query,
                        CredentialOwnerContext.GetFor(currentWindowsIdentity),
                        cancellationToken)
                    .ConfigureAwait(true);
                if (actionState != null)
                {
                    return this.Conflict(actionState);
                }
                return StatusCode(HttpStatusCode.NoContent);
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
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates the editable fields and the credentials of one ordinary filter from the body.
        /// The null-body check comes before ModelState, so a missing body reports
        /// NoInputWasProvided instead of model errors.
        /// </summary>
        [HttpPut]
        [Route("{id}/discoveryfilters/{discoveryFilterId}")]
        public async Task<IHttpActionResult> UpdateAsync(int id, int discoveryFilterId, [FromBody] Models.DiscoveryFilter discoveryFilter,
            CancellationToken cancellationToken)
        {
            if (discoveryFilter == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }
                // The filter must already exist in the loaded group; its data-layer object is
                // changed in place by the helper.
                var existingDiscoveryFilter = detail.FindDiscoveryFilter(discoveryFilterId);
                if (existingDiscoveryFilter == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                // This overload receives the Windows SecurityIdentifier, not a CredentialOwner,
                // because it looks up the virtual infrastructure with it and writes through a
                // repository inside a transaction rather than saving the whole group.
                var actionState = await UpdateInternalAsync(detail, existingDiscoveryFilter,
                    discoveryFilter, currentUser, currentWindowsIdentity.User, cancellationToken).ConfigureAwait(true);
                // Any rule failure, whether a mismatch, an unknown credential or an unresolved
                // child group, comes back as an ActionState and is returned as 409.
                if (actionState != null)
                {
                    return this.Conflict(actionState);
                }
                return Ok();
            }
            catch (DuplicateKeyException)
            {
                // A DuplicateKeyException raised by the write becomes 409, and a
                // NoRowsAffectedException becomes 404.
                return Conflict();
            }
            catch (NoRowsAffectedException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Updates the note and admin credential of one virtual-machine filter; unlike the ordinary
        /// update, the changes are persisted by saving the whole group.
        /// </summary>
        [HttpPut]
        [Route("{id}/virtualmachinediscoveryfilters/{discoveryFilterId}")]
        public async Task<IHttpActionResult> UpdateAsync(int id, int discoveryFilterId, [FromBody] HostedVirtualMachine hostedVirtualMachine,
            CancellationToken cancellationToken)
        {
            if (hostedVirtualMachine == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }
                var existingDiscoveryFilter = detail.FindHostedVirtualSystem(discoveryFilterId);
                if (existingDiscoveryFilter == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                var actionState = await UpdateInternalAsync(detail, existingDiscoveryFilter,
                        hostedVirtualMachine, currentUser, CredentialOwnerContext.GetFor(currentWindowsIdentity),
                        cancellationToken)
                    .ConfigureAwait(true);
                if (actionState != null)
                {
                    return this.Conflict(actionState);
                }
                return Ok();
            }
            catch (DuplicateKeyException)
            {
                return Conflict();
            }
            catch (NoRowsAffectedException)
            {
                return NotFound();
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets or clears an ordinary filter's credentials from query-string values. There is no
        /// ModelState check here, and exceptions are not mapped to status codes; they are traced
        /// and rethrown.
        /// </summary>
        [HttpPut]
        [Route("{id}/discoveryfilters/{discoveryFilterId}/credentials")]
        public async Task<IHttpActionResult> UpdateAsync(int id, int discoveryFilterId, [FromUri] CredentialIds credentials,
            CancellationToken cancellationToken)
        {
            if (credentials == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }
            try
            {
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }
                var existingDiscoveryFilter = detail.FindDiscoveryFilter(discoveryFilterId);
                if (existingDiscoveryFilter == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                // The helper validates the container id against the filter's kind and then applies
                // the credential changes in a transaction.
                var actionState = await UpdateInternalAsync(detail, existingDiscoveryFilter, credentials, currentUser,
                        cancellationToken)
                    .ConfigureAwait(true);
                if (actionState != null)
                {
                    return this.Conflict(actionState);
                }
                return Ok();
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Sets or clears a virtual-machine filter's credential; the usage is recorded with type
        /// RediscoveryNotification.
        /// </summary>
        [HttpPut]
        [Route("{id}/virtualmachinediscoveryfilters/{discoveryFilterId}/credentials")]
        public async Task<IHttpActionResult> UpdateCredentialsAsync(int id, int discoveryFilterId, [FromUri] CredentialIds credentials,
            CancellationToken cancellationToken)
        {
            if (credentials == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }
            try
            {
                var currentWindowsIdentity = (WindowsIdentity)User.Identity;
                var currentUser = await this.GetCredentialUserForCallerAsync(
                    UserCertificateManagerAdapter.Create(), cancellationToken).ConfigureAwait(true);
                if (currentUser == null)
                {
                    return BadRequest();
                }
                var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, currentUser,
                    currentWindowsIdentity, cancellationToken).ConfigureAwait(true);
                if (detail == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, id));
                }
                // The filter is confirmed through the group before its credentials are changed;
                // the helper below does not receive the group itself.
                var existingDiscoveryFilter = detail.FindHostedVirtualSystem(discoveryFilterId);
                if (existingDiscoveryFilter == null)
                {
                    return Content(HttpStatusCode.NotFound, string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, discoveryFilterId));
                }
                var actionState = await UpdateInternalAsync(existingDiscoveryFilter, credentials, currentUser,
                        cancellationToken)
                    .ConfigureAwait(true);
                if (actionState != null)
                {
                    return this.Conflict(actionState);
                }
                return Ok();
            }
            catch (Exception ex)
            {
                Trace.Out()
                    .Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the caller's credentials and virtual infrastructure, builds an adapter over
        /// detail, and lets it add each input filter while collecting problems in actionState.
        /// Under Stop any problem returns (actionState, null) without saving; under other policies
        /// the problems are dropped, the group is saved and (null, detail) is returned.
        /// </summary>
        private async Task<ValueTuple<ActionState, ManagedGroupDetails>> AddInternalAsync(DiscoveryFilterInput input,
            ManagedGroupDetails detail, CredentialUser credentialUser, CredentialOwner credentialOwner,
            CancellationToken cancellationToken)
        {
            var actionState = new ActionState();
            var credentiialDictionary = await MachineGroupManager.FindCredentialsAsync(_connectionString,
                credentialUser, cancellationToken).ConfigureAwait(false);
            var virtualInfrastructure = await MachineGroupManager.FindVirtualInfrastructureAsync(_connectionString,
                credentialUser,
                credentialOwner.User,
                cancellationToken)
                .ConfigureAwait(false);
            // The adapter is built over detail, and the SaveAsync below persists that same object,
            // so anything added before a Stop return never reaches the database.
            await DiscoveryFilterAdapter.Create(detail, credentiialDictionary, virtualInfrastructure)
                .AddDiscoveryFilters(input.DiscoveryFilters, actionState, input.ErrorPolicy, _connectionString,
                    cancellationToken)
                .ConfigureAwait(false);

            // Only Stop turns collected problems into a result; any other policy continues to the
            // save even when Count is above zero.
            if (actionState.Count > 0 && input.ErrorPolicy == ErrorPolicy.Stop)
            {
                return new ValueTuple<ActionState, ManagedGroupDetails>(actionState, null);
            }

            await detail.SaveAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            return new ValueTuple<ActionState, ManagedGroupDetails>(null, detail);
        }

        private async Task<ValueTuple<ActionState, ManagedGroupDetails>> AddInternalAsync(VirtualMachineDiscoveryFilterInput input,
            ManagedGroupDetails detail, CredentialUser credentialUser, CredentialOwner credentialOwner,
            CancellationToken cancellationToken)
        {
            // These are the same two lookups as in the ordinary overload; virtual infrastructure
            // is queried with the owner's User value.
            var credentiialDictionary = await MachineGroupManager.FindCredentialsAsync(_connectionString,
                credentialUser, cancellationToken).ConfigureAwait(false);
            var virtualInfrastructure = await MachineGroupManager.FindVirtualInfrastructureAsync(_connectionString,
                credentialUser,
                credentialOwner.User,
                cancellationToken)
                .ConfigureAwait(false);
            // This adapter overload is synchronous and returns an ActionState, or null, instead of
            // filling one passed in.
            var actionState = DiscoveryFilterAdapter.Create(detail, credentiialDictionary, virtualInfrastructure).AddDiscoveryFilters(
                credentialUser, input.VirtualMachineDiscoveryFilters, input.ErrorPolicy);
            if (actionState != null && input.ErrorPolicy == ErrorPolicy.Stop)
            {
                return new ValueTuple<ActionState, ManagedGroupDetails>(actionState, null);
            }

            // Reached on success or under a non-Stop policy; the whole group is saved with the
            // caller's credential owner.
            await detail.SaveAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            return new ValueTuple<ActionState, ManagedGroupDetails>(null, detail);
        }

        /// <summary>
        /// Reloads the group and maps each of its filters to the API model; a null group gives a
        /// null list, which the list action turns into 404.
        /// </summary>
        private async Task<IReadOnlyList<Models.DiscoveryFilter>> FindDiscoveryFiltersInternalAsync(int id, CredentialUser credentialUser,
            WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
        {
            var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, credentialUser,
                windowsIdentity, cancellationToken).ConfigureAwait(false);
            return detail?.SelectDiscoveryFilters().Select(filter => filter.ToDiscoveryFilter(this)).ToArray();
        }

        private async Task<IReadOnlyList<HostedVirtualServer>> FindVirtuaulMachineDiscoveryFiltersInternalAsync(
            int id,
            CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
        {
            var detail = await MachineGroupManager.FindManagedGroupDetailsAsync(_connectionString, id, credentialUser,
                windowsIdentity, cancellationToken).ConfigureAwait(false);
            // Returns the servers as an array so the caller can flatten and page them; a null
            // group gives null.
            return detail?.SelectHostedVirtualServers().ToArray();
        }

        /// <summary>
        /// Removes one ordinary filter from the in-memory group and saves the whole group; an
        /// unknown id returns (null, null) and nothing is saved.
        /// </summary>
        private static async Task<ValueTuple<PMachines.DiscoveryFilter, ActionState>> RemoveDiscoveryFilterAsync(
            ManagedGroupDetails details,
            int discoveryFilterId, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            var filterToRemove = details.FindDiscoveryFilter(discoveryFilterId);
            if (filterToRemove == null)
            {
                return new ValueTuple<PMachines.DiscoveryFilter, ActionState>(null, null);
            }

            details.RemoveDiscoveryFilter(filterToRemove);

            await details.SaveAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            return new ValueTuple<PMachines.DiscoveryFilter, ActionState>(filterToRemove, null);
        }

        /// <summary>
        /// Removes every listed filter that exists and collects the ids that do not. Under Stop
        /// with any unknown id it returns a single-message ActionState and skips the save;
        /// otherwise it saves the group and returns null.
        /// </summary>
        private static async Task<ActionState> RemoveDiscoveryFiltersAsync(ManagedGroupDetails details, InputById input,
            CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            // Because this is a set, an unknown id repeated in the request appears only once in
            // the message.
            var removalSet = new HashSet<int>();
            foreach (var removeId in input.Ids)
            {
                var filterToRemove = details.FindDiscoveryFilter(removeId);
                if (filterToRemove == null)
                {
                    removalSet.Add(removeId);
                }
                else
                {
                    // Each found filter is removed right away, before the policy decision; if Stop
                    // then blocks the save, those removals stay in memory only.
                    details.RemoveDiscoveryFilter(filterToRemove);
                }
            }

            var result = new ActionState();
            // Example: Ids 4, 7 and 12, where 7 is unknown. Under Stop the result holds one
            // message listing 7 and nothing is saved; under any other policy 4 and 12 are removed,
            // the group is saved and null is returned.
            if (removalSet.Count > 0 && input.ErrorPolicy == ErrorPolicy.Stop)
            {
                result.Add(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1,
                    string.Join(",", removalSet)));
            }

            if (result.Count == 0)
            {
                await details.SaveAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            }
            // Null tells the calling action to return 204.
            return result.Count == 0 ? null : result;
        }

        /// <summary>
        /// Removes one virtual-machine filter and saves the group; an unknown id returns (null,
        /// null) without saving.
        /// </summary>
        private static async Task<ValueTuple<HostedVirtualSystem, ActionState>> RemoveVirtualDiscoveryFilterAsync(
            ManagedGroupDetails details,
            int discoveryFilterId, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            var filterToRemove = details.FindHostedVirtualSystem(discoveryFilterId);
            if (filterToRemove == null)
            {
                return new ValueTuple<HostedVirtualSystem, ActionState>(null, null);
            }

            // RemoveVirtualSystems takes a collection, so the single system is wrapped in a
            // one-element array.
            details.RemoveVirtualSystems(new [] {filterToRemove});

            await details.SaveAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            return new ValueTuple<HostedVirtualSystem, ActionState>(filterToRemove, null);
        }

        /// <summary>
        /// Batch removal of virtual-machine filters, with the same collection, Stop and save rules
        /// as RemoveDiscoveryFiltersAsync.
        /// </summary>
        private static async Task<ActionState> RemoveVirtualDiscoveryFiltersAsync(ManagedGroupDetails details, InputById input,
            CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            var removalSet = new HashSet<int>();
            foreach (var removeId in input.Ids)
            {
                var filterToRemove = details.FindHostedVirtualSystem(removeId);
                if (filterToRemove == null)
                {
                    removalSet.Add(removeId);
                }
                else
                {
                    details.RemoveVirtualSystems(new[] { filterToRemove });
                }
            }

            var result = new ActionState();
            // Example: Ids 2 and 6 with 6 unknown under Stop give one message listing 6; system 2
            // is removed in memory but not saved.
            if (removalSet.Count > 0 && input.ErrorPolicy == ErrorPolicy.Stop)
            {
                result.Add(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1,
                    string.Join(",", removalSet)));
            }

            if (result.Count == 0)
            {
                await details.SaveAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            }
            return result.Count == 0 ? null : result;
        }

        /// <summary>
        /// Applies credential choices to an ordinary filter through the credential facade. It
        /// either removes the allowed usages or adds a usage for each supplied credential id, and
        /// returns an ActionState only when a supplied id is missing from the caller's credentials.
        /// </summary>
        private static async Task<ActionState> UpdateCredentialsAsync(IRepositoryConnection conn, ManagedGroupDetails existingGroup,
            PMachines.DiscoveryFilter existingDiscoveryFilter,
            CredentialIds credentialIds, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var credentialFacade = CredentialFacade.Create();
            var usageType = UserCredentialUsageType.Unknown;
            var accessType = UserCredentialAccessType.Unknown;

            if (!credentialIds.HasCredentials())
            {
                // MapAllowableCredentialsByType returns, from the group and the filter's category,
                // whether admin and container credentials apply to this filter.
                var (adminAllowed, containerAllowed) =
                    DiscoveryFilterAdapter.MapAllowableCredentialsByType(existingGroup, existingDiscoveryFilter.Category);
                // When no credentials are supplied, only the usage types allowed for this filter
                // are removed, each keyed by the filter's Id.
                if (adminAllowed)
                {
                    await credentialFacade.RemoveUsagesAsync(credentialUser,
                            UserCredentialUsageType.SearchAdministrator,
                            new[] { existingDiscoveryFilter.Id }, cancellationToken)
                        .ConfigureAwait(false);
                }
                if (containerAllowed)
                {
                    await credentialFacade.RemoveUsagesAsync(credentialUser,
                            UserCredentialUsageType.SearchContainer,
                            new[] { existingDiscoveryFilter.Id }, cancellationToken)
                        .ConfigureAwait(false);
                }
            }
            else
            {
                // The caller's credentials are read through the open connection that the caller
                // passed in, and are keyed by credential id.
                var credentialDictionary = await MachineGroupManager.FindCredentialsAsync(conn, credentialUser, cancellationToken)
                    .ConfigureAwait(false);
                // The container credential is handled before the admin credential. If the admin id
                // then turns out to be unknown, the container usage has already been added when
                // the ActionState is returned.
                if (credentialIds.ContainerCredentialId.HasValue)
                {
                    if (!credentialDictionary.TryGetValue(credentialIds.ContainerCredentialId.Value,
                        out var userCredential))
                    {
                        return new ActionState(string.Format(CultureInfo.CurrentCulture,
                            Resources.InvalidCredentialUniqueIdentifier_1,
                            credentialIds.ContainerCredentialId.Value));
                    }
                    // usageType and accessType keep the values from the last credential handled,
                    // so when both ids are given the telemetry records SearchAdministrator with
                    // the admin credential's access type.
                    usageType = UserCredentialUsageType.SearchContainer;
                    // The access type is derived from the credential's enveloped form relative to
                    // the caller.
                    accessType = userCredential.EnvelopedCmsUserCredential.ToAccessType(credentialUser);
                    await credentialFacade.AddUsageAsync(
                            UserCredentialUsage.Create(userCredential.Uid,
                                credentialUser.SubjectKeyIdentifier,
                                UserCredentialUsageType.SearchContainer, existingDiscoveryFilter.Id),
                            cancellationToken)
                        .ConfigureAwait(false);
                }
                if (credentialIds.AdminCredentialId.HasValue)
                {
                    if (!credentialDictionary.TryGetValue(credentialIds.AdminCredentialId.Value,
                        out var userCredential))
                    {
                        return new ActionState(string.Format(CultureInfo.CurrentCulture,
                            Resources.InvalidCredentialUniqueIdentifier_1,
                            credentialIds.AdminCredentialId.Value));
                    }
                    usageType = UserCredentialUsageType.SearchAdministrator;
                    accessType = userCredential.EnvelopedCmsUserCredential.ToAccessType(credentialUser);
                    await credentialFacade.AddUsageAsync(
                            UserCredentialUsage.Create(userCredential.Uid,
                                credentialUser.SubjectKeyIdentifier,
                                UserCredentialUsageType.SearchAdministrator, existingDiscoveryFilter.Id),
                            cancellationToken)
                        .ConfigureAwait(false);
                }

                // Telemetry is recorded once per call, and only when at least one usage was added.
                if (usageType != UserCredentialUsageType.Unknown)
                {
                    TelemetryForUserCredentialUsage.NewUsage(usageType, accessType);
                }
            }
            // Null means every supplied credential id was found and its usage was added.
            return null;
        }

        /// <summary>
        /// Updates an ordinary filter. First the input is verified against the existing filter;
        /// then, in one transaction, it updates credentials, resolves the child group for user-OU
        /// filters, writes the editable fields unless the group makes them read-only, and commits.
        /// </summary>
        private async Task<ActionState> UpdateInternalAsync(ManagedGroupDetails existingGroup,
            PMachines.DiscoveryFilter existingDiscoveryFilter, Models.DiscoveryFilter inputDiscoveryFilter,
            CredentialUser credentialUser, SecurityIdentifier securityIdentifier, CancellationToken cancellationToken)
        {
            var credentiialDictionary = await MachineGroupManager.FindCredentialsAsync(_connectionString,
                credentialUser, cancellationToken).ConfigureAwait(false);
            var virtualInfrastructure = await MachineGroupManager.FindVirtualInfrastructureAsync(_connectionString,
                credentialUser,
                securityIdentifier,
                cancellationToken)
                .ConfigureAwait(false);
            // Verification runs before any transaction is opened, so a mismatch returns with
            // nothing written.
            var verifyResult = DiscoveryFilterAdapter.Create(existingGroup, credentiialDictionary, virtualInfrastructure)
                .VerifyDiscoveryFilterMatches(existingGroup, existingDiscoveryFilter,
                    inputDiscoveryFilter);
            if (verifyResult != null)
            {
                return verifyResult;
            }

            // Decided from the group alone. When true, credentials and the child group are still
            // processed but the repository update of the filter's fields is skipped.
            var readOnlyDiscoveryFilter = DiscoveryFilterAdapter.IsDiscoveryFilterReadonly(existingGroup);

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                // The connection is opened inside the transaction; every early return within these
                // blocks leaves before CommitAsync runs.
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                // An unknown credential id stops the update here, before the name or the child
                // group is touched.
                verifyResult = await UpdateCredentialsAsync(conn, existingGroup,
                    existingDiscoveryFilter,
                    inputDiscoveryFilter.CredentialIds,
                    credentialUser, cancellationToken).ConfigureAwait(false);
                if (verifyResult != null)
                {
                    return verifyResult;
                }
                // For ActiveDirectoryUserOU filters, the input Name is treated as a localized
                // machine-group name, and the filter's ChildGroupId is set to the group with that
                // name.
                if (inputDiscoveryFilter.Category == DiscoveryFilterType.ActiveDirectoryUserOU)
                {
                    var localizedName = DataLocalizedResources.FromLocalizedMachineGroupName(inputDiscoveryFilter.Name);
                    // Only the localized name is given as a search criterion, and this call gets
                    // CancellationToken.None, so the request's token does not cancel it.
                    var existingGroups = await RepositoryFactory.Current
                        .CreateInstance<IMachineGroupRepository>(conn)
                        .FindSummariesAsync(null, null, null, localizedName, null, CancellationToken.None)
                        .ConfigureAwait(false);
                    // Exactly one match is required. Zero groups, or two groups sharing the name,
                    // give a NotFound ActionState naming the input, and the transaction is not
                    // committed.
                    if (existingGroups.Count != 1)
                    {
                        return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.NotFound_2, "DiscoveryFilter", inputDiscoveryFilter.Name));
                    }
                    existingDiscoveryFilter.ChildGroupId = existingGroups[0].Id;
                }
                if (!readOnlyDiscoveryFilter)
                {
                    // Name is trimmed; Note is trimmed only when present, so a null note stays
                    // null.
                    existingDiscoveryFilter.Name = inputDiscoveryFilter.Name.Trim();
                    existingDiscoveryFilter.Note = inputDiscoveryFilter.Note?.Trim();
                    // Inclusion is set through SetExcluded or SetIncluded rather than by assigning
                    // a field.
                    if (inputDiscoveryFilter.IsExcluded)
                    {
                        existingDiscoveryFilter.SetExcluded();
                    }
                    else
                    {
                        existingDiscoveryFilter.SetIncluded();
                    }
                    // IncludeChild changes only for filters that allow child OUs; a null
                    // IncludeChildOU becomes false rather than keeping the old value.
                    if (DiscoveryFilterAdapter.AllowsIncludeChildOU(existingDiscoveryFilter))
                    {
                        existingDiscoveryFilter.IncludeChild = inputDiscoveryFilter.IncludeChildOU ?? false;
                    }
                    await RepositoryFactory.Current.CreateInstance<IDiscoveryFilterRepository>(conn)
                        .UpdateAsync(existingDiscoveryFilter.Id, existingDiscoveryFilter, null, cancellationToken)
                        .ConfigureAwait(false);
                }
                // Commit is reached only when every step above succeeded.
                await tx.CommitAsync().ConfigureAwait(false);
            }
            return null;
        }

        /// <summary>
        /// Updates a virtual-machine filter's note and admin credential in memory and saves the
        /// whole group with the credential owner; no explicit transaction is used on this path.
        /// </summary>
        private async Task<ActionState> UpdateInternalAsync(ManagedGroupDetails existingGroup, HostedVirtualSystem existingDiscoveryFilter,
            Models.HostedVirtualMachine inputHostedVirtualSystem,
            CredentialUser credentialUser, CredentialOwner credentialOwner, CancellationToken cancellationToken)
        {
            // A mismatch between the stored system and the input returns before anything is
            // changed.
            var verifyResult = DiscoveryFilterAdapter.VerifyVirtualDiscoveryFilterMatches(existingDiscoveryFilter,
                inputHostedVirtualSystem);
            if (verifyResult != null)
            {
                return verifyResult;
            }
            // The note changes before the credential check; if the credential id then proves
            // unknown, the group is not saved and the note change stays in memory only.
            existingDiscoveryFilter.Note = inputHostedVirtualSystem.Note?.Trim();
            // A missing AdminCredentialId clears the stored online credentials. Example: a body
            // carrying only a new note also removes the credential.
            if (inputHostedVirtualSystem.AdminCredentialId.HasValue)
            {
                var credentialDictionary = await MachineGroupManager.FindCredentialsAsync(_connectionString, credentialUser, cancellationToken)
                    .ConfigureAwait(false);
                if (!credentialDictionary.TryGetValue(inputHostedVirtualSystem.AdminCredentialId.Value,
                    out var userCredential))
                {
                    return new ActionState(string.Format(CultureInfo.CurrentCulture,
                        Resources.InvalidCredentialUniqueIdentifier_1,
                        inputHostedVirtualSystem.AdminCredentialId.Value));
                }
                // The credential is taken from the caller's own dictionary, so an id belonging to
                // another user's credentials is reported as invalid.
                existingDiscoveryFilter.SetOnlineCredential(userCredential);
            }
            else
            {
                existingDiscoveryFilter.RemoveOnlineCredentials();
            }
            await existingGroup.SaveAsync(credentialOwner, cancellationToken).ConfigureAwait(false);
            return null;
        }

        /// <summary>
        /// Changes an ordinary filter's credentials only. A container id is rejected when the
        /// filter's kind does not allow one; the remaining work runs in a transaction that commits
        /// only when UpdateCredentialsAsync reports no problem.
        /// </summary>
        private async Task<ActionState> UpdateInternalAsync(ManagedGroupDetails existingGroup, PMachines.DiscoveryFilter existingDiscoveryFilter,
            Models.CredentialIds credentials, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            var (adminAllowed, containerAllowed) =
                DiscoveryFilterAdapter.MapAllowableCredentialsByType(existingGroup, existingDiscoveryFilter.Category);
            // Only the container id is checked against the allowed kinds here; the admin id is
            // passed on as given.
            if (!containerAllowed)
            {
                if (credentials.ContainerCredentialId.HasValue)
                {
                    return new ActionState(string.Format(CultureInfo.CurrentCulture, Resources.InvalidInput_2,
                            "ContainerCredentialId", credentials.ContainerCredentialId));
                }
            }

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                // The open connection is passed on, so the credential lookup inside runs on this
                // transactional connection.
                var actionState = await UpdateCredentialsAsync(conn, existingGroup,
                    existingDiscoveryFilter,
                    credentials,
                    credentialUser, cancellationToken).ConfigureAwait(false);
                if (actionState != null)
                {
                    return actionState;
                }
                await tx.CommitAsync().ConfigureAwait(false);
            }
            return null;
        }

        /// <summary>
        /// Changes a virtual-machine filter's credential usage of type RediscoveryNotification
        /// inside a transaction. With no credentials, the filter's usages of that type are removed;
        /// otherwise the admin id must be among the caller's credentials and a new usage is added.
        /// </summary>
        private async Task<ActionState> UpdateInternalAsync(HostedVirtualSystem existingDiscoveryFilter,
            Models.CredentialIds credentials, CredentialUser credentialUser, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                var credentialFacade = CredentialFacade.Create();
                // Only AdminCredentialId is read on this path; a container id that is present has
                // no effect here.
                if (!credentials.HasCredentials())
                {
                    await credentialFacade.RemoveUsagesAsync(credentialUser,
                            UserCredentialUsageType.RediscoveryNotification, new[] { existingDiscoveryFilter.Id }, cancellationToken)
                        .ConfigureAwait(false);
                }
                else
                {
                    var credentialDictionary = await MachineGroupManager.FindCredentialsAsync(conn,
                            credentialUser, cancellationToken)
                        .ConfigureAwait(false);
                    if (credentials.AdminCredentialId.HasValue)
                    {
                        if (!credentialDictionary.TryGetValue(credentials.AdminCredentialId.Value,
                            out var userCredential))
                        {
                            return new ActionState(string.Format(CultureInfo.CurrentCulture,
                                Resources.InvalidCredentialUniqueIdentifier_1,
                                credentials.AdminCredentialId.Value));
                        }
                        await credentialFacade.AddUsageAsync(
                                UserCredentialUsage.Create(userCredential.Uid,
                                    credentialUser.SubjectKeyIdentifier,
                                    UserCredentialUsageType.RediscoveryNotification,
                                    existingDiscoveryFilter.Id),
                                cancellationToken)
                            .ConfigureAwait(false);
                        // Telemetry is recorded after the usage has been added, so an unknown id
                        // records nothing.
                        var accessType = userCredential.EnvelopedCmsUserCredential.ToAccessType(credentialUser);
                        TelemetryForUserCredentialUsage.NewUsage(UserCredentialUsageType.RediscoveryNotification,
                            accessType);
                    }
                }
                // Both branches reach the commit; only an unknown admin id returns earlier,
                // without committing.
                await tx.CommitAsync().ConfigureAwait(false);
            }
            return null;
        }

        /// <summary>
        /// Converts a data-layer filter to its API model by passing this controller to the
        /// extension method, as the other mapping calls in this class do.
        /// </summary>
        private Models.DiscoveryFilter ToDiscoveryFilter(PMachines.DiscoveryFilter filter)
        {
            return filter.ToDiscoveryFilter(this);
        }
    }
}
