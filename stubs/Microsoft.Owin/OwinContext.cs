// Stand-in for Microsoft.Owin (Katana's helper types over the OWIN environment), which no package
// registry serves because Owin is not served: typed access to the request and response held in an
// OWIN environment dictionary (keys of the OWIN 1.0 specification), and the middleware base class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;

namespace Microsoft.Owin
{
    /// <summary>Stand-in: a path ("/a/b"), empty when there is none.</summary>
    public struct PathString : IEquatable<PathString>
    {
        public static readonly PathString Empty = new PathString(string.Empty);

        private readonly string _value;

        public PathString(string value)
        {
            if (!string.IsNullOrEmpty(value) && value[0] != '/')
            {
                throw new ArgumentException("The path must start with '/'.", "value");
            }
            _value = value;
        }

        public string Value
        {
            get { return _value; }
        }

        public bool HasValue
        {
            get { return !string.IsNullOrEmpty(_value); }
        }

        public bool StartsWithSegments(PathString other)
        {
            var value = Value ?? string.Empty;
            var start = other.Value ?? string.Empty;
            return value.StartsWith(start, StringComparison.OrdinalIgnoreCase)
                && (value.Length == start.Length || value[start.Length] == '/');
        }

        public bool Equals(PathString other)
        {
            return string.Equals(Value ?? string.Empty, other.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj)
        {
            return obj is PathString && Equals((PathString)obj);
        }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(Value ?? string.Empty);
        }

        /// <summary>
        /// Returns the raw path, while Katana's PathString.ToString gives the escaped form from
        /// ToUriComponent, so a path with a space or another reserved character prints differently
        /// in this stub.
        /// </summary>
        public override string ToString()
        {
            return Value ?? string.Empty;
        }
    }

    public interface IOwinRequest
    {
        IDictionary<string, object> Environment { get; }

        string Method { get; set; }

        string Scheme { get; set; }

        string Protocol { get; set; }

        PathString PathBase { get; set; }

        PathString Path { get; set; }

        string QueryString { get; set; }

        Uri Uri { get; }

        IDictionary<string, string[]> Headers { get; }

        Stream Body { get; set; }

        IPrincipal User { get; set; }

        CancellationToken CallCancelled { get; }

        string RemoteIpAddress { get; }

        T Get<T>(string key);
    }

    public interface IOwinResponse
    {
        IDictionary<string, object> Environment { get; }

        int StatusCode { get; set; }

        string ReasonPhrase { get; set; }

        IDictionary<string, string[]> Headers { get; }

        Stream Body { get; set; }

        string ContentType { get; set; }

        Task WriteAsync(string text);
    }

    public interface IOwinContext
    {
        IDictionary<string, object> Environment { get; }

        IOwinRequest Request { get; }

        IOwinResponse Response { get; }

        T Get<T>(string key);

        IOwinContext Set<T>(string key, T value);
    }

    /// <summary>Stand-in: the request side of an OWIN environment.</summary>
    public class OwinRequest : IOwinRequest
    {
        public OwinRequest(IDictionary<string, object> environment)
        {
            Environment = environment;
        }

        public IDictionary<string, object> Environment { get; private set; }

        public string Method
        {
            get { return Get<string>("owin.RequestMethod"); }
            set { Environment["owin.RequestMethod"] = value; }
        }

        public string Scheme
        {
            get { return Get<string>("owin.RequestScheme"); }
            set { Environment["owin.RequestScheme"] = value; }
        }

        public string Protocol
        {
            get { return Get<string>("owin.RequestProtocol"); }
            set { Environment["owin.RequestProtocol"] = value; }
        }

        public PathString PathBase
        {
            get { return new PathString(Get<string>("owin.RequestPathBase")); }
            set { Environment["owin.RequestPathBase"] = value.Value ?? string.Empty; }
        }

        public PathString Path
        {
            get { return new PathString(Get<string>("owin.RequestPath")); }
            set { Environment["owin.RequestPath"] = value.Value ?? string.Empty; }
        }

        public string QueryString
        {
            get { return Get<string>("owin.RequestQueryString"); }
            set { Environment["owin.RequestQueryString"] = value; }
        }

        /// <summary>
        /// Falls back to a fixed "localhost" when the Host header is missing or has no values,
        /// where Katana builds the host from the server's local address and port; Katana also
        /// returns a HostString here, not a string.
        /// </summary>
        public string Host
        {
            get
            {
                string[] host;
                return Headers.TryGetValue("Host", out host) && host.Length > 0 ? host[0] : "localhost";
            }
        }

        public Uri Uri
        {
            get
            {
                var query = QueryString;
                return new Uri(Scheme + "://" + Host + PathBase + Path + (string.IsNullOrEmpty(query) ? string.Empty : "?" + query));
            }
        }

        public IDictionary<string, string[]> Headers
        {
            get { return Get<IDictionary<string, string[]>>("owin.RequestHeaders"); }
        }

        public Stream Body
        {
            get { return Get<Stream>("owin.RequestBody"); }
            set { Environment["owin.RequestBody"] = value; }
        }

