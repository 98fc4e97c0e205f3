using System;
using System.Web.Http;

namespace MELRERO.Services.Api.Protect
{
    public sealed partial class PatchDownloadsController
    {
        /// <summary>
        /// 202 Accepted with the link of the operation that tracks the background work.
        /// </summary>
        private AcceptedResult Accepted(string operationLocation) => this.Accepted(operationLocation, null);

        /// <summary>
        /// 202 Accepted with the operation link, the link of the accepted resource and its current content.
        /// </summary>
        private AcceptedNegotiatedContentResult<T> Accepted<T>(string operationLocation, string location, T content) =>
            new AcceptedNegotiatedContentResult<T>(new Uri(operationLocation), location == null ? null : new Uri(location), content, this);
    }
}
