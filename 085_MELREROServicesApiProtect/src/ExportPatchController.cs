/*
 * Serves a bookmark-paged export of Windows patch assessments to administrators. Each request
 * reads machine-state keys and result records after the bookmark from IPatchExportRepository and
 * builds a detected-patch model from them. PatchExporter then turns that model into results, which
 * are mapped to Assessment models with their scan configurations. The response carries a "next"
 * link whose bookmark is the highest machine-state Version returned, so the client resumes after
 * the last state it received.
 */
using System;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.Data;
using MELRERO.Data.Configuration;
using MELRERO.Data.Services.ImportExport;
using MELRERO.Engines.ResultEntities.Patch;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Models.Export;
using MELRERO.Services.Export.Patch;

namespace MELRERO.Services.Api.Protect
{
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    [RoutePrefix("v1.0/export/patch/windows")]
    [WindowsBuiltInRoleAuthorize(WindowsBuiltInRole.Administrator)]
    public sealed class ExportPatchController : ApiController
    {
        internal const string BookMarkRouteName = "v1.0_ExportWindowsPatch_Bookmark";

        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;

        [HttpGet]
        [Route(Name = BookMarkRouteName)]
        public async Task<IHttpActionResult> FindAsync
            ([FromUri] BookmarkQueryInput query, CancellationToken cancellationToken)
        {
            if (!ModelState.IsValid)
                return BadRequest(ModelState);

            // A request with no query parameters can bind query as null; the defaults then supply
            // bookmark, count and date filter.
            var actualQuery = query ?? new BookmarkQueryInput();

            try
            {
                var (assessmentExports, nextBookmark) = await FindInternalAsync
                        (actualQuery.Bookmark, actualQuery.Count, actualQuery.OnOrAfter, cancellationToken)
                    .ConfigureAwait(true);

                // The next link reuses this route with the bookmark, count and date filter, so the
                // next page keeps the same query.
                var nextLink = new Link(Url.Link(BookMarkRouteName, new
                {
                    bookmark = nextBookmark,
                    count = actualQuery.Count,
                    onOrAfter = actualQuery.OnOrAfter?.ToString("o")
                }));
                // The response wraps the assessments together with a link collection holding only
                // "next".
                var results = Results.Create(assessmentExports, new Links { { "next", nextLink } });
                return Ok(results);
            }
            catch (Exception er)
            {
                Trace.Out().Error(er);
                throw;
            }
        }

        /// <summary>
        /// One connection stays open for the repository reads. PatchExporter receives the
        /// connection string, not this connection.
        /// </summary>
        private async Task<(Assessment[] assessmentExports, ulong nextBookmark)> FindInternalAsync
        (ulong bookmark, int count, DateTime? recordedOnOrAfter, CancellationToken cancellationToken)
        {
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(false);

                // The query asks only for Windows customization and Windows scan result documents,
                // filtered by the optional recorded-on-or-after date.
                var (machineStateKeys, resultImportExports) = await RepositoryFactory.Current
                    .CreateInstance<IPatchExportRepository>(conn)
                    .FindAsync
                    (
                        new Bookmark(bookmark, count), 1,
                        new[]
                        {
                            ResultDocumentType.WindowsCustomizationResult,
                            ResultDocumentType.WindowsScanResult
                        },
                        recordedOnOrAfter, cancellationToken
                    ).ConfigureAwait(false);

                var detectedPatchModel = await RepositoryFactory.Current
                        .CreateInstance<Data.Protect.Patches.Results.IDetectedPatchRepository>(conn)
                        .FindModelAsync(machineStateKeys, resultImportExports, cancellationToken)
                        .ConfigureAwait(false);

                // With no model, an empty page is returned along with the incoming bookmark, so
                // the next link repeats the same position until new data arrives.
                if (null == detectedPatchModel)
                    return (Array.Empty<Assessment>(), bookmark);

                var patchResultData = new PatchResultDataAdapter(detectedPatchModel);
                var exporter = 
                    new PatchExporter(patchResultData, resultImportExports, _connectionString);

                // Scan configurations are fetched before export because each exported DTO is
                // mapped to an Assessment with them.
                var assessmentConfigurations =
                    await exporter.FindScanConfigurationsAsync(cancellationToken).ConfigureAwait(false);

                var results = await exporter.ExportAsync(cancellationToken).ConfigureAwait(false);
                // For example, keys with Versions 10, 15 and 12 give a next bookmark of 15.
                var nextBookmark = machineStateKeys.Max(machineState => machineState.Version);
                return (assessmentExports: results.Results
                    .Select(dto => Assessment.FromPatchResultDto(dto, assessmentConfigurations)).ToArray(),
                    nextBookmark);
            }
        }
    }
}
