/*
 * Serves read-only HTTP endpoints under v1.0/asset/scantemplates: look up one asset scan template
 * by Guid, list templates with paging and filters, and list the favorites and policies that refer
 * to a template. Each public action hands off to a private helper. The helper opens its own
 * connection through RepositoryFactory.Current, queries IAssetScanTemplateRepository and disposes
 * the connection before the entity is mapped to an API model. The usedby action first resolves the
 * template by Guid, then looks up references by the entity's integer Id. Every action traces any
 * exception and rethrows it, so the framework's error handling still runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects.Scans;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Protect.Scans;
using MELRERO.Services.Api.Protect.Models;
using AssetScanTemplate = MELRERO.Services.Api.Protect.Models.AssetScanTemplate;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    /// <summary>
    /// The authorize attribute admits only members of the Windows built-in Administrators role, and
    /// it applies to every action in the controller.
    /// </summary>
    [RoutePrefix("v1.0/asset/scantemplates")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed class AssetScanTemplatesController : ApiController
    {
        /// <summary>
        /// Route names let links to these actions be generated by name rather than by URL template.
        /// </summary>
        internal const string IdRouteName = "v1.0_AssetScanTemplates_Id";

        internal const string RouteName = "v1.0_AssetScanTemplates";

        internal const string UsedByRouteName = "v1.0_AssetScanTemplate_UsedBy";

        /// <summary>
        /// Read once per controller instance, which Web API creates per request, so every helper in
        /// a request uses the same connection string.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync
            (Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // Resumes on the captured request context, unlike the data helpers, whose awaits
                // use ConfigureAwait(false).
                var assetScanTemplate = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                // A missing template becomes a 404 rather than an empty 200 body.
                if (null == assetScanTemplate)
                    return NotFound();

                var model = await AssetScanTemplate
                    .ToModelAsync(assetScanTemplate, this, cancellationToken).ConfigureAwait(true);
                return Ok(model);
            }
            catch (Exception er)
            {
                // A bare throw keeps the original stack trace after logging.
                Trace.Out().Error(er);
                throw;
            }
        }

        [HttpGet]
        [Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindAsync
            ([FromUri] QueryInput query, CancellationToken cancellationToken)
        {
            // Binding or validation errors in the query string return 400 before any database work
            // is done.
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            try
            {
                // A request with no query parameters can bind query as null, so a default
                // QueryInput supplies the Count, Start, CreatedByMe and Name values used below.
                var actualQuery = query ?? new QueryInput();

                // Normalize against potential localized AST names.
                actualQuery.Name = (actualQuery.Name?.Trim()).FromLocalizedAssetScanTemplateName();

                var queryResult = await FindInternalAsync(actualQuery, cancellationToken).ConfigureAwait(true);

                var results = await AssetScanTemplate
                    .ToModelAsync(queryResult, actualQuery, this, cancellationToken).ConfigureAwait(true);
                return Ok(results);
            }
            catch (Exception er)
            {
                Trace.Out().Error(er);
                throw;
            }
        }

        [HttpGet]
        [Route("{id}/usedby", Name = UsedByRouteName)]
        public async Task<IHttpActionResult> FindUsedByAsync
            (Guid id, CancellationToken cancellationToken)
        {
            try
            {
                var assetScanTemplate = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);
                if (null == assetScanTemplate)
                    return NotFound();

                // The usedby lookup takes the entity's integer Id, not the Guid from the route.
                var usedBy = await FindUsedByInternalAsync(assetScanTemplate.Id, cancellationToken).ConfigureAwait(true);
                return Ok(UsedBy.ToResults(usedBy));
            }
            catch (Exception er)
            {
                Trace.Out().Error(er);
                throw;
            }
        }

        /// <summary>
        /// Count and Start pass straight through for paging. When CreatedByMe is set, the caller's
        /// identity name is passed as the creator argument; otherwise null is passed.
        /// </summary>
        private async Task<IReadOnlyList<MELRERO.Data.Protect.Scans.AssetScanTemplate>> FindInternalAsync
            (QueryInput query, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                return await RepositoryFactory.Current.CreateInstance<IAssetScanTemplateRepository>(conn)
                    .FindAsync
                    (
                        query.Count, query.Start,
                        query.CreatedByMe ? User.Identity.Name : null,
                        query.Name, cancellationToken
                    ).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Returns whatever the repository yields for the Guid, which the actions treat as not
        /// found when it is null. The connection is disposed before the method returns.
        /// </summary>
        private async Task<MELRERO.Data.Protect.Scans.AssetScanTemplate> FindInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            MELRERO.Data.Protect.Scans.AssetScanTemplate assetScanTemplate;
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                assetScanTemplate = await RepositoryFactory.Current.CreateInstance<IAssetScanTemplateRepository>(conn)
                    .FindAsync(id, cancellationToken).ConfigureAwait(false);
            }
            return assetScanTemplate;
        }

        /// <summary>
        /// Both reference queries share one open connection. Favorites come from
        /// FindEntitiesAffectedByDeleteAsync and policies from FindRelatedPoliciesAsync.
        /// </summary>
        private async Task<UsedBy[]> FindUsedByInternalAsync(int id, CancellationToken cancellationToken)
        {
            IReadOnlyList<Data.Protect.INamedEntity> favorites;
            IReadOnlyList<Policy> policies;
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);
                var repository = RepositoryFactory.Current.CreateInstance<IAssetScanTemplateRepository>(conn);
                favorites = await repository.FindEntitiesAffectedByDeleteAsync(id, cancellationToken).ConfigureAwait(false);
                policies = await repository.FindRelatedPoliciesAsync(id, cancellationToken).ConfigureAwait(false);
            }

            // Favorites come first, then policies, each tagged with its SummaryType. For example,
            // two favorites and one policy give a three-element array whose last entry is the
            // policy.
            return favorites.Select(favorite => new UsedBy(favorite.Name, SummaryType.FavoriteLink))
                .Concat(policies.Select(policy => new UsedBy(policy.Name, SummaryType.Policy)))
                .ToArray();
        }
    }
}
