/*
 * Serves the v1.0/patch/downloads API to Windows administrators. It reads packaging data from the
 * Windows patch catalog and classifies each patch and culture as None, DownloadUnavailable,
 * ReadyToDownload or Downloaded. Downloaded means that a file under STEnvironment.PatchDirectory
 * both exists and passes an integrity check. GET actions report that classification for one id,
 * for each culture of an id, or for an explicit or paged query. POST actions register a
 * SingleFileDownloadManager or a PatchDeployManager with OperationsMonitor, start it in the
 * background, and answer 202 with an operations link. PatchDownloadSpecification carries the
 * status, response model and downloadable patch from the lookup helpers to the actions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Security;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Data.Configuration;
using MELRERO.Data.Protect.Scans;
using MELRERO.Data.Services;
using MELRERO.Data.Services.Credentials;
using MELRERO.Deployment.Protect;
using MELRERO.Engines;
using MELRERO.Engines.Catalog;
using MELRERO.Engines.ResultEntities;
using MELRERO.Services.Api.Protect.FileDownload;
using MELRERO.Services.Api.Protect.Models;
using MELRERO.Services.Api.Protect.Patch;
using MELRERO.Services.Api.Protect.Properties;

namespace MELRERO.Services.Api.Protect
{
    using Scan = MELRERO.Data.Protect.Scans.Scan;
    using DatabaseConfiguration = MELRERO.Data.Configuration.DatabaseConfiguration;
    [RoutePrefix("v1.0/patch/downloads")]
    [WindowsBuiltInRoleAuthorize(System.Security.Principal.WindowsBuiltInRole.Administrator)]
    public sealed partial class PatchDownloadsController : ApiController
    {
        /// <summary>
        /// Names the culture-less GET-by-id route, which StartDownloadAsync uses to build the self
        /// link of its 202 response.
        /// </summary>
        internal const string IdRouteName = "v1.0_PatchDownloads_Id";
        /// <summary>
        /// Names the collection query route.
        /// </summary>
        internal const string RouteName = "v1.0_PatchDownloads";
        /// <summary>
        /// Read once for each controller instance and used only by FindScanInternalAsync.
        /// </summary>
        private readonly string _connectionString = DatabaseConfiguration.ConnectionString;
        /// <summary>
        /// Supplies the certificate manager adapter used to map the caller to a credential user
        /// before a scan-based download.
        /// </summary>
        private readonly ICredentialFacade _credentialFacade = CredentialFacade.Create();

        [HttpPost]
        [Route("scans/{id}")]
        public async Task<IHttpActionResult> QueuePatchDownloadsAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                // A caller with no mapped credential user is rejected with an empty 400 before any
                // scan lookup.
                var credentialUser = await this.GetCredentialUserForCallerAsync(_credentialFacade.UserCertificateManagerAdapter, cancellationToken)
                                               .ConfigureAwait(continueOnCapturedContext: true);
                if (credentialUser == null)
                {
                    return BadRequest();
                }

                // Whether the request is local is captured here and handed to the background
                // deploy manager.
                var isLocal = Request.IsLocal();
                var assessmentScan = await FindScanInternalAsync(id, cancellationToken)
                                                     .ConfigureAwait(continueOnCapturedContext: false);
                if (assessmentScan == null)
                {
                    return NotFound();
                }

                // The identity is cast to WindowsIdentity. Any other identity type throws here,
                // and the catch below logs and rethrows the exception.
                var windowsIdentity = (System.Security.Principal.WindowsIdentity)User.Identity;
                // Describes a patch deployment whose source is the scan with this id, and the
                // manager downloads the patches for that scan.
                var scanAndDeploySpecification = new ScanAndDeploySpecification(DeployWhat.Patches, SourceType.Scan, id);
                var patchDeployManager = await StartDownloadingPatchesAsync(windowsIdentity, credentialUser, scanAndDeploySpecification, isLocal, cancellationToken)
                                            .ConfigureAwait(continueOnCapturedContext: true);
                // The 202 response points at the operations resource keyed by the manager's id,
                // which is where the client follows progress.
                var requestOperation = Url.Link("v1.0_Operations_Id", new { id = patchDeployManager.Id });
                return Accepted(requestOperation);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Uses the static FindContentCultureInfo helper, so an empty culture string becomes a null
        /// culture instead of being passed to the catalog.
        /// </summary>
        [HttpGet]
        [Route("{id}")]
        public async Task<IHttpActionResult> FindDownloadAsync(Guid id, string culture, CancellationToken cancellationToken)
        {
            try
            {
                var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var catalogCulture = FindContentCultureInfo(windowsPatchData, culture);
                var patchDownloadAvailability = FindDownloadInternal(windowsPatchData, catalogCulture, id);

                // Only an unknown id, or a culture with no downloadable patch, yields 404. The
                // other three statuses return their model as a one-element result.
                if (patchDownloadAvailability.PatchDownloadStatus == PatchDownloadStatus.None)
                {
                    return NotFound();
                }

                return Ok(Results.Create(new[] { patchDownloadAvailability.PatchDownload }));
            }
            catch (CultureNotFoundException ex)
            {
                Trace.Out().Error(ex);
                return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCulture_1, culture));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns every culture variant of the patch. It has no try/catch, so exceptions propagate
        /// without being traced here.
        /// </summary>
        [HttpGet]
        [Route("{id}", Name = IdRouteName)]
        // ReSharper disable once UnusedMethodReturnValue.Local
        public async Task<IHttpActionResult> FindDownloadAsync(Guid id, CancellationToken cancellationToken)
        {
            var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            var downloadableInformationItems = FindDownloadInternal(windowsPatchData, id);

            // Null means the id is not in the catalog. A known patch with no applicable cultures
            // gives an empty list and therefore a 200 with no items.
            if (downloadableInformationItems == null)
            {
                return NotFound();
            }

            return Ok(Results.Create(downloadableInformationItems.Select(a => a.PatchDownload).ToArray()));
        }

        [HttpPost]
        [Route("{id}")]
        public Task<IHttpActionResult> StartDownloadAsync(Guid id, CancellationToken cancellationToken)
        {
            // Passes culture as null so that both POST routes share the implementation below.
            return StartDownloadAsync(id, culture: null, cancellationToken);
        }

        [HttpPost]
        [Route("{id}")]
        public async Task<IHttpActionResult> StartDownloadAsync(Guid id, string culture, CancellationToken cancellationToken)
        {
            // Read before the try block so that the value is available to the background download.
            var isLocal = Request.IsLocal();
            try
            {
                var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                // Calls the catalog directly, unlike the GET overload, so a null or empty culture
                // is resolved by the catalog itself.
                var catalogCulture = windowsPatchData.FindContentCultureInfo(culture);
                var patchSpecification = FindDownloadInternal(windowsPatchData, catalogCulture, id);

                if (patchSpecification.PatchDownloadStatus == PatchDownloadStatus.None)
                {
                    return NotFound();
                }

                // No download is started for a manual-only patch or for a file that is already
                // valid on disk, and the current model is returned with 200. DownloadUnavailable
                // carries a null DownloadablePatch, so it has to stop here before StartAsync reads
                // DownloadableFile.
                if (patchSpecification.PatchDownloadStatus == PatchDownloadStatus.DownloadUnavailable ||
                    patchSpecification.PatchDownloadStatus == PatchDownloadStatus.Downloaded)
                {
                    return Ok(patchSpecification.PatchDownload);
                }

                // Only ReadyToDownload reaches this point. Returning a status such as Active would
                // need a further branch.
                var singleFileDownloadManager = await StartAsync(
                        (System.Security.Principal.WindowsIdentity)User.Identity,
                        isLocal, id, catalogCulture, patchSpecification.DownloadablePatch.DownloadableFile, cancellationToken)
                    .ConfigureAwait(continueOnCapturedContext: true);

                var requestOperation = Url.Link("v1.0_Operations_Id", new { id = singleFileDownloadManager.Id });
                var requestSelf = Url.Link(IdRouteName, new { id });
                // The 202 response carries the operation link for polling, a self link to the
                // culture-less GET route, and the model as it stands before the download.
                return Accepted(requestOperation, requestSelf, patchSpecification.PatchDownload);
            }
            catch (CultureNotFoundException ex)
            {
                Trace.Out().Error(ex);
                return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCulture_1, culture));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        // ReSharper disable once UnusedMethodReturnValue.Local
        [HttpGet]
        [Route(Name = RouteName)]
        public async Task<IHttpActionResult> FindDownloadAsync([FromUri] DownloadQueryInput query, CancellationToken cancellationToken)
        {
            // Binding or validation errors from the query string are returned as a 400 containing
            // the model state.
            if (!ModelState.IsValid)
            {
                return BadRequest(ModelState);
            }

            // ReSharper disable once TooManyChainedReferences
            var actualQuery = query ?? new DownloadQueryInput();

            try
            {
                var downloadableInformationItems = await FindDownloadInternalAsync(actualQuery, cancellationToken).ConfigureAwait(continueOnCapturedContext: true);
                var unknownIds = downloadableInformationItems.Item2;
                // Under the Strict policy any unknown id fails the whole request, and the ids are
                // listed comma-separated. Under other policies unknown ids are left out of the
                // result.
                if (unknownIds.Count > 0 && actualQuery.ErrorPolicy == ErrorPolicy.Strict)
                {
                    return BadRequest(string.Format(CultureInfo.CurrentCulture,
                        Resources.InvalidIdInput_1, string.Join(",", unknownIds)));
                }

                var downloadables = downloadableInformationItems.Item1;
                // Holds the pagination cursor, which is the first patch id after the returned
                // page, or null when there is no further page or the ids were given explicitly.
                var monitoringItem = downloadableInformationItems.Item3;
                return Ok(PatchDownload.ToResult(actualQuery, this, monitoringItem, downloadables.Select(a => a.PatchDownload).AsReadOnlyList()));
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Returns (valid, fullPath). The path is returned even when the file is missing or fails
        /// CheckIntegrity, so that a ReadyToDownload response still reports where the file belongs.
        /// For example, a truncated file on disk yields false.
        /// </summary>
        private static (bool, string) BuildAndVerifyLocalPatchExistsAndValid(DownloadablePatch downloadablePatch)
        {
            var fullPatchDownloadPath = Path.Combine(STEnvironment.PatchDirectory, downloadablePatch.LocalFileName);
            var localPatchIsValid = File.Exists(fullPatchDownloadPath) && downloadablePatch.DownloadableFile.CheckIntegrity(fullPatchDownloadPath);
            return (localPatchIsValid, fullPatchDownloadPath);
        }

        /// <summary>
        /// Builds the response model for one culture. When the patch has no download files, its
        /// method is not automatic, or no downloadable patch exists for the culture, a Manual model
        /// is returned with the requested culture name and BaseFileName. Otherwise the on-disk
        /// state is checked, and the culture name comes from the downloadable patch.
        /// </summary>
        private PatchDownload BuildPatchDownload(Guid uid, ContentCultureInfo contentCultureInfo, PackagingDataPatch packagingInformation)
        {
            if (!packagingInformation.HasPatchDownloadFiles || !packagingInformation.DownloadFile.IsDownloadMethodAutomatic)
            {
                return new PatchDownload(
                    uid,
                    DownloadMethod.Manual,
                    contentCultureInfo.Name,
                    packagingInformation.BaseFileName,
                    PatchDownload.BuildLinks(this, uid, contentCultureInfo.Name));
            }

            var downloadablePatch = packagingInformation.DownloadFile.BuildDownloadablePatch(contentCultureInfo);
            if (downloadablePatch == null)
            {
                return new PatchDownload(
                    uid,
                    DownloadMethod.Manual,
                    contentCultureInfo.Name,
                    packagingInformation.BaseFileName,
                    PatchDownload.BuildLinks(this, uid, contentCultureInfo.Name));
            }

            var buildAndVerifyLocalPatchExistsAndValid = BuildAndVerifyLocalPatchExistsAndValid(downloadablePatch);

            return new PatchDownload(
                uid,
                buildAndVerifyLocalPatchExistsAndValid.Item1,
                packagingInformation.DownloadFile.DownloadMethod,
                downloadablePatch.Culture.Name,
                packagingInformation.BaseFileName,
                buildAndVerifyLocalPatchExistsAndValid.Item2,
                downloadablePatch.FileSize,
                PatchDownload.BuildLinks(this, uid, downloadablePatch.Culture.Name));
        }

        /// <summary>
        /// Used once a downloadable patch is known. Unlike the overload above, the file name comes
        /// from the downloadable file itself rather than from BaseFileName.
        /// </summary>
        private PatchDownload BuildPatchDownload(Guid uid, PackagingDataPatch packingingDataPatch, DownloadablePatch downloadablePatch)
        {
            var buildAndVerifyLocalPatchExistsAndValid = BuildAndVerifyLocalPatchExistsAndValid(downloadablePatch);

            return new PatchDownload(
                uid,
                buildAndVerifyLocalPatchExistsAndValid.Item1,
                packingingDataPatch.DownloadMethod,
                downloadablePatch.Culture.Name,
                downloadablePatch.DownloadableFile.CalvavexFileName,
                buildAndVerifyLocalPatchExistsAndValid.Item2,
                downloadablePatch.FileSize,
                PatchDownload.BuildLinks(this, uid, downloadablePatch.Culture.Name));
        }

        private static ContentCultureInfo FindContentCultureInfo(WindowsPatchCatalog model, string cultureName)
        {
            // A null or empty name becomes a null culture, which FindDownloadsInternal treats as a
            // request for all culture variants.
            if (string.IsNullOrEmpty(cultureName))
            {
                return null;
            }

            // Callers catch the CultureNotFoundException that an unrecognised name produces on
            // this path.
            return model.FindContentCultureInfo(cultureName);
        }

        /// <summary>
        /// Distinguishes an unknown id, which returns null, from a known patch, which returns a
        /// list of specifications for each applicable culture.
        /// </summary>
        private IReadOnlyList<PatchDownloadSpecification> FindDownloadInternal(ICatalogPatchModel windowsPatchData, Guid id)
        {
            var packagingInformation = windowsPatchData.Deployment.FindPackagingInformation(id);

            if (packagingInformation != null)
            {
                return FindPatchDownloadSpecificationsWithStatus(id, packagingInformation);
            }

            return null;
        }

        /// <summary>
        /// Classifies one patch for one culture. A missing packaging entry gives None. A patch
        /// without download files or with a non-automatic method gives DownloadUnavailable with a
        /// manual model. A culture without a downloadable patch gives None. Otherwise the result is
        /// Downloaded when the local file exists and passes integrity, and ReadyToDownload when it
        /// does not.
        /// </summary>
        private PatchDownloadSpecification FindDownloadInternal(ICatalogPatchModel windowsPatchData, ContentCultureInfo contentCultureInfo, Guid uid)
        {
            var packagingInformation = windowsPatchData.Deployment.FindPackagingInformation(uid);

            if (packagingInformation == null)
            {
                return new PatchDownloadSpecification(PatchDownloadStatus.None, null, null);
            }

            if (!packagingInformation.HasPatchDownloadFiles || !packagingInformation.DownloadFile.IsDownloadMethodAutomatic)
            {
                return new PatchDownloadSpecification(PatchDownloadStatus.DownloadUnavailable, BuildPatchDownload(uid, contentCultureInfo, packagingInformation), null);
            }

            var downloadablePatch = packagingInformation.DownloadFile.BuildDownloadablePatch(contentCultureInfo);

            if (downloadablePatch == null)
            {
                // A known patch that has no file for this culture is reported exactly like an
                // unknown id.
                return new PatchDownloadSpecification(PatchDownloadStatus.None, null, null);
            }

            var buildAndVerifyLocalPatchExistsAndValid = BuildAndVerifyLocalPatchExistsAndValid(downloadablePatch);
            return new PatchDownloadSpecification((buildAndVerifyLocalPatchExistsAndValid.Item1)
                ? PatchDownloadStatus.Downloaded
                : PatchDownloadStatus.ReadyToDownload,
                BuildPatchDownload(uid, packagingInformation, downloadablePatch),
                downloadablePatch);
        }

        /// <summary>
        /// Returns (specifications, unknown ids, cursor). Explicit ids bypass paging, so the cursor
        /// is null. Without ids, the catalog is paged in id order.
        /// </summary>
        private async Task<(IReadOnlyList<PatchDownloadSpecification>, IReadOnlyList<Guid>, Guid?)> FindDownloadInternalAsync(DownloadQueryInput query, CancellationToken cancellationToken)
        {
            if (query.IdItems != null && query.IdItems.Length > 0)
            {
                var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var catalogCulture = FindContentCultureInfo(windowsPatchData, query.Culture);
                var downloadableFilesAndUnknownIds = FindDownloadsInternal(windowsPatchData, query.IdItems, catalogCulture);

                return (downloadableFilesAndUnknownIds.Item1, downloadableFilesAndUnknownIds.Item2, (Guid?)null);
            }

            return await FindDownloadsAndPaginateInternalAsync(query, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<(IReadOnlyList<PatchDownloadSpecification>, IReadOnlyList<Guid>, Guid?)> FindDownloadsAndPaginateInternalAsync(DownloadQueryInput query, CancellationToken cancellationToken)
        {
            var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
            // One extra id is fetched only to detect whether a further page exists.
            var takenCount = query.Count + 1;
            // With Start null, GetValueOrDefault(item) returns the item itself, so nothing is
            // skipped. A Start id that is absent from the catalog causes every id to be skipped
            // and gives an empty page. For example, with Count=2, sorted ids a,b,c,d and Start=b,
            // the taken ids are b,c,d.
            var takenGuids = windowsPatchData.Patches.Select(uid => uid.PatchUid)
                                             .OrderBy(uid => uid)
                                             .SkipWhile(item => item != query.Start.GetValueOrDefault(item))
                                             .Take(takenCount)
                                             .ToArray();

            Guid? lastRead = null;
            // In that example three ids equal takenCount, so lastRead is d, which is the Start for
            // the next page, while only b and c are classified. A shorter take means the end was
            // reached and the cursor stays null.
            if (takenGuids.Length == takenCount)
            {
                lastRead = takenGuids[takenCount - 1];
            }

            var catalogCulture = FindContentCultureInfo(windowsPatchData, query.Culture);
            // Paged ids all come from the catalog, so unknown ids here can only be patches that
            // have no file for the requested culture.
            var downloadableFilesAndUnknownIds = FindDownloadsInternal(windowsPatchData, takenGuids.Take(query.Count).AsReadOnlyCollection(), catalogCulture);
            return (downloadableFilesAndUnknownIds.Item1, downloadableFilesAndUnknownIds.Item2, lastRead);
        }

        private (IReadOnlyList<PatchDownloadSpecification>, IReadOnlyList<Guid>) FindDownloadsInternal(ICatalogPatchModel windowsPatchData, IReadOnlyCollection<Guid> ids, ContentCultureInfo cultureInfo)
        {
            var deploymentCatalogModel = windowsPatchData.Deployment;
            var downlodableInformationItems = new List<PatchDownloadSpecification>(ids.Count);
            var unknownIdItems = new List<Guid>(ids.Count);

            // Each id yields one specification, one specification for each culture when no culture
            // was given, or an entry in the unknown list. Both lists are presized to the input
            // count.
            foreach (var uid in ids)
            {
                var packagingInformation = deploymentCatalogModel.FindPackagingInformation(uid);

                if (packagingInformation == null)
                {
                    unknownIdItems.Add(uid);
                    continue;
                }

                if (cultureInfo == null)
                {
                    // all excplicit invariant culture download links.
                    var patchDownloadAvailabilities = FindPatchDownloadSpecificationsWithStatus(uid, packagingInformation);
                    downlodableInformationItems.AddRange(patchDownloadAvailabilities);
                    continue;
                }

                var retrievedDownloadInformation = FindDownloadInternal(windowsPatchData, cultureInfo, uid);

                // When a culture is given, a patch that is not available in it counts as unknown,
                // which matters under the Strict policy.
                if (retrievedDownloadInformation.PatchDownloadStatus == PatchDownloadStatus.None)
                {
                    unknownIdItems.Add(uid);
                    continue;
                }

                downlodableInformationItems.Add(retrievedDownloadInformation);
            }

            return (downlodableInformationItems, unknownIdItems);
        }

        private IReadOnlyList<PatchDownloadSpecification> FindPatchDownloadSpecificationsWithStatus(Guid id, PackagingDataPatch packagingInformation)
        {
            // A patch without download files becomes a single DownloadUnavailable entry under
            // ContentCultureInfo.AllLanguages.
            if (!packagingInformation.HasPatchDownloadFiles)
            {
                return new[]
                {
                    new PatchDownloadSpecification(PatchDownloadStatus.DownloadUnavailable,
                        BuildPatchDownload(id, ContentCultureInfo.AllLanguages, packagingInformation), null)
                };
            }

            var output = new List<PatchDownloadSpecification>(packagingInformation.DownloadFile.GeneralizedLanguageUrls.Count);

            // Cultures that have no entry in GeneralizedLanguageUrls are skipped, so the output
            // can be shorter than the capacity above.
            foreach (var contentCultureInfo in packagingInformation.DownloadFile.SelectApplicableCultures())
            {
                if (!packagingInformation.DownloadFile.GeneralizedLanguageUrls.TryGetValue(contentCultureInfo, out _))
                {
                    continue;
                }

                var downloadablePatch = packagingInformation.DownloadFile.BuildDownloadablePatch(contentCultureInfo);

                // HasPatchDownloadFiles is already true inside this loop, so this branch is taken
                // when the download method is not automatic.
                if (!packagingInformation.HasPatchDownloadFiles || !packagingInformation.DownloadFile.IsDownloadMethodAutomatic)
                {
                    output.Add(new PatchDownloadSpecification(PatchDownloadStatus.DownloadUnavailable,
                        BuildPatchDownload(id, contentCultureInfo, packagingInformation), null));
                    continue;
                }

                var buildAndVerifyLocalPatchExistsAndValid = BuildAndVerifyLocalPatchExistsAndValid(downloadablePatch);

                var patchDownloadAvailability = new PatchDownloadSpecification((buildAndVerifyLocalPatchExistsAndValid.Item1)
                        ? PatchDownloadStatus.Downloaded
                        : PatchDownloadStatus.ReadyToDownload,
                    BuildPatchDownload(id, packagingInformation, downloadablePatch),
                    downloadablePatch);

                output.Add(patchDownloadAvailability);
            }

            return output;
        }

        private async Task<Scan> FindScanInternalAsync(Guid id, CancellationToken cancellationToken)
        {
            // Opens a connection for each lookup. The using block disposes it once the awaited
            // scan query completes or fails.
            using (var conn = RepositoryFactory.Current.CreateConnection(_connectionString))
            {
                await conn.OpenAsync(cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                return await PatchScansController.FindPatchScanInternal(conn, id, cancellationToken).ConfigureAwait(false);
            }
        }

        private static void Start(PatchDeployManager state, System.Security.Principal.WindowsIdentity windowsIdentity,
            CredentialUser credentialUser, Guid assessmentId, bool isLocal)
        {
            // Fire-and-forget: the returned task is not awaited, so the request completes while
            // the deployment runs, and progress is tracked through OperationsMonitor.
            Task.Run(() => state.DownloadPatchesAsync(windowsIdentity, credentialUser, assessmentId, isLocal));
        }

        private static void Start(bool isLocal, SingleFileDownloadManager state)
        {
            // Fire-and-forget, like the overload above: the single-file download continues after
            // the 202 has been sent.
            Task.Run(() => state.DownloadAsync(isLocal));
        }

        private static async Task<SingleFileDownloadManager> StartAsync(System.Security.Principal.WindowsIdentity identity,
            bool isLocal, Guid patchId, ContentCultureInfo catalogCulture, DownloadableFile downloadableFile, CancellationToken cancellationToken)
        {
            // Each call creates a new operation id and begins in the Active status for the given
            // patch, culture and file.
            var state = new SingleFileDownloadManager(identity, Guid.NewGuid(), patchId, PatchDownloadStatus.Active, catalogCulture, downloadableFile);

            // The manager is registered with the monitor before its work starts, so its id is
            // already known when the 202 operations link is returned.
            await ApiServiceComponent.GetService<OperationsMonitor>().QueuedAsync(state.Id, state, cancellationToken).ConfigureAwait(false);
            Start(isLocal, state);
            return state;
        }

        private static async Task<PatchDeployManager> StartDownloadingPatchesAsync(
            System.Security.Principal.WindowsIdentity windowsIdentity,
            CredentialUser credentialUser, ScanAndDeploySpecification scanAndDeploySpecification, bool isLocal,
            CancellationToken cancellationToken)
        {
            // The manager exposes its own Id, which is then used as the operation key.
            var state = new PatchDeployManager(windowsIdentity, credentialUser, scanAndDeploySpecification);

            await ApiServiceComponent.GetService<OperationsMonitor>().QueuedAsync(state.Id, state, cancellationToken).ConfigureAwait(false);
            // Work starts only after the queue registration has completed.
            Start(state, windowsIdentity, credentialUser, scanAndDeploySpecification.AssessmentId, isLocal);
            return state;
        }

        /// <summary>
        /// Immutable result of classifying a patch. PatchDownload is null for None.
        /// DownloadablePatch is non-null only for ReadyToDownload and Downloaded, which are the
        /// only statuses that can start or delete a download.
        /// </summary>
        private sealed class PatchDownloadSpecification
        {
            private readonly DownloadablePatch _downloadablePatch;
            private readonly PatchDownload _patchDownload;
            private readonly PatchDownloadStatus _patchDownloadStatus;

            internal PatchDownloadSpecification(PatchDownloadStatus status, PatchDownload patchDownload, DownloadablePatch downloadablePatch)
            {
                _patchDownloadStatus = status;
                _downloadablePatch = downloadablePatch;
                _patchDownload = patchDownload;
            }

            internal DownloadablePatch DownloadablePatch => _downloadablePatch;
            internal PatchDownload PatchDownload => _patchDownload;
            internal PatchDownloadStatus PatchDownloadStatus => _patchDownloadStatus;
        }
    }
}
