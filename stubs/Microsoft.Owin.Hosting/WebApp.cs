// Stand-in for Microsoft.Owin.Hosting with Microsoft.Owin.Host.HttpListener (Katana's self-host),
// which no package registry serves because Owin is not served. A small working host: WebApp.Start
// runs the startup against an app builder, builds the pipeline and serves it over
// System.Net.HttpListener until the returned handle is disposed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Owin;
using Owin;

namespace Microsoft.Owin.Hosting
{
    /// <summary>Stand-in: where to listen.</summary>
    public class StartOptions
    {
        public StartOptions()
        {
            Urls = new List<string>();
        }

        public StartOptions(string url) : this()
        {
            Urls.Add(url);
        }

        public IList<string> Urls { get; private set; }
    }

    /// <summary>Stand-in: starts an OWIN application on HttpListener.</summary>
    public static class WebApp
    {
        /// <summary>Serves the pipeline that startup builds at url ("http(s)://host-or-+:port/path"); dispose the result to stop.</summary>
        public static IDisposable Start(string url, Action<IAppBuilder> startup)
        {
            return Start(new StartOptions(url), startup);
        }

        public static IDisposable Start(StartOptions options, Action<IAppBuilder> startup)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            if (startup == null)
            {
                throw new ArgumentNullException("startup");
            }
            var server = new HttpListenerServer(options.Urls);
            try
            {
                var builder = new AppBuilder();
                builder.Properties[typeof(HttpListener).FullName] = server.Listener;
                // This stub stores the plain url strings here, where OWIN hosts give
                // host.Addresses as a list of dictionaries holding scheme, host, port and path.
                builder.Properties["host.Addresses"] = options.Urls.ToList();
                startup(builder);
                var app = (Func<IDictionary<string, object>, Task>)builder.Build(typeof(Func<IDictionary<string, object>, Task>));
                server.Start(app);
                return server;
            }
            catch
            {
                server.Dispose();
                throw;
            }
        }
    }

    /// <summary>Stand-in: the app builder; middleware runs in the order added, ending in 404.</summary>
    public class AppBuilder : IAppBuilder
    {
        private readonly List<Tuple<object, object[]>> _middleware = new List<Tuple<object, object[]>>();

        public AppBuilder()
            : this(new Dictionary<string, object>(StringComparer.Ordinal))
        {
        }

        private AppBuilder(IDictionary<string, object> properties)
        {
            Properties = properties;
        }

        public IDictionary<string, object> Properties { get; private set; }

        public IAppBuilder Use(object middleware, params object[] args)
        {
            if (middleware == null)
            {
                throw new ArgumentNullException("middleware");
            }
            _middleware.Add(Tuple.Create(middleware, args ?? new object[0]));
            return this;
        }

        public IAppBuilder New()
        {
            return new AppBuilder(Properties);
        }

        public object Build(Type returnType)
        {
            Func<IDictionary<string, object>, Task> app = env =>
            {
                env["owin.ResponseStatusCode"] = 404;
                return Task.FromResult(0);
            };
            for (var i = _middleware.Count - 1; i >= 0; i--)
            {
                app = Wrap(_middleware[i].Item1, _middleware[i].Item2, app);
            }
            return app;
        }

        private static Func<IDictionary<string, object>, Task> Wrap(object middleware, object[] args, Func<IDictionary<string, object>, Task> next)
        {
            // Only three middleware shapes are accepted here: an AppFunc-to-AppFunc delegate, an
            // OwinMiddleware type constructed with the next step followed by the Use arguments, or
            // an OwinMiddleware instance. An instance never gets the next step, so it ends the
            // pipeline. Katana accepts more shapes, but here anything else throws
            // NotSupportedException when Build runs.
            var func = middleware as Func<Func<IDictionary<string, object>, Task>, Func<IDictionary<string, object>, Task>>;
            if (func != null)
            {
                return func(next);
            }
            var type = middleware as Type;
            if (type != null && typeof(OwinMiddleware).IsAssignableFrom(type))
            {
                var ctorArgs = new object[] { new AppFuncMiddleware(next) }.Concat(args).ToArray();
                var instance = (OwinMiddleware)Activator.CreateInstance(type, ctorArgs);
                return env => instance.Invoke(new OwinContext(env));
            }
            var owinMiddleware = middleware as OwinMiddleware;
            if (owinMiddleware != null)
            {
                return env => owinMiddleware.Invoke(new OwinContext(env));
            }
            throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Middleware of type '{0}' is not supported.", middleware.GetType()));
        }
    }

    /// <summary>Stand-in: serves an OWIN AppFunc over HttpListener, one task per request.</summary>
    internal sealed class HttpListenerServer : IDisposable
    {
        private readonly List<string> _pathBases = new List<string>();
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();
        private Func<IDictionary<string, object>, Task> _app;

        public HttpListenerServer(IEnumerable<string> urls)
        {
            Listener = new HttpListener();
            foreach (var url in urls)
            {
                // OWIN urls may lack the trailing slash HttpListener wants; "+" and "*" stand for any host.
                var prefix = url.EndsWith("/", StringComparison.Ordinal) ? url : url + "/";
                Listener.Prefixes.Add(prefix);
                var rest = prefix.Substring(prefix.IndexOf("://", StringComparison.Ordinal) + 3);
                var slash = rest.IndexOf('/');
                _pathBases.Add(slash < 0 ? string.Empty : rest.Substring(slash).TrimEnd('/'));
            }
        }

        public HttpListener Listener { get; private set; }

        public void Start(Func<IDictionary<string, object>, Task> app)
        {
            _app = app;
            Listener.Start();
            Task.Run(() => AcceptLoop());
        }

        public void Dispose()
        {
            _stop.Cancel();
            try
            {
                if (Listener.IsListening)
                {
                    Listener.Stop();
                }
                Listener.Close();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                HttpListenerContext context;
                try
                {
                    context = await Listener.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception) when (_stop.IsCancellationRequested || !Listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                var ignored = Task.Run(() => Serve(context));
            }
        }

        private async Task Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var path = request.Url.AbsolutePath;
                var pathBase = _pathBases
                    .Where(b => path.StartsWith(b, StringComparison.OrdinalIgnoreCase) && (path.Length == b.Length || path[b.Length] == '/'))
                    .OrderByDescending(b => b.Length)
                    .FirstOrDefault() ?? string.Empty;
                var requestHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                foreach (string name in request.Headers)
                {
                    requestHeaders[name] = request.Headers.GetValues(name);
                }
                var responseHeaders = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                // The whole response body is buffered in memory and sent only after the app's task
                // completes, so a streamed response reaches the client all at once. Katana writes
                // to the listener's output stream as the app writes.
                var responseBody = new MemoryStream();
                // owin.CallCancelled is the server's stop token, so it fires only when the host is
                // disposed and not when a client disconnects. ssl.ClientCertificate is always null
                // here.
                var env = new Dictionary<string, object>(StringComparer.Ordinal)
                {
                    { "owin.Version", "1.0" },
                    { "owin.RequestMethod", request.HttpMethod },
                    { "owin.RequestScheme", request.Url.Scheme },
                    { "owin.RequestProtocol", "HTTP/" + request.ProtocolVersion.ToString(2) },
                    { "owin.RequestPathBase", pathBase },
                    { "owin.RequestPath", path.Substring(pathBase.Length) },
                    { "owin.RequestQueryString", request.Url.Query.TrimStart('?') },
                    { "owin.RequestHeaders", requestHeaders },
                    { "owin.RequestBody", request.InputStream },
                    { "owin.ResponseHeaders", responseHeaders },
                    { "owin.ResponseBody", responseBody },
                    { "owin.CallCancelled", _stop.Token },
                    { "server.User", context.User },
                    { "server.RemoteIpAddress", request.RemoteEndPoint == null ? null : request.RemoteEndPoint.Address.ToString() },
                    { "server.RemotePort", request.RemoteEndPoint == null ? null : request.RemoteEndPoint.Port.ToString(CultureInfo.InvariantCulture) },
                    { "server.LocalIpAddress", request.LocalEndPoint == null ? null : request.LocalEndPoint.Address.ToString() },
                    { "server.LocalPort", request.LocalEndPoint == null ? null : request.LocalEndPoint.Port.ToString(CultureInfo.InvariantCulture) },
                    { "server.IsLocal", request.IsLocal },
                    { "ssl.ClientCertificate", null },
                    { typeof(HttpListenerContext).FullName, context },
                };
                await _app(env).ConfigureAwait(false);

                object status;
                response.StatusCode = env.TryGetValue("owin.ResponseStatusCode", out status) && status is int ? (int)status : 200;
                object reason;
                if (env.TryGetValue("owin.ResponseReasonPhrase", out reason) && reason is string)
                {
                    response.StatusDescription = (string)reason;
                }
                foreach (var header in responseHeaders)
                {
                    // A Content-Length header set by the app is dropped here. The length sent is
                    // always the size of the buffered body.
                    if (string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    if (string.Equals(header.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                    {
                        response.ContentType = string.Join(", ", header.Value);
                        continue;
                    }
                    foreach (var value in header.Value)
                    {
                        response.Headers.Add(header.Key, value);
                    }
                }
                response.ContentLength64 = responseBody.Length;
                responseBody.Position = 0;
                await responseBody.CopyToAsync(response.OutputStream).ConfigureAwait(false);
            }
            catch (Exception)
            {
                try
                {
                    response.StatusCode = 500;
                }
                catch (InvalidOperationException)
                {
                    // Headers already sent.
                }
            }
            finally
            {
                try
                {
                    response.Close();
                }
                catch (Exception)
                {
                    // The client went away.
                }
            }
        }
    }
}
