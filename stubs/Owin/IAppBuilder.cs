// Stand-in for Owin (the OWIN startup interface, Owin.dll), which no package registry serves:
// the builder a web application's startup adds its middleware to.
using System;
using System.Collections.Generic;

namespace Owin
{
    /// <summary>Stand-in: collects the middleware of an OWIN pipeline and the host's properties.</summary>
    public interface IAppBuilder
    {
        /// <summary>Host properties, e.g. the HttpListener under typeof(HttpListener).FullName.</summary>
        IDictionary<string, object> Properties { get; }

        /// <summary>Adds a middleware: an OwinMiddleware type (built with the next one and args) or a Func&lt;AppFunc, AppFunc&gt;.</summary>
        IAppBuilder Use(object middleware, params object[] args);

        /// <summary>Builds the pipeline as the type asked for (Func&lt;IDictionary&lt;string, object&gt;, Task&gt;).</summary>
        object Build(Type returnType);

        IAppBuilder New();
    }
}
