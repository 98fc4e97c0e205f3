/*
 * A Web API result that sends 202 Accepted with a content-negotiated body, then uses
 * AcceptedResult.AddLocationHeaders to add an Operation-Location header and, when a location is
 * given, a Location header.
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
    public sealed class AcceptedNegotiatedContentResult<T> : NegotiatedContentResult<T>
    {
        private readonly Uri _location;
        private readonly Uri _operationLocation;

        /// <summary>
        /// operationLocation is required, but location may be null, and then no Location header is
        /// written.
        /// </summary>
        public AcceptedNegotiatedContentResult(Uri operationLocation, Uri location, T content, ApiController controller) : base(HttpStatusCode.Accepted, content, controller)
        {
            Argument.NotNull(operationLocation, nameof(operationLocation));
            _location = location;
            _operationLocation = operationLocation;
        }

        public override async Task<HttpResponseMessage> ExecuteAsync(CancellationToken cancellationToken) =>
            AcceptedResult.AddLocationHeaders(await base.ExecuteAsync(cancellationToken).ConfigureAwait(false), _operationLocation, _location);
    }
}
