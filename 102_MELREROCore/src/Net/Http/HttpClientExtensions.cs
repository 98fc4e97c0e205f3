namespace MELRERO.Core.Net.Http {
    using System;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Reflection;

    /// <summary>
    /// Helpers for <see cref="HttpClient"/>.
    /// </summary>
    public static class HttpClientExtensions {

        /// <summary>
        /// Adds a User-Agent header naming the running program and its version (for example
        /// "MELRERO.Console/9.4.0.0") to every request of the client.
        /// </summary>
        public static void AddUserAgent(this HttpClient client) {
            Argument.NotNull(client, "client");

            AssemblyName program = (Assembly.GetEntryAssembly() ?? typeof(HttpClientExtensions).Assembly).GetName();
            String product = program.Name.Replace(' ', '.');
            String version = program.Version == null ? null : program.Version.ToString();
            client.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(product, version));
        }
    }
}
