using System;
using System.Collections.Generic;
using System.Web.Http;
using Newtonsoft.Json;
using MELRERO.Engines.Catalog;

namespace MELRERO.Services.Api.Protect.Models
{
    /// <summary>
    /// Represents the patch downloaded operation.
    /// </summary>
    public sealed class PatchDownload
    {
        private readonly String          _baseFileName;
        private readonly String          _cultureName;
        private readonly Boolean         _downloaded;
        private readonly DownloadMethod  _downloadMethod;
        private readonly String          _filePath;
        private readonly Int64?          _fileSize;
        private readonly Links           _links;
        private readonly Guid            _patchId;

        /// <summary>
        /// Describes a download not yet performed: Downloaded stays false, FilePath and FileSize
        /// null.
        /// </summary>
        internal PatchDownload(Guid patchId, DownloadMethod downloadMethod, String cultureName, String baseFileName,
                               Links links)
        {
            _patchId = patchId;
            _downloadMethod = downloadMethod;
            _cultureName = cultureName;
            _baseFileName = baseFileName;
            _links = links;
        }

        internal PatchDownload(Guid uid, Boolean downloaded, DownloadMethod downloadMethod, String cultureName,
                               String baseFileName, String filePath, Int64? fileSize, Links links)
            : this(uid, downloadMethod, cultureName, baseFileName, links)
        {
            _downloaded = downloaded;
            _filePath = filePath;
            _fileSize = fileSize;
        }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the culture-dependent downloaded file.
        /// </summary>
        public String CultureName { get => _cultureName; }
        /// <summary>
        /// Gets a <see cref="System.Boolean"/> value that determines whether the file has been downloaded or not.
        /// </summary>
        public Boolean Downloaded { get => _downloaded; }
        /// <summary>
        /// Gets a <see cref="DownloadMethod"/> value enumeration.
        /// </summary>
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public DownloadMethod DownloadMethod { get => _downloadMethod; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the basic downloaded file name.
        /// </summary>
        public String FileName { get => _baseFileName; }
        /// <summary>
        /// Gets a <see cref="System.String"/> value that represents the path to the downloaded file.
        /// </summary>
        public String FilePath { get => _filePath; }
        /// <summary>
        /// Gets a <see cref="System.Int64"/> value that represents the downloaded file size. 
        /// </summary>
        public Int64? FileSize { get => _fileSize; }
        /// <summary>
        /// Gets a <see cref="Links"/> value that represents HATEOAS links to other useful API endpoints.
        /// </summary>
        public Links Links { get => _links; }
        /// <summary>
        /// Gets a <see cref="System.Guid"/> value that represents the patch identifier.
        /// </summary>
        public Guid PatchId { get => _patchId; }

        internal static Links BuildLinks(ApiController controller, Guid id, String cultureName)
        {
            // An empty culture becomes null so the route leaves the segment out instead of
            // emitting an empty value.
            String selfLink = controller.Url.Link("v1.0_PatchDownloads_Id", new { id, cultureName = String.IsNullOrEmpty(cultureName) ? null : cultureName });
            return new Links { { "self", new Link(selfLink) } };
        }

        internal static Results<PatchDownload> ToResult(DownloadQueryInput query, ApiController controller, Guid? nextUid,
                                                         IReadOnlyList<PatchDownload> patchDownloads)
        {
            // An empty page gets no next link even when nextUid is set, so clients stop paging.
            if (patchDownloads.Count == 0) return Results.Create<PatchDownload>(Array.Empty<PatchDownload>());
            if (!nextUid.HasValue) return Results.Create(patchDownloads);

            // The next link carries Count, Ids, Culture and ErrorPolicy along with the next uid.
            String nextLink = controller.Url.Link("v1.0_PatchDownloads", new { query.Count, query.Ids, query.Culture, query.ErrorPolicy, uid = nextUid.Value });
            return Results.Create(patchDownloads, new Links { { "next", new Link(nextLink) } });
        }
    }
}
