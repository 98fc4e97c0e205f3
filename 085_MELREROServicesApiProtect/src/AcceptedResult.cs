/*
 * A Web API result that sends 202 Accepted with no body and adds an Operation-Location header,
 * plus a Location header when one is given. Its static helper also serves the content-bearing
 * variant.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Results;
using MELRERO.Core;

namespace MELRERO.Services.Api.Protect
{
    public sealed class AcceptedResult : StatusCodeResult
    {
        private readonly Uri _location;
        private readonly Uri _operationLocation;

        public AcceptedResult(Uri operationLocation, Uri location, ApiController controller) : base(HttpStatusCode.Accepted, controller)
        {
            Argument.NotNull(operationLocation, nameof(operationLocation));
            _location = location;
            _operationLocation = operationLocation;
        }

        public override async Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken) =>
            AddLocationHeaders(await base.ExecuteAsync(cancellationToken).ConfigureAwait(false), _operationLocation, _location);

        /// <summary>
        /// This method owns the response. If adding a header throws, the response is disposed
        /// before the exception is rethrown, so the caller never gets a half-built message.
        /// </summary>
        internal static HttpResponseMessage AddLocationHeaders(HttpResponseMessage response, Uri operationLocation, Uri location)
        {
            try
            {
                response.Headers.Add("Operation-Location", operationLocation.ToString());

                if (location != null)
                {
                    response.Headers.Location = location;
                }
            }
            catch (Exception)
            {
                response.Dispose();
                throw;
            }

            return response;
        }
    }
}