        public IPrincipal User
        {
            get { return Get<IPrincipal>("server.User"); }
            set { Environment["server.User"] = value; }
        }

        public CancellationToken CallCancelled
        {
            get { return Get<CancellationToken>("owin.CallCancelled"); }
        }

        public string RemoteIpAddress
        {
            get { return Get<string>("server.RemoteIpAddress"); }
        }

        /// <summary>
        /// A stored value whose type is not T gives default(T) in this stub, where Katana's Get
        /// casts it and so throws InvalidCastException; Method, Headers, User, CallCancelled and
        /// the other getters above go through this method and inherit the difference.
        /// </summary>
        public T Get<T>(string key)
        {
            object value;
            return Environment.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }
    }

    /// <summary>Stand-in: the response side of an OWIN environment.</summary>
    public class OwinResponse : IOwinResponse
    {
        public OwinResponse(IDictionary<string, object> environment)
        {
            Environment = environment;
        }

        public IDictionary<string, object> Environment { get; private set; }

        public int StatusCode
        {
            get
            {
                object value;
                return Environment.TryGetValue("owin.ResponseStatusCode", out value) && value is int ? (int)value : 200;
            }
            set { Environment["owin.ResponseStatusCode"] = value; }
        }

        public string ReasonPhrase
        {
            get
            {
                object value;
                return Environment.TryGetValue("owin.ResponseReasonPhrase", out value) ? value as string : null;
            }
            set { Environment["owin.ResponseReasonPhrase"] = value; }
        }

        public IDictionary<string, string[]> Headers
        {
            get { return (IDictionary<string, string[]>)Environment["owin.ResponseHeaders"]; }
        }

        public Stream Body
        {
            // A missing "owin.ResponseBody" key throws KeyNotFoundException in this stub, where
            // Katana reads the key with Get and gives null.
            get { return (Stream)Environment["owin.ResponseBody"]; }
            set { Environment["owin.ResponseBody"] = value; }
        }

        public string ContentType
        {
            get
            {
                string[] value;
                return Headers.TryGetValue("Content-Type", out value) && value.Length > 0 ? value[0] : null;
            }
            set { Headers["Content-Type"] = new[] { value }; }
        }

        /// <summary>
        /// A null text is written as zero bytes in this stub, where Katana hands it straight to the
        /// UTF-8 encoder and so throws ArgumentNullException.
        /// </summary>
        public Task WriteAsync(string text)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty);
            return Body.WriteAsync(bytes, 0, bytes.Length);
        }
    }

    /// <summary>Stand-in: an OWIN environment seen through typed request and response.</summary>
    public class OwinContext : IOwinContext
    {
        public OwinContext(IDictionary<string, object> environment)
        {
            Environment = environment;
            Request = new OwinRequest(environment);
            Response = new OwinResponse(environment);
        }

        public IDictionary<string, object> Environment { get; private set; }

        public IOwinRequest Request { get; private set; }

        public IOwinResponse Response { get; private set; }

        public T Get<T>(string key)
        {
            object value;
            // Same lenient type test as OwinRequest.Get: a wrongly typed value gives default(T)
            // here, not the InvalidCastException that Katana's cast raises.
            return Environment.TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }

        public IOwinContext Set<T>(string key, T value)
        {
            Environment[key] = value;
            return this;
        }
    }

    /// <summary>Stand-in: a step of the pipeline; Invoke handles the request and may pass it on to Next.</summary>
    public abstract class OwinMiddleware
    {
        protected OwinMiddleware(OwinMiddleware next)
        {
            Next = next;
        }

        protected OwinMiddleware Next { get; set; }

        public abstract Task Invoke(IOwinContext context);
    }

    /// <summary>Stand-in: turns the rest of a pipeline (an OWIN AppFunc) into an OwinMiddleware.</summary>
    public sealed class AppFuncMiddleware : OwinMiddleware
    {
        private readonly Func<IDictionary<string, object>, Task> _next;

        public AppFuncMiddleware(Func<IDictionary<string, object>, Task> next) : base(null)
        {
            _next = next;
        }

        public override Task Invoke(IOwinContext context)
        {
            return _next(context.Environment);
        }
    }
}

namespace Owin
{
    using Microsoft.Owin;

    /// <summary>Stand-in: the typed Use of Microsoft.Owin.</summary>
    public static class AppBuilderUseExtensions
    {
        /// <summary>Adds an OwinMiddleware of type T, built with the next step and args.</summary>
        public static IAppBuilder Use<T>(this IAppBuilder app, params object[] args)
        {
            if (app == null)
            {
                throw new ArgumentNullException("app");
            }
            return app.Use(typeof(T), args);
        }

        /// <summary>Adds a step written inline.</summary>
        public static IAppBuilder Use(this IAppBuilder app, Func<IOwinContext, Func<Task>, Task> handler)
        {
            if (app == null)
            {
                throw new ArgumentNullException("app");
            }
            Func<Func<IDictionary<string, object>, Task>, Func<IDictionary<string, object>, Task>> middleware =
                next => env => handler(new OwinContext(env), () => next(env));
            return app.Use(middleware);
        }
    }
}
