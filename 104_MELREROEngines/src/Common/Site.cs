/*
 * Models a site as a type, an identifier, an optional name and case-insensitive parameters, and
 * converts it to and from a site: URI. The parsing constructor takes the type from the host, the
 * identifier and name from the first two path segments and the parameters from the query. The Uri
 * property builds that form back with the type in lower case, and equality and hashing compare
 * those built URIs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MELRERO.Engines
{
    /// <summary>
    /// Names where something comes from: a console or an agent, with its identifier, its name and
    /// optional parameters, all in one URI of the form
    /// <c>site://type/identifier/name?parameter=value</c>.
    /// </summary>
    public sealed class Site
    {
        public const string Scheme = "site";
        public const string AgentType = "Agent";
        public const string ConsoleType = "Console";

        private readonly Dictionary<string, string> _parameters;

        public Site(string name, string type, string identifier)
            : this(name, type, identifier, null)
        {
        }

        public Site(string name, string type, string identifier, IDictionary<string, string> parameters)
        {
            // Empty strings are rejected like null for type and identifier, while a null name
            // simply becomes empty.
            if (string.IsNullOrEmpty(type))
                throw new ArgumentNullException(nameof(type));
            if (string.IsNullOrEmpty(identifier))
                throw new ArgumentNullException(nameof(identifier));
            Name = name ?? string.Empty;
            Type = type;
            Identifier = identifier;
            // The parameters are copied into a new case-insensitive dictionary, so later changes
            // to the caller's dictionary do not reach the site; keys that differ only by case make
            // this copy throw ArgumentException.
            _parameters = parameters == null
                ? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, string>(parameters, StringComparer.OrdinalIgnoreCase);
        }

        public Site(Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));
            if (!uri.IsAbsoluteUri || !string.Equals(uri.Scheme, Scheme, StringComparison.OrdinalIgnoreCase))
                throw new FormatException(string.Format(CultureInfo.CurrentCulture, "'{0}' is not a site.", uri));
            string[] segments = uri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length < 1)
                throw new FormatException(string.Format(CultureInfo.CurrentCulture, "'{0}' names no site identifier.", uri));
            // The type is read from the host, which the Uri property writes in lower case; IsAgent
            // and IsConsole ignore case, so they still match.
            Type = Uri.UnescapeDataString(uri.Host);
            Identifier = Uri.UnescapeDataString(segments[0]);
            Name = segments.Length > 1 ? Uri.UnescapeDataString(segments[1]) : string.Empty;
            _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in uri.Query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A pair without '=' becomes a key with an empty value, and a repeated key in any
                // case keeps the last value: "a=1&A=2&b" gives a = 2 and b = empty.
                int equals = pair.IndexOf('=');
                string key = Uri.UnescapeDataString(equals < 0 ? pair : pair.Substring(0, equals));
                _parameters[key] = equals < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(equals + 1));
            }
        }

        public string Name { get; }

        public string Type { get; }

        public string Identifier { get; }

        public IReadOnlyDictionary<string, string> Parameters => _parameters;

        public Uri Uri
        {
            get
            {
                string uri = string.Format(CultureInfo.InvariantCulture, "{0}://{1}/{2}/{3}", Scheme,
                    Uri.EscapeDataString(Type.ToLowerInvariant()), Uri.EscapeDataString(Identifier), Uri.EscapeDataString(Name));
                if (_parameters.Count > 0)
                    uri += "?" + string.Join("&", _parameters.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
                return new Uri(uri);
            }
        }

        public bool IsAgent() => string.Equals(Type, AgentType, StringComparison.OrdinalIgnoreCase);

        public bool IsConsole() => string.Equals(Type, ConsoleType, StringComparison.OrdinalIgnoreCase);

        /// <summary>The parameter's value, or null when the site has no such parameter.</summary>
        public string FindParameter(string name) => name != null && _parameters.TryGetValue(name, out string value) ? value : null;

        public override string ToString() => Uri.ToString();

        /// <summary>
        /// Equality goes through the built URI, so two sites that differ only in the case of Type
        /// compare equal.
        /// </summary>
        public override bool Equals(object obj) => obj is Site other && Uri.Equals(other.Uri);

        public override int GetHashCode() => Uri.GetHashCode();
    }
}
