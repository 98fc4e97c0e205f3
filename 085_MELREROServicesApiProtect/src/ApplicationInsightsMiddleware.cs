using Microsoft.Owin;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Services.Api.Protect
{
    /// <summary>
    /// Represents a middleware that tracks request telemetry.
    /// </summary>
    public sealed class ApplicationInsightsMiddleware : OwinMiddleware
    {
        /// <summary>
        /// Initializes a new instance of the ApplicationInsightsMiddleware class and associates it with another layer in the pipeline.
        /// </summary>
        /// <param name="next">Next layer in the pipeline.</param>
        public ApplicationInsightsMiddleware(OwinMiddleware next) : base(next)
        {
        }

        /// <summary>
        /// Processes an incoming request.
        /// </summary>
        /// <param name="context">Context for the request being processed.</param>
        /// <returns>Task that end when the request has been processed.</returns>
        public override async Task Invoke(IOwinContext context)
        {
            Argument.NotNull(context, nameof(context));
            string request = context.Request.Path.ToString();
            string method = context.Request.Method;
            // Wall-clock start for the record; the Stopwatch gives the duration independent of
            // clock changes.
            DateTimeOffset start = DateTimeOffset.Now;
            Stopwatch duration = Stopwatch.StartNew();

            // Timing wraps the rest of the pipeline; if it throws, no telemetry is recorded for
            // that request.
            await Next.Invoke(context).ConfigureAwait(false);

            duration.Stop();

            var statusCode = (System.Net.HttpStatusCode)context.Response.StatusCode;
            // Any status below 400, including 3xx redirects, counts as success.
            bool success = (int)statusCode < 400;

            TelemetryTracker.TraceRequest(request, start, duration.Elapsed, method, (int)statusCode, success);
        }
    }
}
