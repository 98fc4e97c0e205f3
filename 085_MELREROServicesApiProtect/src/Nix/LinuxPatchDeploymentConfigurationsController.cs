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
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect.Nix
{
    using PatchGroup = MELRERO.Data.Protect.Nix.PatchGroup;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// The Linux Patch Deployment Configurations HTTP API controller.
    /// </summary>
    // api/linux/patch/deploymentconfigurations
    [RoutePrefix("v1.0/linux/patch/deploymentconfigurations")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class LinuxPatchDeploymentConfigurationsController : ApiController
    {
        /// <summary>
        /// The <see cref="PatchDeploymentConfiguration"/> identifier route name.
        /// </summary>
        internal const string IdRouteName = "v1.0_Linux_Deployment_Configuration_Id";

        /// <summary>
        /// The <see cref="PatchDeploymentConfiguration"/> route name.
        /// </summary>
        internal const string RouteName = "v1.0_Linux_Deployment_Configuration";

        /// <summary>
        /// The <see cref="PatchDeploymentConfiguration"/> usedby route name.
        /// </summary>
        internal const string UsedByRouteName = "v1.0_Linux_Deployment_Configuration_UsedBy";

        /// <summary>
        /// The connection string.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        /// <summary>
        /// Adds the asynchronously.
        /// </summary>
        /// <param name="linuxPatchDeploymentConfiguration">The <see cref="LinuxPatchDeploymentConfiguration"/> model.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>Add result.</returns>
        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> AddAsync(LinuxPatchDeploymentConfiguration linuxPatchDeploymentConfiguration, CancellationToken cancellationToken)
        {
            try
            {
                // A missing or unparseable body binds to null, so this check comes before
                // ModelState to give a specific message.
                if (linuxPatchDeploymentConfiguration is null)
                {
                    return BadRequest(Resources.NoInputWasProvided);
                }

                if (!ModelState.IsValid)
                {
                    return BadRequest(ModelState);
                }

                // Set the name. Localize special names if any
                linuxPatchDeploymentConfiguration.Name = DataLocalizedResources.FromLocalizedLinuxPatchDeployConfigurationName(linuxPatchDeploymentConfiguration.Name?.Trim());

                // Find any provided patch groups from the request model
                List<PatchGroup> patchGroups = null;
                // Patch groups are looked up only when Options exists and lists at least one id;
                // otherwise patchGroups stays null and the setting gets no group links.
                if (linuxPatchDeploymentConfiguration.Options is not null && !linuxPatchDeploymentConfiguration.Options.PatchGroupIdsIsNullOrEmpty)
                {
                    // ConfigureAwait(true) keeps the request context, which the later Url.Link and
                    // User access on the controller rely on.
                    var (patchGroupsFound, idsNotFound) = await LinuxPatchGroupsController.FindPatchGroupsAsync(
                        linuxPatchDeploymentConfiguration.Options.PatchGroupIds,
                        _connectionString,
                        cancellationToken).ConfigureAwait(true);

                    // Validate all specified ids were actually found
                    if (idsNotFound.Count > 0)
                    {
                        // Any unknown id rejects the whole request, so a setting is never saved
                        // with only some of the requested groups; the message lists every missing
                        // id, comma separated.
                        return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, string.Join(",", idsNotFound)));
                    }

                    patchGroups = patchGroupsFound;
                }

                // The name has already been mapped from its localized form here, so the stored
                // name is the non-localized one.
                var newConfiguration = await AddInternalAsync(linuxPatchDeploymentConfiguration, patchGroups, cancellationToken).ConfigureAwait(true);

                // The Location header points at the id route, using the Uid (Guid) rather than the
                // numeric Id.
                var link = Url.Link(IdRouteName, new { id = newConfiguration.Uid });

                return Created(link, LinuxPatchDeploymentConfiguration.ToModel(newConfiguration, this));
            }
            catch (DuplicateKeyException)
            {
                // A duplicate key, such as a name already in use, is reported as 409 rather than a
                // server error.
                return Conflict();
            }
            catch (Exception e)
            {
                // Other failures are logged and rethrown with "throw;" so the stack trace is kept.
                Trace.Out().Error(e);

                throw;
            }
        }

        /// <summary>
        /// Deletes the asynchronously.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/>.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns an <see cref="IHttpActionResult"/> instance.</returns>
        [HttpDelete]
        [Route("{id}")]
        public async Task<IHttpActionResult> DeleteAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // The repository raises the exceptions mapped below: a system entry gives 400, an
                // unknown id gives 404, and a setting still used by a policy gives 409.
                await DeleteInternalAsync(id, cancellationToken).ConfigureAwait(true);

                return StatusCode(System.Net.HttpStatusCode.NoContent);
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
            catch (Exception e)
            {
                Trace.Out().Error(e);

                throw;
            }
        }

        /// <summary>
        /// Find the deployment configurations.
        /// </summary>
        /// <param name="query">Query filter.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns a <see cref="Results{LinuxPatchDeploymentConfiguration}"/> instance.</returns>
        [HttpGet]
        [Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindAsync([FromUri]QueryInput query, CancellationToken cancellationToken)
        {
            // Validate input
            if (!ModelState.IsValid)
            {
                // ModelState is checked before the null query is replaced, so invalid query-string
                // values are rejected first.
                return BadRequest(ModelState);
            }

            try
            {
                // With no query string at all, Web API can bind null; an empty QueryInput means no
                // name filter and CreatedByMe false.
                query ??= new QueryInput();

                var name = query.Name?.Trim();
                // A blank or whitespace-only name is treated as no filter and returns every
                // setting.
                if (string.IsNullOrEmpty(name))
                {
                    // Go to the database to grab all definition deployment configurations
                    var resultsAll = await FindAllInternalAsync(query, cancellationToken).ConfigureAwait(true);

                    return Ok(LinuxPatchDeploymentConfiguration.ToResults(resultsAll, this));
                }

                // The name lookup returns at most one match, which is still wrapped in the same
                // Results shape as the full list.
                var result = await FindInternalAsync(DataLocalizedResources.FromLocalizedLinuxPatchDeployConfigurationName(name), cancellationToken).ConfigureAwait(true);
                if (result is null)
                {
                    return NotFound();
                }

                return Ok(LinuxPatchDeploymentConfiguration.ToResults(new[] { result }, this));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);

                throw;
            }
        }

        /// <summary>
        /// Find the deployment configuration by identifier.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/>.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns a <see cref="LinuxPatchDeploymentConfiguration"/> instance.</returns>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                var result = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                if (result is null)
                {
                    return NotFound();
                }

                var model = LinuxPatchDeploymentConfiguration.ToModel(result, this);

                return Ok(model);
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);

                throw;
            }
        }

        /// <summary>
        /// Finds the result Data asynchronously.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/>.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns a <see cref="Results{LinuxPatchDeploymentConfiguration}"/> instance.</returns>
        [HttpGet]
        [Route("{id}/usedby", Name = UsedByRouteName)]
        public async Task<IHttpActionResult> FindUsedByAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // The Guid is resolved first because related policies are looked up by the
                // internal integer Id, and an unknown Guid gives 404.
                var result = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                if (result is null)
                {
                    return NotFound();
                }

                var used = await FindUsedByInternalAsync(result.Id, cancellationToken).ConfigureAwait(true);

                return Ok(UsedBy.ToResults(used));
            }
            catch (Exception e)
            {
                Trace.Out().Error(e);

                throw;
            }
        }

        /// <summary>
        /// Updates the asynchronously.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/>.</param>
        /// <param name="linuxPatchDeploymentConfiguration">The <see cref="LinuxPatchDeploymentConfigurationPut"/> model.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>Add result.</returns>
        [HttpPut]
        [Route("{id}")]
        public async Task<IHttpActionResult> UpdateAsync(Guid id, LinuxPatchDeploymentConfigurationPut linuxPatchDeploymentConfiguration, CancellationToken cancellationToken)
        {
            // Validation runs outside the try, so these early returns are not logged by the
            // catch-all.
            if (linuxPatchDeploymentConfiguration is null)
            {
                return BadRequest(Resources.NoInputWasProvided);
            }

            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            try
            {
                // Set the name. Localize special names if any
                linuxPatchDeploymentConfiguration.Name = DataLocalizedResources.FromLocalizedLinuxPatchDeployConfigurationName(linuxPatchDeploymentConfiguration.Name?.Trim());

                // Find any provided patch groups from the request model
                List<PatchGroup> patchGroups = null;
                // A PUT with no Options or no ids leaves patchGroups null, and the adapter then
                // stores the setting with no group links.
                if (linuxPatchDeploymentConfiguration.Options is not null && !linuxPatchDeploymentConfiguration.Options.PatchGroupIdsIsNullOrEmpty)
                {
                    var (patchGroupsFound, idsNotFound) = await LinuxPatchGroupsController.FindPatchGroupsAsync(
                        linuxPatchDeploymentConfiguration.Options.PatchGroupIds,
                        _connectionString,
                        cancellationToken).ConfigureAwait(true);

                    // Validate all specified ids were actually found
                    if (idsNotFound.Count > 0)
                    {
                        return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidIdInput_1, string.Join(",", idsNotFound)));
                    }

                    patchGroups = patchGroupsFound;
                }

                // The Guid in the route, not any value in the body, selects the record to update.
                await UpdateInternalAsync(id, linuxPatchDeploymentConfiguration, patchGroups, cancellationToken).ConfigureAwait(true);

                return StatusCode(System.Net.HttpStatusCode.NoContent);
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
            catch (Exception e)
            {
                Trace.Out().Error(e);

                throw;
            }
        }

        /// <summary>
        /// Adds the Data asynchronously.
        /// </summary>
        /// <param name="patchDeploymentConfiguration">The <see cref="PatchDeploymentConfiguration"/>.</param>
        /// <param name="patchGroups">A <see cref="IReadOnlyList{PatchGroup}"/> object.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns a <see cref="PatchDeploymentConfiguration"/> instance.</returns>
        private async Task<PatchDeploymentConfiguration> AddInternalAsync(LinuxPatchDeploymentConfiguration patchDeploymentConfiguration, IReadOnlyList<PatchGroup> patchGroups, CancellationToken cancellationToken)
        {
            // The current user is recorded as creator; the adapter builds the entity before any
            // connection is opened.
            var newConfiguration = LinuxPatchDeploymentConfigurationsAdapter.Create(patchDeploymentConfiguration, patchGroups, User.Identity.Name);

            using CommittableTransaction transaction = TransactionFactory.CreateCommittableTransaction();
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                // The connection is enlisted in the transaction, so Save is rolled back if
                // disposal happens before Commit.
                await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

                newConfiguration.Save((Connection)connection);
                // If Save throws, Commit is skipped and disposing the transaction rolls the insert
                // back.
                await transaction.CommitAsync().ConfigureAwait(false);
            }

            return newConfiguration;
        }

        /// <summary>
        /// Deletes the database asynchronously.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/>.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result.</returns>
        private async Task DeleteInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            using CommittableTransaction transaction = TransactionFactory.CreateCommittableTransaction();
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

                // The removal is committed only if RemoveAsync returns normally; its exceptions
                // leave the transaction uncommitted.
                var repo = RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>(connection);
                await repo.RemoveAsync(id, cancellationToken).ConfigureAwait(false);

                await transaction.CommitAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Finds the results Data asynchronously.
        /// </summary>
        /// <param name="query">Query filter.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns a <see cref="IReadOnlyList{PatchDeploymentConfiguration}"/> instance.</returns>
        /// <remarks>GET api/linux/patch/deploymentconfigurations/.</remarks>
        private async Task<IReadOnlyList<PatchDeploymentConfiguration>> FindAllInternalAsync(QueryInput query, CancellationToken cancellationToken)
        {
            using var connection = RepositoryFactory.Current.CreateConnection(_connectionString);
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

            var repo = RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>(connection);
            // CreatedByMe restricts the results to settings whose creator is the calling user;
            // null means all creators.
            return await repo.FindAllAsync(query.CreatedByMe ? User.Identity.Name : null, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Finds the result Data asynchronously by id.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/>.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns a <see cref="PatchDeploymentConfiguration"/> instance.</returns>
        /// <remarks>GET api/linux/patch/deploymentconfigurations/{id}.</remarks>
        private async Task<PatchDeploymentConfiguration> FindInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            using var connection = RepositoryFactory.Current.CreateConnection(_connectionString);
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

            var repo = RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>(connection);
            return await repo.FindAsync(id, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Finds the result Data asynchronously.
        /// </summary>
        /// <param name="name">Name.</param>
        /// <param name="cancellationToken">Task cancellation object.</param>
        /// <returns>An asynchronous result that returns a <see cref="PatchDeploymentConfiguration"/> instance.</returns>
        /// <remarks>GET api/linux/patch/deploymentconfigurations/.</remarks>
        private async Task<PatchDeploymentConfiguration> FindInternalAsync(string name, CancellationToken cancellationToken)
        {
            using var connection = RepositoryFactory.Current.CreateConnection(_connectionString);
            await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

            var repo = RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>(connection);
            return await repo.FindAsync(name, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Finds the used by asynchronously.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// An asynchronous result that returns a <see cref="UsedBy"/> instance.
        /// </returns>
        private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
        {
            IReadOnlyList<Policy> policies;
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                var repo = RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>(connection);
                policies = await repo.FindRelatedPoliciesAsync(id, cancellationToken).ConfigureAwait(false);
            }

            // Each related policy becomes one UsedBy entry carrying only its name and the Linux
            // deployment summary type.
            return policies.Select(
                policy => new UsedBy(
                    policy.Name,
                    SummaryType.LinuxPatchDeploymentConfiguration))
                .ToArray();
        }

        /// <summary>
        /// Updates the databases the asynchronously.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="linuxPatchDeploymentConfiguration">The linux patch deployment configuration.</param>
        /// <param name="patchGroups">A <see cref="IReadOnlyList{PatchGroup}"/> object.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        /// An asynchronous result.
        /// </returns>
        private async Task UpdateInternalAsync(Guid id, LinuxPatchDeploymentConfiguration linuxPatchDeploymentConfiguration, IReadOnlyList<PatchGroup> patchGroups, CancellationToken cancellationToken)
        {
            // The entity built here also has User.Identity.Name set as its creator.
            var dataLinuxPatchDeploymentConfiguration = LinuxPatchDeploymentConfigurationsAdapter.Create(linuxPatchDeploymentConfiguration, patchGroups, User.Identity.Name);

            Guid[] policiesToUpdate;
            // The update is committed before related policies are refreshed, so a failure in the
            // refresh does not undo the saved change.
            using (CommittableTransaction transaction = TransactionFactory.CreateCommittableTransaction())
            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(transaction, cancellationToken).ConfigureAwait(false);

                var repo = RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>(connection);
                await repo.UpdateAsync(id, dataLinuxPatchDeploymentConfiguration, cancellationToken).ConfigureAwait(false);

                await transaction.CommitAsync().ConfigureAwait(false);
            }

            using (var connection = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

                // The lookup uses dataLinuxPatchDeploymentConfiguration.Id from the adapter-built
                // object rather than the route Guid, and CancellationToken.None means a cancelled
                // request does not stop the policy refresh.
                var relatedPolicies = await RepositoryFactory.Current.CreateInstance<IPatchDeploymentConfigurationRepository>(connection).FindRelatedPoliciesAsync(dataLinuxPatchDeploymentConfiguration.Id, CancellationToken.None).ConfigureAwait(false);
                policiesToUpdate = relatedPolicies.Select(policy => policy.Uid).ToArray();
                // Policies are refreshed outside any transaction and after the commit, so they
                // read the updated setting.
                await PolicyVersion.UpdatePolicyAsync(policiesToUpdate, connection).ConfigureAwait(false);
            }
        }
    }
}
