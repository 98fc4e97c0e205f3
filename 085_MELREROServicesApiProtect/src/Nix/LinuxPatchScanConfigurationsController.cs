/*
 * Administrator-only Web API controller that creates, reads, lists, updates and deletes Linux
 * patch scan configurations, and reports which policies use one. Public actions check the request,
 * pass names through DataLocalizedResources, resolve patch group ids through
 * LinuxPatchGroupsController.FindPatchGroupsAsync, and then call a private *InternalAsync helper.
 * Each helper opens its own connection from RepositoryFactory using the connection string read
 * when the controller is built. Add, delete and update run their write inside a committable
 * transaction that is committed only after the write call returns. Repository exceptions become
 * HTTP status codes; any other exception is traced and rethrown.
 */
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
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Nix;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Nix;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect.Nix
{
    using PatchGroup = MELRERO.Data.Protect.Nix.PatchGroup;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>Controller exposing protect linux patch scan configurations to API.</summary>
    [RoutePrefix("v1.0/linux/patch/scanconfigurations")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class LinuxPatchScanConfigurationsController : ApiController
    {
        /// <summary>
        /// IdRouteName names the get-by-id route, and AddAsync passes it to Url.Link to build the
        /// Location header of a created configuration.
        /// </summary>
        internal const string IdRouteName = "v1.0_Linux_Scan_Configuration_Id";
        internal const string RouteName = "v1.0_Linux_Scan_Configuration";
        internal const string UsedByRouteName = "v1.0_Linux_Scan_Configuration_UsedBy";
        /// <summary>
        /// Read once when the controller is constructed and shared by every private helper, each of
        /// which opens a fresh connection with it.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>Creates a linux patch scan configuration.</summary>
        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> AddAsync(LinuxPatchScanConfiguration linuxPatchScanConfiguration, CancellationToken cancellationToken)
        {
            // Everything sits inside the try so that a DuplicateKeyException thrown while saving
            // becomes 409 Conflict instead of an unhandled error.
            try
            {
                // A missing or unreadable body binds as null, so this check must come before
                // ModelState, which may still report valid in that case.
                if (linuxPatchScanConfiguration == null)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                if (!ModelState.IsValid)
                {
                    return BadRequest(ModelState);
                }

                // The name is trimmed and then passed through
                // FromLocalizedLinuxPatchScanTemplateName, so the stored value is what that helper
                // returns, not the raw input; a null name reaches the helper as null.
                linuxPatchScanConfiguration.Name = DataLocalizedResources.FromLocalizedLinuxPatchScanTemplateName(linuxPatchScanConfiguration.Name?.Trim());

                // Stays null when the request names no patch groups, and is passed on as null to
                // the adapter.
                List<PatchGroup> patchGroups = null;
                // Comparing a nullable bool with false is true only when Filter exists and has
                // ids; a null Filter yields null and skips the lookup.
                if (linuxPatchScanConfiguration.Filter?.PatchGroupIdsIsNullOrEmpty == false)
                {
                    // ConfigureAwait(true) resumes on the request context so that Url, ModelState
                    // and User are still usable after the await.
                    var (validPatchGroups, invalidPatchGroupsIds) = await LinuxPatchGroupsController.FindPatchGroupsAsync(linuxPatchScanConfiguration.Filter.PatchGroupIds, _connectionString, cancellationToken)
                                                                                                    .ConfigureAwait(true);
                    // One unknown id rejects the whole request. For example, if ids 3 and 7 are
                    // not found, the message gets "3,7" and nothing is saved.
                    if (invalidPatchGroupsIds.Count > 0)
                    {
                        return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, string.Join(",", invalidPatchGroupsIds)));
                    }

                    patchGroups = validPatchGroups;
                }

                PatchScanConfiguration newConfiguration = await AddInternalAsync(linuxPatchScanConfiguration, patchGroups, cancellationToken).ConfigureAwait(true);

                // The link uses the public Uid (a Guid) because the get-by-id route takes a Guid,
                // not the internal integer Id.
                var locationHeader = Url.Link(IdRouteName, new { id = newConfiguration.Uid });

                return Created(locationHeader, LinuxPatchScanConfiguration.ToModel(newConfiguration, this));
            }
            catch (DuplicateKeyException)
            {
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                // A bare throw keeps the original stack trace after logging, and Web API turns the
                // exception into a server error.
                throw;
            }
        }

        /// <summary>Removes a linux patch scan configuration.</summary>
        /// <param name="id">Id of a linux patch scan configuration to remove.</param>
        [HttpDelete]
        [Route("{id}")]
        public async Task<IHttpActionResult> DeleteAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // Repository exceptions map to responses below: a non-updatable entity gives 400
                // with EntityIsSystem, a missing id gives 404, and a configuration still in use
                // gives 409.
                await DeleteInternalAsync(id, cancellationToken).ConfigureAwait(true);

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NonUpdatableEntityException)
            {
                return BadRequest(Resources.EntityIsSystem);
            }
            catch (NotFoundException)
            {
                return NotFound();
            }
            catch (EntityInUseException)
            {
                return Conflict();
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>Gets a linux patch scan configuration with provided id.</summary>
        /// <param name="id">Id of a linux patch scan configuration to find.</param>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // The repository returns null for an unknown id, which becomes 404 rather than an
                // empty 200.
                var linuxPatchScanConfiguration = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                if (linuxPatchScanConfiguration == null)
                {
                    return NotFound();
                }

                var model = LinuxPatchScanConfiguration.ToModel(linuxPatchScanConfiguration, this);

                return Ok(model);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>Gets a linux patch scan configurations matching the provided filter.</summary>
        [HttpGet]
        [Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindAsync([FromUri] QueryInput query, CancellationToken cancellationToken)
        {
            // Binding errors in the query string are returned before the try, so they are not
            // traced as errors.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                // With no query string at all the parameter can bind as null, and the property
                // reads below would then throw.
                query ??= new QueryInput();

                var name = query.Name?.Trim();
                // An empty or whitespace-only name lists every configuration, filtered only by
                // CreatedByMe; any other name does an exact lookup by name.
                if (string.IsNullOrEmpty(name))
                {
                    var template = await FindAllInternalAsync(query, cancellationToken).ConfigureAwait(true);

                    return Ok(LinuxPatchScanConfiguration.ToResults(template, this));
                }

                // The name is mapped the same way AddAsync and UpdateAsync map it before storing,
                // so a lookup matches the stored form.
                var foundContainer = await FindInternalAsync(DataLocalizedResources.FromLocalizedLinuxPatchScanTemplateName(name), cancellationToken).ConfigureAwait(true);
                if (foundContainer == null)
                {
                    return NotFound();
                }

                // The single match is wrapped in an array so both branches return the same result
                // shape.
                return Ok(LinuxPatchScanConfiguration.ToResults(new[] { foundContainer }, this));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>Gets the policies that use a linux patch scan configuration with provided id.</summary>
        /// <param name="id">Id of a linux patch scan configuration to find.</param>
        [HttpGet]
        [Route("{id}/usedby", Name = UsedByRouteName)]
        public async Task<IHttpActionResult> FindUsedByAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // The configuration is loaded first because the used-by query is keyed on its
                // internal integer Id, and an unknown Guid gives 404 here.
                var linuxPatchScanConfiguration = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                if (linuxPatchScanConfiguration == null)
                {
                    return NotFound();
                }

                var usedBy = await FindUsedByInternalAsync(linuxPatchScanConfiguration.Id, cancellationToken).ConfigureAwait(true);

                return Ok(UsedBy.ToResults(usedBy));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>Updates linux patch scan configuration.</summary>
        /// <param name="id"> Id of a linux patch scan configuration to update.</param>
        /// <param name="linuxPatchScanConfiguration"> LinuxPatchScanConfiguration which is being updated.</param> 
        [HttpPut]
        [Route("{id}")]
        public async Task<IHttpActionResult> UpdateAsync(Guid id, LinuxPatchScanConfigurationPut linuxPatchScanConfiguration, CancellationToken cancellationToken)
        {
            // These checks run before the try, so a null body or invalid model is not traced.
            if (linuxPatchScanConfiguration == null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                // Same name and patch group handling as AddAsync, so an update is rejected on the
                // same unknown ids and stores names in the same form.
                linuxPatchScanConfiguration.Name = DataLocalizedResources.FromLocalizedLinuxPatchScanTemplateName(linuxPatchScanConfiguration.Name?.Trim());

                List<PatchGroup> patchGroups = null;
                if (linuxPatchScanConfiguration.Filter?.PatchGroupIdsIsNullOrEmpty == false)
                {
                    var (validPatchGroups, invalidPatchGroupsIds) = await LinuxPatchGroupsController.FindPatchGroupsAsync(linuxPatchScanConfiguration.Filter.PatchGroupIds, _connectionString, cancellationToken)
                                                                                                    .ConfigureAwait(true);
                    if (invalidPatchGroupsIds.Count > 0)
                    {
                        return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, string.Join(",", invalidPatchGroupsIds)));
                    }

                    patchGroups = validPatchGroups;
                }

                // The Guid from the route selects the row. The body supplies the new values, and
                // related policies are refreshed afterwards.
                await UpdateInternalAsync(id, linuxPatchScanConfiguration, patchGroups, cancellationToken).ConfigureAwait(true);

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (NonUpdatableEntityException)
            {
                return BadRequest(Resources.EntityIsSystem);
            }
            catch (NotFoundException)
            {
                return NotFound();
            }
            catch (DuplicateKeyException)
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
        /// Builds the data object with the caller's identity name; the last adapter argument is
        /// true here and false in UpdateInternalAsync.
        /// </summary>
        private async Task<PatchScanConfiguration> AddInternalAsync(LinuxPatchScanConfiguration patchScanConfiguration, IReadOnlyList<PatchGroup> patchGroups, CancellationToken cancellationToken)
        {
            var newConfiguration = LinuxPatchScanConfigurationsAdapter.Create(patchScanConfiguration, patchGroups, User.Identity.Name, true);

            using (var tx = TransactionFactory.CreateCommittableTransaction())
            {
                using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
                {
                    await connection.OpenAsync(tx, cancellationToken).ConfigureAwait(false);

                    // Save is synchronous and takes the concrete Connection type, hence the cast
                    // from what CreateConnection returns.
                    newConfiguration.Save((Connection)connection);

                    // Commit is reached only if Save did not throw; a DuplicateKeyException from
                    // Save skips it and reaches AddAsync.
                    await tx.CommitAsync().ConfigureAwait(false);
                }
            }

            // The caller reads Uid from this object for the Location header and maps it to the
            // response model.
            return newConfiguration;
        }

        private async Task DeleteInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            using (var transaction = TransactionFactory.CreateCommittableTransaction())
            {
                using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
                {
                    await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

                    var configurationRepository = RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>(connection);

                    // RemoveAsync is the source of the NotFound, NonUpdatableEntity and
                    // EntityInUse exceptions that DeleteAsync translates.
                    await configurationRepository.RemoveAsync(id, cancellationToken).ConfigureAwait(false);

                    await transaction.CommitAsync().ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Read-only, so no transaction is used. When CreatedByMe is set, the current identity name
        /// is passed as a filter; otherwise null is passed.
        /// </summary>
        private async Task<IReadOnlyList<PatchScanConfiguration>> FindAllInternalAsync(QueryInput query, CancellationToken cancellationToken)
        {
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var configurationRepository = RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>(connection);

                return await configurationRepository.FindAllAsync(query.CreatedByMe ? User.Identity.Name : null, cancellationToken)
                                                    .ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the id is unknown; FindAsync and FindUsedByAsync
        /// both rely on that for their 404.
        /// </summary>
        private async Task<PatchScanConfiguration> FindInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var configurationRepository = RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>(connection);

                return await configurationRepository.FindAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Overload keyed by name, called only after the name has been trimmed and mapped through
        /// DataLocalizedResources.
        /// </summary>
        private async Task<PatchScanConfiguration> FindInternalAsync(string name, CancellationToken cancellationToken)
        {
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var configurationRepository = RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>(connection);

                return await configurationRepository.FindAsync(name, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Takes the internal integer Id, not the Guid. The connection is disposed before the
        /// policies are projected into UsedBy entries of type Policy.
        /// </summary>
        private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
        {
            IReadOnlyList<Policy> relatedPolicies;
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var configurationRepository = RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>(connection);

                relatedPolicies = await configurationRepository.FindRelatedPoliciesAsync(id, cancellationToken).ConfigureAwait(false);
            }

            // Each related policy gives one UsedBy entry, so an unused configuration returns an
            // empty array.
            return relatedPolicies.Select(policy => new UsedBy(policy.Name, SummaryType.Policy)).ToArray();
        }

        /// <summary>
        /// Runs in two phases: the update is committed in its own transaction, then a second
        /// connection finds the policies that use this configuration and refreshes them through
        /// PolicyVersion.
        /// </summary>
        private async Task UpdateInternalAsync(Guid id, LinuxPatchScanConfiguration linuxPatchScanConfiguration, IReadOnlyList<PatchGroup> patchGroups, CancellationToken cancellationToken)
        {
            var dataLinuxPatchScanConfiguration = LinuxPatchScanConfigurationsAdapter.Create(linuxPatchScanConfiguration, patchGroups, User.Identity.Name, false);

            using (var transaction = TransactionFactory.CreateCommittableTransaction())
            {
                using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
                {
                    await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

                    var patchScanConfigurationRepository = RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>(connection);

                    await patchScanConfigurationRepository.UpdateAsync(id, dataLinuxPatchScanConfiguration, cancellationToken).ConfigureAwait(false);

                    await transaction.CommitAsync().ConfigureAwait(false);
                }
            }

            // Runs after the commit and outside any transaction. If this phase throws, the
            // configuration change stays committed, and the exception reaches UpdateAsync, where
            // it is traced and rethrown.
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var configurationRepository = RepositoryFactory.Current.CreateInstance<IPatchScanConfigurationRepository>(connection);
                // CancellationToken.None means that once the update is committed, a cancelled
                // request does not stop the lookup of affected policies.
                var relatedPolicies = await configurationRepository.FindRelatedPoliciesAsync(dataLinuxPatchScanConfiguration.Id, System.Threading.CancellationToken.None).ConfigureAwait(false);

                // Passes the Uid of every related policy, so every policy using this configuration
                // is refreshed after an edit.
                await PolicyVersion.UpdatePolicyAsync(relatedPolicies.Select(policy => policy.Uid).ToArray(), connection).ConfigureAwait(false);
            }
        }
    }
}
