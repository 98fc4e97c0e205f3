using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;
using MELRERO.CatalogData;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Services;
using MELRERO.Services.Api.Protect.Models;
using INamedEntity = MELRERO.Data.Protect.INamedEntity;
using PatchGroup = MELRERO.Services.Api.Protect.Models.PatchGroup;
using Resources = MELRERO.Services.Api.Protect.Properties.Resources;
using MELRERO.Data.Protect;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Every route below requires the caller to be in the Windows built-in Administrators role.
    /// </summary>
    [RoutePrefix("v1.0/patch/groups")]
	[WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class PatchGroupsController : ApiController
    {
        #region Fields

        /// <summary>
        /// These route names are used by Url.Link and by Route attributes. Renaming one breaks the
        /// generated Location and paging links.
        /// </summary>
        internal const string IdRouteName = "v1.0_PatchGroups_Id";
        internal const string PatchesIdRouteName = "v1.0_PatchGroups_Patches_Id";
        internal const string PatchesRouteName = "v1.0_PatchGroups_Patches";

        internal const string RouteName = "v1.0_PatchGroups";
        internal const string UsedByRouteName = "v1.0_PatchGroups_UsedBy";

        /// <summary>
        /// The connection string is read once per controller instance. AddAsync reads
        /// DatabaseConfiguration directly instead.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        #endregion

        #region Methods

        #region Post

        /// <summary>
        /// Adds the <see cref="PatchGroup"/> to the repository.
        /// </summary>
        /// <param name="patchGroup">The <see cref="PatchGroup"/> to add.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(201) Created if patch group was created. All other responses indicate an error.</returns>
        [HttpPost]
        [Route]
		public async Task<IHttpActionResult> AddAsync([FromBody]PatchGroup patchGroup, CancellationToken cancellationToken)
        {
            try
            {
                if (patchGroup == null)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                if (!ModelState.IsValid)
                {
                    return BadRequest(ModelState);
                }

                // Name and Path are trimmed before they are saved, so lookups that trim their
                // filters can match them. Null stays null.
                var detail = new PatchGroupDetail(patchGroup.Name?.Trim(), User.Identity.Name);
                detail.SetPath(patchGroup.Path?.Trim());

                using (var tx = TransactionFactory.CreateCommittableTransaction())
                using (var connection = new Connection(DatabaseConfiguration.ConnectionString))
                {
                    await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);
                    // The save runs inside the committable transaction opened above. A failure,
                    // including a DuplicateKeyException, leaves the using block without a commit,
                    // so nothing is persisted.
                    await detail.SaveAsync(connection, cancellationToken).ConfigureAwait(true);

                    await tx.CommitAsync().ConfigureAwait(false);
                }

                // The Location header points at the single-group GET route, built from the
                // UniqueId the save assigned.
                string location = Url.Link(IdRouteName, new { id = detail.UniqueId });

                return Created(location, PatchGroup.ToPatchGroup(this, detail));
            }
            catch (DuplicateKeyException) { return Conflict(); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Add a collection of vulnerabillity ids to the patch group.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="vulnerabilityIds">The vulnerability identifiers.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(201) Created if the vulnerabilities were added; otherwise, (404) NotFound.</returns>
        [HttpPost]
        [Route("{id}/patches")]
        public async Task<IHttpActionResult> AddAsync(int id, [FromBody] int[] vulnerabilityIds, CancellationToken cancellationToken)
        {
            try
            {
                // A null or empty id array is rejected with 400 before any database work is done.
                if (vulnerabilityIds == null || vulnerabilityIds.Length == 0)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                string location = Url.Link(PatchesRouteName, new { id });
                // This overload never ignores invalid ids. Any invalid id rejects the whole batch
                // with 400.
                await AddVulnerabilitiesAsync(id, vulnerabilityIds, false, cancellationToken)
                    .ConfigureAwait(true);

                // The response body is an empty string. The Location header points at the group's
                // patch list.
                return Created(location, string.Empty);
            }
            catch (DuplicateKeyException) { return Conflict(); }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Add a collection of vulnerabillity ids to the patch group.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="vulnerabilityIds">The vulnerability identifiers.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(201) Created if the vulnerabilities were added; otherwise, (404) NotFound.</returns>
        [HttpPost]
        [Route("{id}/patches")]
        public async Task<IHttpActionResult> AddAsync([FromUri] bool ignoreInvalidVulnerabilityIds, int id, [FromBody] int[] vulnerabilityIds, CancellationToken cancellationToken)
        {
            try
            {
                if (vulnerabilityIds == null || vulnerabilityIds.Length == 0)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                string location = Url.Link(PatchesRouteName, new { id });
                // When ignoreInvalidVulnerabilityIds is true, the query-string flag lets the
                // repository skip unknown ids instead of failing the whole batch.
                await AddVulnerabilitiesAsync(id, vulnerabilityIds, ignoreInvalidVulnerabilityIds, cancellationToken)
                    .ConfigureAwait(true);

                return Created(location, string.Empty);
            }
            catch (DuplicateKeyException) { return Conflict(); }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Adds patches to the patch group based on the bulletin-kbid combination in the input CVE.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="cvePatchGroupInput">The input in which bulletinId-kbId combinations are embedded with the CVE id.
        /// The <see cref="CvePatchGroupInput.ErrorPolicy"/> defines whether a CVE's invalid bulletin-kb combination will
        /// result in an error. If set to <see cref="ErrorPolicy.Hard"/>, an error will be thrown and no operation will be
        /// performed. If set to <see cref="ErrorPolicy.Soft"/>, no error will be thrown and the valid input will be processed.</param>
        [HttpPost]
        [Route("{id}/patches/cve")]
        public async Task<IHttpActionResult> AddCveAsync(int id, CvePatchGroupInput cvePatchGroupInput, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // Only the single Cve field is read here; a Cves list in the same body is ignored.
            if (cvePatchGroupInput?.Cve == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            try
            {
                // The group is loaded first so that a missing id gives 404 before any CVE lookup.
                // The same loaded detail is returned afterwards.
                var patchGroupDetail = await FindInternalAsync(id, cancellationToken).ConfigureAwait(false);
                if (patchGroupDetail is null)
                {
                    throw new NotFoundException();
                }

                await AddCvesInternalAsync(id, "Cve", cvePatchGroupInput.ErrorPolicy, new[] { cvePatchGroupInput.Cve }, cancellationToken)
                    .ConfigureAwait(true);

                // The returned group is the one loaded before the add, so its contents may not
                // include the patches just added.
                return Ok(PatchGroup.ToPatchGroup(this, patchGroupDetail));
            }
            catch (ContentNotLoadedException ex) { return this.Conflict(ex.Message); }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (NotFoundException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Adds patches to the patch group based on the bulletin-kbid combination in the input CVEs.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="cvePatchGroupInput">The input in which bulletinId-kbId combinations are embedded with the CVE id.
        /// The <see cref="CvePatchGroupInput.ErrorPolicy"/> defines whether a CVE's invalid bulletin-kb combination will
        /// result in an error. If set to <see cref="ErrorPolicy.Hard"/>, an error will be thrown and no operation will be
        /// performed. If set to <see cref="ErrorPolicy.Soft"/>, no error will be thrown and the valid input will be processed.</param>
        [HttpPost]
        [Route("{id}/patches/cves")]
        public async Task<IHttpActionResult> AddCvesAsync(int id, CvePatchGroupInput cvePatchGroupInput, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // Only the Cves list is read here; a single Cve field in the same body is ignored.
            if (cvePatchGroupInput?.Cves == null)
                return BadRequest(Resources.NoInputWasProvided);

            try
            {
                var patchGroupDetail = await FindInternalAsync(id, cancellationToken).ConfigureAwait(false);
                if (patchGroupDetail is null)
                {
                    throw new NotFoundException();
                }

                await AddCvesInternalAsync(id, "Cves", cvePatchGroupInput.ErrorPolicy, cvePatchGroupInput.Cves, cancellationToken)
                    .ConfigureAwait(true);

                return Ok(PatchGroup.ToPatchGroup(this, patchGroupDetail));
            }
            catch (ContentNotLoadedException ex) { return this.Conflict(ex.Message); }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (NotFoundException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        #endregion

        #region Get

        /// <summary>
        /// Returns all patch group details, optionally filtered by the specified query parameters.
        /// </summary>
        /// <param name="query">The <see cref="QueryInput"/> specifying optional paging and match criteria.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(200) OK response containing <see cref="Results{PatchGroup}"/>.</returns>
        [HttpGet]
        [Route(Name = RouteName)]
		public async Task<IHttpActionResult> FindAsync([FromUri] QueryInput query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                // A request with no query string binds query to null, so defaults are used.
                var actualQuery = query ?? new QueryInput();
                var details = await FindInternalAsync(actualQuery, cancellationToken)
                    .ConfigureAwait(true);

                return Ok(PatchGroup.ToResults(details, actualQuery, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Finds the details of a specific patch group.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(200) OK response if the patch was found; otherwise, (404) NotFound.</returns>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(int id, CancellationToken cancellationToken)
        {
            try
            {
                var item = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);

                // A missing group gives 404 rather than an empty 200.
                return item is null ? (IHttpActionResult)NotFound() : Ok(PatchGroup.ToPatchGroup(this, item));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the vulnerabilities associated with the patch group.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="query">The <see cref="BulletinKBCveInput"/> specifying optional paging and match criteria.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(200) OK response containing <see cref="Results{Vulnerability}"/>; otherwise, (404) NotFound.</returns>
        [HttpGet]
        [Route("{id}/patches", Name = PatchesRouteName)]
        public async Task<IHttpActionResult> FindPatchesAsync(int id, [FromUri] BulletinKBCveInput query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                var actualQuery = query ?? new BulletinKBCveInput();

                var detail = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                // The group must exist; an unknown id gives 404 rather than an empty page.
                if (detail is null)
                {
                    return NotFound();
                }

                // Take a range of bulletins to return their vulnerabilities and the exact count.
                ApprovedPatch[] vulnerabilities = detail
                    .Bulletins
                    .OrderBy(i => i.Id)
                    .SkipWhile(item => item.Id < actualQuery.Start)
                    .Take(actualQuery.Count)
                    .ToArray();

                var items = await Vulnerability.ToVulnerabilitiesAsync(this, vulnerabilities, cancellationToken).ConfigureAwait(true);
                var results = Vulnerability.ToResults(items, actualQuery, this, PatchesRouteName);
                return Ok(results);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the items that use patch group.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(200) OK response containing <see cref="Results{UsedBy}"/>; otherwise, (404) NotFound.</returns>
        [HttpGet]
        [Route("{id}/usedby", Name = UsedByRouteName)]
        public async Task<IHttpActionResult> FindUsedByAsync(int id, CancellationToken cancellationToken)
        {
            try
            {
                // The group's existence is checked separately, because an unknown id and a group
                // with no users would otherwise both yield an empty list.
                var detail = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                if (detail is null)
                {
                    return NotFound();
                }

                var entities = await FindUsedByInternalAsync(id, cancellationToken).ConfigureAwait(true);
                return Ok(UsedBy.ToResults(entities));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        #endregion

        #region Delete

        /// <summary>
        /// Removes the patch group.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(204) NoContent if the group was removed or was already removed;
        /// (409) Conflict if group could not be removed because it is in use; otherwise, (404) NotFound.</returns>
        [HttpDelete]
        [Route("{id}")]
		public async Task<IHttpActionResult> RemoveAsync(int id, CancellationToken cancellationToken)
		{
			try
			{
				// DeleteAsync signals an unknown id with NoRowsAffectedException (404). It signals
				// a group still in use with StatementConflictException (409), and then nothing is
				// committed.
				await RemoveInternalAsync(id, cancellationToken).ConfigureAwait(true);
				return StatusCode(HttpStatusCode.NoContent);
			}
			catch (NoRowsAffectedException) { return NotFound(); }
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
        /// Removes the vulnerability linked to the patch group.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="patchId">The identifier of the patch link to remove.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(204) NoContent if the vulnerability was removed or was already removed; otherwise, (404) NotFound.</returns>
        [HttpDelete]
        [Route("{id}/patches/{patchId}")]
        public async Task<IHttpActionResult> RemoveAsync(int id, int patchId, CancellationToken cancellationToken)
        {
            try
            {
                // A single patch id is wrapped in an array so it shares the batch delete path.
                await RemoveInternalAsync(id, new[] { patchId }, cancellationToken)
                    .ConfigureAwait(true);

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Remove a collection of patch group items.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="draroRoIds">The collection of draroro table ids.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(204) NoContent if the vulnerabilities removed was removed or was already removed; otherwise, (404) NotFound.</returns>
        [HttpDelete]
        [Route("{id}/patches")]
        public async Task<IHttpActionResult> RemoveAsync(int id, [FromBody] int[] draroRoIds, CancellationToken cancellationToken)
        {
            // A null or empty id array is rejected with 400 before any database work is done.
            if (draroRoIds == null || draroRoIds.Length == 0)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            try
            {
                await RemoveInternalAsync(id, draroRoIds, cancellationToken)
                    .ConfigureAwait(true);

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes patches from the patch group based on the bulletin-kbid combination in the input CVE.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="cvePatchGroupInput">The input in which bulletinId-kbId combinations are embedded with the CVE id.
        /// The <see cref="CvePatchGroupInput.ErrorPolicy"/> defines whether a CVE's invalid bulletin-kb combination will
        /// result in an error. If set to <see cref="ErrorPolicy.Hard"/>, an error will be thrown and no operation will be
        /// performed. If set to <see cref="ErrorPolicy.Soft"/>, no error will be thrown and the valid input will be processed.</param>
        [HttpDelete]
        [Route("{id}/patches/cve")]
        public async Task<IHttpActionResult> RemoveCveAsync(int id, [FromBody]CvePatchGroupInput cvePatchGroupInput, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            if (cvePatchGroupInput?.Cve == null)
                return BadRequest(Resources.NoInputWasProvided);

            try
            {
                var patchGroupDetail = await FindInternalAsync(id, cancellationToken).ConfigureAwait(false);
                if (patchGroupDetail is null)
                {
                    throw new NotFoundException();
                }

                var removed = await RemoveCvesInternalAsync(id, "Cve", cvePatchGroupInput.ErrorPolicy, new[] { cvePatchGroupInput.Cve }, cancellationToken)
                    .ConfigureAwait(true);

                // Removal reports false only when the delete rejected the ids. A CVE that resolved
                // to nothing under Soft still counts as removed.
                if (!removed)
                {
                    return BadRequest(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NotFound_2, "Cve", cvePatchGroupInput.Cve));
                }

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (ContentNotLoadedException ex) { return this.Conflict(ex.Message); }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (NotFoundException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Removes patches from the patch group based on the bulletin-kbid combination in the input CVEs.
        /// </summary>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="cvePatchGroupInput">The input in which bulletinId-kbId combinations are embedded with the CVE id.
        /// The <see cref="CvePatchGroupInput.ErrorPolicy"/> defines whether a CVE's invalid bulletin-kb combination will
        /// result in an error. If set to <see cref="ErrorPolicy.Hard"/>, an error will be thrown and no operation will be
        /// performed. If set to <see cref="ErrorPolicy.Soft"/>, no error will be thrown and the valid input will be processed.</param>
        [HttpDelete]
        [Route("{id}/patches/cves")]
        public async Task<IHttpActionResult> RemoveCvesAsync(int id, [FromBody]CvePatchGroupInput cvePatchGroupInput, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            if (cvePatchGroupInput?.Cves == null)
                return BadRequest(Resources.NoInputWasProvided);

            try
            {
                var patchGroupDetail = await FindInternalAsync(id, cancellationToken).ConfigureAwait(false);
                if (patchGroupDetail is null)
                {
                    throw new NotFoundException();
                }

                var removed = await RemoveCvesInternalAsync(id, "Cves", cvePatchGroupInput.ErrorPolicy, cvePatchGroupInput.Cves, cancellationToken)
                    .ConfigureAwait(true);

                if (!removed)
                {
                    // Every input CVE is listed in the message, not just the ones that failed.
                    return BadRequest(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NotFound_2, "Cves", string.Join(",", cvePatchGroupInput.Cves)));
                }

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (NotFoundException) { return NotFound(); }
            catch (InvalidVulnerabilityException ex) { return BadRequest(ex.Message); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        #endregion

        #region Update

        /// <summary>
        /// Updates the details of the <see cref="PatchGroup"/> with the specified id.
        /// </summary>
        /// <remarks>
        /// <para>The update will fail if the group is attempting to be updated to a new collection of vulnerabilities that are not enabled.</para>
        /// </remarks>
        /// <param name="id">The value to match against <see cref="PatchGroupDetail.UniqueId"/>.</param>
        /// <param name="detail">The specification of the values to update.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the work.</param>
        /// <returns>(204) NoContent if the patch was updated.; otherwise, (404) NotFound.</returns>
		[HttpPut]
        [Route("{id}")]
        public async Task<IHttpActionResult> UpdateAsync(int id, [FromBody] PatchGroup detail, CancellationToken cancellationToken)
        {
            // A missing body is reported with 400 before model validation runs.
            if (detail == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                await UpdateInternalAsync(id, detail, cancellationToken)
                    .ConfigureAwait(true);

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (DuplicateKeyException) { return Conflict(); }
            catch (NoRowsAffectedException) { return NotFound(); }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// This is static and takes the connection string explicitly, so it can be called without a
        /// controller instance. It returns null when no group has this id.
        /// </summary>
        internal static async Task<PatchGroupDetail> FindAsync(int id, string connectionString, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                return await RepositoryFactory.Current
                    .CreateInstance<IPatchGroupRepository>(conn)
                    .FindDetailAsync(id, cancellationToken)
                    .ConfigureAwait(false);
            }
        }
        private async Task AddCvesInternalAsync(int id, string cvePropertyName, ErrorPolicy errorPolicy, IReadOnlyList<string> cves, CancellationToken cancellationToken)
        {
            var vulnerabilityIds = await GetVulnerabilityIds(cvePropertyName, errorPolicy, cves, cancellationToken).ConfigureAwait(false);
            // With ErrorPolicy.Soft, every CVE may resolve to nothing. In that case the add is
            // skipped and the caller still reports success for the group.
            if (vulnerabilityIds.Count != 0)
            {
                await AddVulnerabilitiesAsync(id, vulnerabilityIds, false, cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        private async Task AddVulnerabilitiesAsync(int id, IReadOnlyCollection<int> vulnerabilityIds, bool ignoreInvalidIds, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                await RepositoryFactory.Current
                    .CreateInstance<IPatchGroupRepository>(connection)
                    .AddItemsAsync(id, vulnerabilityIds, ignoreInvalidIds, cancellationToken)
                    .ConfigureAwait(false);

                await tx.CommitAsync().ConfigureAwait(false);
            }

            // Update all policies using this patch group.
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repoPolicy = RepositoryFactory.Current.CreateInstance<IPolicyRepository>(connection);
                var policies = await repoPolicy.FindByPatchGroupAsync(id, cancellationToken)
                    .ConfigureAwait(false);
                // The policies are looked up after the add transaction has committed and on a
                // separate connection. If the policy update fails, the added patches stay in the
                // group.
                var uids = policies.Select(policy => policy.Uid).ToArray();

                // Each policy that uses this group gets a policy update here, so a change to the
                // group reaches every policy that references it. An empty uids array is still
                // passed through.
                await PolicyVersion
                    .UpdatePolicyAsync(uids, connection)
                    .ConfigureAwait(false);
            }
        }

        private async Task<IReadOnlyList<PatchGroupDetail>> FindInternalAsync(QueryInput query, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                // CreatedByMe narrows the results to groups created by the calling user. Otherwise
                // null is passed and no creator filter applies. Name and Path are trimmed to match
                // the way they were stored.
                return await RepositoryFactory.Current
                    .CreateInstance<IPatchGroupRepository>(conn)
                    .FindDetailsAsync(query.Count, query.Start, query.CreatedByMe ? User.Identity.Name : null, query.Name?.Trim(), query.Path?.Trim(), cancellationToken)
                    .ConfigureAwait(false);
            }
        }

        private Task<PatchGroupDetail> FindInternalAsync(int id, CancellationToken cancellationToken) => FindAsync(id, _connectionString, cancellationToken);

        private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
        {
            IReadOnlyList<INamedEntity> items;
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken)
                    .ConfigureAwait(false);

                items = await RepositoryFactory.Current
                    .CreateInstance<IPatchGroupRepository>(conn)
                    .FindEntitiesAffectedByDeleteAsync(id, cancellationToken)
                    .ConfigureAwait(false);
            }

            // Return all items as policies.
            return items
                .Select(favorite => new UsedBy(favorite.Name, SummaryType.Policy))
                .ToArray();
        }

        private async Task<IReadOnlyCollection<int>> GetVulnerabilityIds(string cvePropertyName, ErrorPolicy errorPolicy, IReadOnlyList<string> cves, CancellationToken cancellationToken)
        {
            (var bulletinKbKeys, var invalidCves) = await BulletinKbSpecificationBuilder.CreateBulletinKbSpecAsync(null, null, cves, cancellationToken)
                .ConfigureAwait(false);

            // With ErrorPolicy.Hard, a single CVE that cannot be resolved rejects the whole
            // request before anything is written. With ErrorPolicy.Soft, the invalid CVEs are
            // dropped and the rest go on.
            if (invalidCves.Count > 0 && errorPolicy == ErrorPolicy.Hard)
            {
                throw new InvalidVulnerabilityException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NotFound_2, cvePropertyName, string.Join(",", invalidCves)));
            }

            if (bulletinKbKeys.Count > 0)
            {
                // convert all bulleinkb combos into vulnerability ids
                var vulnerabilities = await PatchesController.FindVulnerabilitiesAsync(this, _connectionString, null, null, bulletinKbKeys, cancellationToken)
                    .ConfigureAwait(false);

                // This is a second Hard check. The CVEs resolved to bulletin-KB keys, but none of
                // those keys matched a vulnerability, so the message lists every input CVE, not
                // just the unmatched ones.
                if (vulnerabilities.Count == 0 && errorPolicy == ErrorPolicy.Hard)
                {
                    throw new InvalidVulnerabilityException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.NotFound_2, cvePropertyName, string.Join(",", cves)));
                }

                return vulnerabilities
                    .Select(vulnerability => vulnerability.Id)
                    .ToArray();
            }

            // This is returned when no CVE produced a bulletin-KB key. Callers treat the empty
            // result as "nothing to do" rather than as an error.
            return Array.Empty<int>();
        }

        private async Task<bool> RemoveCvesInternalAsync(int id, string cvePropertyName, ErrorPolicy errorPolicy, IReadOnlyList<string> cves, CancellationToken cancellationToken)
        {
            var vulnerabilityIds = await GetVulnerabilityIds(cvePropertyName, errorPolicy, cves, cancellationToken)
                .ConfigureAwait(false);

            // Nothing is removed when no vulnerability ids were found. That still counts as
            // success and returns true.
            if (vulnerabilityIds.Count != 0)
            {
                try
                {
                    // The ids passed here are vulnerability ids from the CVE lookup. They go to
                    // the same DeleteItemsAsync that the patch-link endpoints use.
                    await RemoveInternalAsync(id, vulnerabilityIds.ToArray(), cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (InvalidVulnerabilityException) { return false; };
            }

            return true;
        }

        private async Task RemoveInternalAsync(int id, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken)
                    .ConfigureAwait(false);

                await RepositoryFactory.Current
                    .CreateInstance<IPatchGroupRepository>(conn)
                    .DeleteAsync(id, cancellationToken)
                    .ConfigureAwait(false);

                await tx.CommitAsync()
                    .ConfigureAwait(false);
            }
        }

        private async Task RemoveInternalAsync(int id, int[] draroRoIds, CancellationToken cancellationToken)
        {
            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken)
                    .ConfigureAwait(false);

                await RepositoryFactory.Current
                    .CreateInstance<IPatchGroupRepository>(conn)
                    .DeleteItemsAsync(id, draroRoIds, cancellationToken)
                    .ConfigureAwait(false);

                await tx.CommitAsync()
                    .ConfigureAwait(false);
            }
        }

        private async Task UpdateInternalAsync(int id, PatchGroup patchGroup, CancellationToken cancellationToken)
        {
            // This builds a new detail from the trimmed Name and Path and records the caller as
            // the user.
            var detail = new PatchGroupDetail(patchGroup.Name?.Trim(), patchGroup.Path?.Trim(), User.Identity.Name);

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(tx, cancellationToken)
                    .ConfigureAwait(false);

                await RepositoryFactory.Current
                    .CreateInstance<IPatchGroupRepository>(conn)
                    .UpdateAsync(id, detail, null, cancellationToken)
                    .ConfigureAwait(false);

                await tx.CommitAsync()
                    .ConfigureAwait(false);
            }
        }
        #endregion
        #endregion
    }
}
