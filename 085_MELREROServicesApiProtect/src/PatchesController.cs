/*
 * Exposes approved patches to administrators as vulnerability results. When no bulletin, KB or CVE
 * filter is given, the collection route pages through all approved bulletins; otherwise it
 * resolves the filters into bulletin and KB keys and loads only the matching patches. The id route
 * loads one patch. Every lookup opens its own repository connection from the configured connection
 * string. The filtered path first checks the console configuration, so missing patch content
 * surfaces as 409 Conflict rather than an empty result.
 */
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CatalogData;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Console;
using MELRERO.Data.Protect.Patches;
using MELRERO.Data.Protect.Policies;
using MELRERO.Data.Services;
using MELRERO.Services.Api.Protect.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    [RoutePrefix("v1.0/patches")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class PatchesController : ApiController
    {
        internal const string IdRouteName = "v1.0_Patches_Id";
        internal const string RouteName = "v1.0_Patches";
        /// <summary>
        /// Read when the controller is constructed and used by the instance lookups; the static
        /// helpers take the string as a parameter instead.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        [HttpGet, Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindAsync([FromUri] BulletinKBCveInput bulletinKBCveInput, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // A request with no query string can bind to null, in which case a default input is
            // used.
            BulletinKBCveInput actualQuery = bulletinKBCveInput ?? new BulletinKBCveInput();

            try
            {
                // Only when all three filters are absent does the request page through every
                // approved bulletin using the caller's Count and Start.
                if (actualQuery.KBs == null && actualQuery.BulletinIds == null && actualQuery.Cves == null)
                {
                    IReadOnlyList<Vulnerability> approvedBulletins = await FindInternalAllAsync(actualQuery, cancellationToken)
                        .ConfigureAwait(true);

                    return Ok(BulletinKBCveMapping.ToResults(approvedBulletins, null, actualQuery, this, RouteName));
                }

                // Filtered searches ignore the caller's paging: Count is forced to
                // QueryInput.MaxCount and Start is cleared, and this adjusted query is what
                // ToResults receives below.
                actualQuery.Count = QueryInput.MaxCount;
                actualQuery.Start = null;
                (IReadOnlyList<BulletinKBKey> specification, IReadOnlyList<string> unknownIds) =
                    await BulletinKbSpecificationBuilder.CreateBulletinKbSpecAsync(
                        actualQuery.BulletinIdItems,
                        actualQuery.KBItems,
                        actualQuery.CveItems,
                        cancellationToken).ConfigureAwait(true);

                // Ids the builder could not resolve fail the whole request with 400 when
                // ErrorPolicy is left at its default value. Under any other policy the search goes
                // on with the resolved keys, and the unknown ids are passed to the results.
                if (unknownIds.Count > 0 && actualQuery.ErrorPolicy == default(ErrorPolicy))
                {
                    return BadRequest(string.Format(CultureInfo.CurrentCulture, Properties.Resources.InvalidIdInput_1, String.Join(",", unknownIds)));
                }

                IReadOnlyList<Vulnerability> filteredBulletins = await FindVulnerabilitiesAsync(
                    this,
                    _connectionString,
                    actualQuery.Count,
                    actualQuery.Start,
                    specification,
                    cancellationToken).ConfigureAwait(true);

                return Ok(BulletinKBCveMapping.ToResults(filteredBulletins, unknownIds, actualQuery, this, RouteName));
            }
            catch (ContentNotLoadedException ex)
            {
                // Raised by the static FindInternalAsync when patch content has not been loaded,
                // and mapped to 409 Conflict with its message.
                return this.Conflict(ex.Message);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        [HttpGet, Route("{id}", Name = IdRouteName)]
        public async Task<IHttpActionResult> FindAsync(int id, CancellationToken cancellationToken)
        {
            try
            {
                // A missing patch gives 404; a found one is converted through
                // Vulnerability.ToPatchAsync with this controller.
                ApprovedPatch policy = await FindInternalAsync(id, cancellationToken).ConfigureAwait(true);

                if (policy == null)
                {
                    return NotFound();
                }

                Vulnerability approvedBulletin = await Vulnerability.ToPatchAsync(this, policy, cancellationToken).ConfigureAwait(true);

                return Ok(approvedBulletin);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Loads the approved patches matching the given bulletin and KB keys, then converts them
        /// to vulnerabilities. An empty match returns an empty array without calling the converter.
        /// The controller and connection string come in as parameters rather than from instance
        /// state.
        /// </summary>
        internal static async Task<IReadOnlyList<Vulnerability>> FindVulnerabilitiesAsync(
            ApiController controller,
            string connectionString,
            int? paginationCount,
            int? paginationStart,
            IReadOnlyList<BulletinKBKey> bulletinKbKeys,
            CancellationToken cancellationToken)
        {
            IReadOnlyList<ApprovedPatch> approvedBulletins = await FindInternalAsync(
                    connectionString,
                    paginationCount,
                    paginationStart,
                    bulletinKbKeys,
                    cancellationToken)
                .ConfigureAwait(false);

            if (approvedBulletins.Count == 0)
            {
                return Array.Empty<Vulnerability>();
            }

            return await Vulnerability.ToVulnerabilitiesAsync(
                    controller,
                    approvedBulletins,
                    cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Unfiltered path: reads one page of approved patches by Count and Start and closes the
        /// connection before conversion. An empty page returns an empty array.
        /// </summary>
        private async Task<IReadOnlyList<Vulnerability>> FindInternalAllAsync(
            QueryInput queryInput,
            CancellationToken cancellationToken)
        {
            IReadOnlyList<ApprovedPatch> patches;

            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                IBulletinRepository repo = RepositoryFactory.Current.CreateInstance<IBulletinRepository>(conn);
                patches = await repo.FindAsync(queryInput.Count, queryInput.Start, cancellationToken).ConfigureAwait(false);
            }

            if (patches.Count == 0)
            {
                return Array.Empty<Vulnerability>();
            }

            return await Vulnerability.ToVulnerabilitiesAsync(
                    this,
                    patches,
                    cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Returns whatever the bulletin repository finds for the id; the caller treats null as not
        /// found.
        /// </summary>
        private async Task<ApprovedPatch> FindInternalAsync(
            int id,
            CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                IBulletinRepository repo = RepositoryFactory.Current.CreateInstance<IBulletinRepository>(conn);
                return await repo.FindAsync(id, cancellationToken).ConfigureAwait(false);
            }
        }

        private static async Task<IReadOnlyList<ApprovedPatch>> FindInternalAsync(
            string connectionString,
            int? paginationCount,
            int? paginationStart,
            IReadOnlyList<BulletinKBKey> bulletinKbKeys,
            CancellationToken cancellationToken)
        {
            using (IRepositoryConnection conn = RepositoryFactory.Current.CreateConnection(connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                IConsoleConfigurationRepository readRepo = RepositoryFactory.Current.CreateInstance<IConsoleConfigurationRepository>(conn);
                ConsoleConfiguration consoleConfiguration = await readRepo.FindAsync(
                        STEnvironment.ConsoleId,
                        cancellationToken)
                    .ConfigureAwait(false);

                // Patch content counts as not loaded when no configuration exists for this console
                // or its Windows patch XML version is 0.0.0.0. The exception carries the localized
                // ContentNotLoaded message, and the collection action turns it into 409.
                if (consoleConfiguration == null || consoleConfiguration.WindowsPatchXmlVersion == new Version(0, 0, 0, 0))
                {
                    throw new ContentNotLoadedException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.ContentNotLoaded_1, Properties.Resources.WindowsPatch));
                }

                // Each key becomes a bulletin and KB pair. An empty key list skips the bulletin
                // query and returns an empty array, although the content check above has already
                // run.
                IdPair<string, string>[] idPairs = bulletinKbKeys.Select(item => IdPair.Create(item.Bulletin, item.KB)).ToArray();

                if (idPairs.Length > 0)
                {
                    IBulletinRepository repo = RepositoryFactory.Current.CreateInstance<IBulletinRepository>(conn);
                    return await repo.FindAsync(paginationCount, paginationStart, idPairs, cancellationToken).ConfigureAwait(false);
                }

                return Array.Empty<ApprovedPatch>();
            }
        }
    }
}
