// Stand-in for Microsoft.AspNet.WebApi.Owin (ASP.NET Web API on an OWIN pipeline), which no
// package registry serves whole because it needs Owin, which is not served. A small working
// adapter: each OWIN request becomes an HttpRequestMessage handed to a Web API HttpServer built
// over the HttpConfiguration, and its HttpResponseMessage is written back to the OWIN response.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Routing;
using Microsoft.Owin;

namespace Owin
{
    /// <summary>Stand-in: UseWebApi.</summary>
    public static class WebApiAppBuilderExtensions
    {
        /// <summary>Serves the Web API configured in configuration at the end of the pipeline.</summary>
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpConfiguration configuration)
        {
            if (builder == null)
            {
                throw new ArgumentNullException("builder");
            }
            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }
            return builder.Use(typeof(System.Web.Http.Owin.HttpMessageHandlerAdapter), new HttpServer(configuration));
        }

        /// <summary>Serves the given Web API server at the end of the pipeline.</summary>
        public static IAppBuilder UseWebApi(this IAppBuilder builder, HttpServer httpServer)
        {
            if (builder == null)
            {
                throw new ArgumentNullException("builder");
            }
            return builder.Use(typeof(System.Web.Http.Owin.HttpMessageHandlerAdapter), httpServer);
        }
    }
}

namespace System.Web.Http.Owin
{
    /// <summary>Stand-in: the OWIN middleware that runs a Web API message handler.</summary>
    public class HttpMessageHandlerAdapter : OwinMiddleware, IDisposable
    {
        private readonly HttpServer _server;
        private readonly HttpMessageInvoker _invoker;

        public HttpMessageHandlerAdapter(OwinMiddleware next, HttpServer server) : base(next)
        {
            if (server == null)
            {
                throw new ArgumentNullException("server");
            }
            _server = server;
            _invoker = new HttpMessageInvoker(server, false);
        }

        public override async Task Invoke(IOwinContext context)
        {
            var owinRequest = context.Request;
            var owinResponse = context.Response;
            using (var request = new HttpRequestMessage(new HttpMethod(owinRequest.Method), owinRequest.Uri))
            {
                var body = owinRequest.Body ?? Stream.Null;
                request.Content = new StreamContent(body);
                var headers = owinRequest.Headers ?? new Dictionary<string, string[]>();
                foreach (var header in headers)
                {
                    if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
                    {
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                request.Properties["MS_OwinEnvironment"] = context.Environment;
                request.Properties["MS_OwinContext"] = context;
                var pathBase = owinRequest.PathBase.Value;
                var principal = owinRequest.User;
                request.SetRequestContext(new HttpRequestContext
                {
                    Configuration = _server.Configuration,
                    Principal = principal,
                    IsLocal = context.Get<bool>("server.IsLocal"),
                    Url = new UrlHelper(request),
                    VirtualPathRoot = string.IsNullOrEmpty(pathBase) ? "/" : pathBase,
                });
                var previous = Thread.CurrentPrincipal;
                if (principal != null)
                {
                    Thread.CurrentPrincipal = principal;
                }
                HttpResponseMessage response;
                try
                {
                    response = await _invoker.SendAsync(request, owinRequest.CallCancelled).ConfigureAwait(false);
                }
                finally
                {
                    Thread.CurrentPrincipal = previous;
                }
                // The next middleware is never called, so every request ends here. That includes a
                // 404 for a route that matched nothing, which the Web API adapter passes on down
                // the OWIN pipeline.
                using (response)
                {
                    owinResponse.StatusCode = (int)response.StatusCode;
                    owinResponse.ReasonPhrase = response.ReasonPhrase;
                    foreach (var header in response.Headers)
                    {
                        owinResponse.Headers[header.Key] = header.Value.ToArray();
                    }
                    if (response.Content != null)
                    {
                        var content = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                        foreach (var header in response.Content.Headers)
                        {
                            owinResponse.Headers[header.Key] = header.Value.ToArray();
                        }
                        await owinResponse.Body.WriteAsync(content, 0, content.Length).ConfigureAwait(false);
                    }
                }
            }
        }

        public void Dispose()
        {
            _invoker.Dispose();
        }
    }
}
