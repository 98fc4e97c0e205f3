using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.AgentPolicy;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// Provides access to list of product level groups.
    /// </summary>
    [RoutePrefix("v1.0/patch/productlevelgroups")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class ProductLevelGroupsController : ApiController
    {
        /// <summary>
        /// Gets the product level group with the specified identifier.
        /// </summary>
        /// <param name="id">Identifier of the product level group.</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <response code="200">
        /// The OK (200) status code indicates that the product level group with the
        /// specified is identifier is successfully found.
        /// </response>
        /// <response code="401">
        /// The Unauthorized (401) status code indicates that the request has not been
        /// applied because it lacks valid authentication credentials for the requested
        /// resource.
        /// </response>
        /// <response code="404">
        /// The Not Found (404) status code indicates that the origin server did not find
        /// a current representation for the resource or is not willing to disclose that
        /// one exists. The 404 status code does not indicate whether the lack of
        /// representation is temporary or permanent.
        /// </response>
        /// <response code="500">
        /// The Internal Server Error (500) status code indicates that the server
        /// encountered an unexpected condition that prevented it from fulfilling the
        /// requestâ€™s expectations.
        /// </response>
        /// <remarks>This endpoint supports GET method.</remarks>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(int id, CancellationToken cancellationToken)
        {
            // Exceptions are logged and then rethrown with the original stack, so the framework
            // still produces the 500 response.
            try
            {
                var group = await FindInternalAsync(id, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: true);
                // A null result from the repository is the only signal for an unknown identifier.
                if (group == null)
                {
                    return NotFound(); // 404
                }

                return Ok(ProductLevelGroup.ToModel(group, this)); // 200
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the list of product level groups created by the authenticated user.
        /// </summary>
        /// <param name="query">
        /// Determines which product level groups are returned. If the value specified for
        /// <see cref="QueryInput.CreatedByMe"/> is <see langword="true"/>, the method
        /// returns product level groups that are created by the authenticated user.
        /// Otherwise, the method returns all product level groups.
        /// </param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <response code="200">
        /// The OK (200) status code indicates that the product level groups are
        /// successfully returned.
        /// </response>
        /// <response code="400">
        /// The Bad Request (400) status code indicates that the request could not be
        /// understood by the server due to malformed syntax. The client SHOULD NOT repeat
        /// the request without modifications.
        /// </response>
        /// <response code="401">
        /// The Unauthorized (401) status code indicates that the request has not been
        /// applied because it lacks valid authentication credentials for the requested
        /// resource.
        /// </response>
        /// <response code="500">
        /// The Internal Server Error (500) status code indicates that the server
        /// encountered an unexpected condition that prevented it from fulfilling the
        /// requestâ€™s expectations.
        /// </response>
        /// <remarks>This endpoint supports GET method.</remarks>
        [HttpGet, Route]
        public async Task<IHttpActionResult> FindAsync([FromUri] QueryInput query,
            CancellationToken cancellationToken)
        {
            // Model binding errors on the query string are reported before any identity or
            // database work starts.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState); // 400
            }

            try
            {
                // The cast assumes Windows authentication; any other identity type throws
                // InvalidCastException, which is logged and rethrown.
                var identity = (System.Security.Principal.WindowsIdentity)User.Identity;
                // The run-as context must stay alive until the query finishes, because the
                // "created by me" filter reads its identity.
                using (var runAs = RunAsContext.Create(identity, Request.IsLocal(), null))
                {
                    // An absent query string binds to null, and a default QueryInput means
                    // CreatedByMe is false, so all groups are returned.
                    var groups = await FindInternalAsync(runAs, query ?? new QueryInput(),
                        cancellationToken).ConfigureAwait(continueOnCapturedContext: true);
                    return Ok(ProductLevelGroup.ToResults(groups, this)); // 200
                }
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Gets the list of policies that use the product level group with the specified
        /// identifier.
        /// </summary>
        /// <param name="id">Identifier of the product level group.</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        /// <response code="200">
        /// The OK (200) status code indicates that the policies that use product level
        /// group with the specified identifier are successfully found.
        /// </response>
        /// <response code="401">
        /// The Unauthorized (401) status code indicates that the request has not been
        /// applied because it lacks valid authentication credentials for the requested
        /// resource.
        /// </response>
        /// <response code="404">
        /// The Not Found (404) status code indicates that the origin server did not find
        /// a current representation for the resource or is not willing to disclose that
        /// one exists. The 404 status code does not indicate whether the lack of
        /// representation is temporary or permanent.
        /// </response>
        /// <response code="500">
        /// The Internal Server Error (500) status code indicates that the server
        /// encountered an unexpected condition that prevented it from fulfilling the
        /// requestâ€™s expectations.
        /// </response>
        /// <remarks>This endpoint supports GET method.</remarks>
        [HttpGet]
        [Route("{id}/usedby", Name = UsedByRouteName)]
        public async Task<IHttpActionResult> FindUsedByAsync(int id,
            CancellationToken cancellationToken)
        {
            try
            {
                // The group lookup runs first so an unknown identifier gives 404 instead of an
                // empty 200 list.
                var group = await FindInternalAsync(id, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: true);
                if (group == null)
                {
                    return NotFound(); // 404
                }

                // This opens a second connection, so a group deleted between the two lookups can
                // still yield an empty list.
                var policies = await FindUsedByInternalAsync(id, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: true);
                return Ok(UsedBy.ToResults(policies)); // 200
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Route names are referenced by link generation, so renaming them breaks generated URLs.
        /// </summary>
        internal const string IdRouteName = "v1.0_ProductLevelGroups_Id";
        internal const string UsedByRouteName = "v1.0_ProductLevelGroups_UsedBy";

        private readonly string _connectionString;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductLevelGroupsController"/>
        /// class.
        /// </summary>
        public ProductLevelGroupsController()
        {
            // Each controller instance reads the connection string once, when Web API creates it
            // per request.
            _connectionString = DatabaseConfiguration.ConnectionString;
        }

        /// <summary>
        /// Shared lookup so other code can find a group without creating a controller; returns null
        /// when the identifier is unknown.
        /// </summary>
        internal static async Task<ServicePackGroup> FindAsync(int id, string connectionString,
            CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn =
                RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(
                    continueOnCapturedContext: false);
                return await RepositoryFactory.Current
                    .CreateInstance<IServicePackGroupRepository>(conn)
                    .FindAsync(id, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
            }
        }

        private Task<ServicePackGroup> FindInternalAsync(int id, CancellationToken cancellationToken)
            => FindAsync(id, _connectionString, cancellationToken);

        private async Task<IReadOnlyCollection<ServicePackGroup>> FindInternalAsync(
            RunAsContext runAsContext, QueryInput queryInput, CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn =
                RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(
                    continueOnCapturedContext: false);
                var repo = RepositoryFactory.Current.CreateInstance<IServicePackGroupRepository>(conn);
                // The filter uses the run-as identity, which may differ from the caller when
                // stored network credentials or the service account apply.
                if (queryInput.CreatedByMe)
                {
                    return await repo.FindAsync(runAsContext.RunAsIdentity.User, cancellationToken)
                        .ConfigureAwait(continueOnCapturedContext: false);
                }
                else
                {
                    return await repo.FindAllAsync(cancellationToken)
                        .ConfigureAwait(continueOnCapturedContext: false);
                }
            }
        }

        private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn =
                RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(
                    continueOnCapturedContext: false);
                var policies = await RepositoryFactory.Current
                    .CreateInstance<IServicePackGroupRepository>(conn)
                    .FindRelatedPoliciesAsync(id, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: false);
                // Every related policy is reported with the agent policy summary type.
                return policies.Select(policy => new UsedBy(policy.Name, SummaryType.Policy)).ToArray();
            }
        }
    }
}
