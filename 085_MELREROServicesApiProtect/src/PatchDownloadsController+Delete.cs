/*
 * Deletes a locally downloaded patch file. It loads the Windows patch catalog, resolves the
 * requested content culture, and classifies the patch through the controller's
 * FindDownloadInternal. It removes the file only when that lookup reports a downloaded copy.
 * Culture and file-system exceptions become 400 or 500 responses, and anything else is logged and
 * rethrown.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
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
    public sealed partial class PatchDownloadsController
    {
        [HttpDelete]
        [Route("{id}")]
        public Task<IHttpActionResult> DeleteDownloadAsync(Guid id, CancellationToken cancellationToken)
        {
            // Passes culture as null so that both DELETE routes share the single implementation
            // below.
            return DeleteDownloadAsync(id, culture: null, cancellationToken);
        }

        [HttpDelete]
        [Route("{id}")]
        public async Task<IHttpActionResult> DeleteDownloadAsync(Guid id, string culture, CancellationToken cancellationToken)
        {
            try
            {
                var windowsPatchData = await CatalogDataController.FindWindowsPatchCatalogAsync(cancellationToken: cancellationToken).ConfigureAwait(continueOnCapturedContext: false);
                var contentCultureInfo = windowsPatchData.FindContentCultureInfo(culture);
                var patchDownloadAvailability = FindDownloadInternal(windowsPatchData, contentCultureInfo, id);
                // The status test comes first because a None result carries a null PatchDownload,
                // and the short-circuit avoids dereferencing it. A patch that is known but not
                // present on disk is also reported as 404.
                if (patchDownloadAvailability.PatchDownloadStatus == PatchDownloadStatus.None || !patchDownloadAvailability.PatchDownload.Downloaded)
                {
                    return NotFound();
                }

                // FilePath is the path built under STEnvironment.PatchDirectory by
                // BuildAndVerifyLocalPatchExistsAndValid. A missing parent directory raises
                // DirectoryNotFoundException, which is handled below.
                File.Delete(patchDownloadAvailability.PatchDownload.FilePath);

                return StatusCode(HttpStatusCode.NoContent);
            }
            catch (CultureNotFoundException ex)
            {
                Trace.Out().Error(ex);
                // The unrecognised culture name is echoed back in the 400 message.
                return BadRequest(string.Format(CultureInfo.CurrentCulture, Resources.InvalidCulture_1, culture));
            }
            catch (DirectoryNotFoundException ex)
            {
                Trace.Out().Error(ex);
                // This handler must stay ahead of the IOException handler, because
                // DirectoryNotFoundException derives from IOException and the reversed order would
                // not compile.
                return BadRequest(ex.Message);
            }
            catch (IOException ex)
            {
                Trace.Out().Error(ex);
                // Other I/O failures, such as a locked file, are reported as 500 with the
                // exception attached.
                return InternalServerError(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Trace.Out().Error(ex);
                // Access denied on the patch file is treated as a server fault rather than a
                // client error.
                return InternalServerError(ex);
            }
            catch (Exception ex)
            {
                Trace.Out().Error(ex);
                throw;
            }
        }
    }
}
