/*
 * Carries the outcome of a parse as three lists (hostnames, IP addresses and error messages), set
 * once by the constructor and exposed read-only.
 */
using System.Collections.Generic;
using System.Net;

namespace MELRERO.Protect.Forms.Options
{
    internal sealed class ConsoleAliasParseResults
    {
        private readonly IReadOnlyList<string> _errors;
        private readonly IReadOnlyList<string> _hostnames;
        private readonly IReadOnlyList<IPAddress> _ipAddresses;

        /// <summary>
        /// Stores the given references as they are, with no copying or null checks, so a null
        /// argument comes back as a null property.
        /// </summary>
        internal ConsoleAliasParseResults(IReadOnlyList<string> hostnames, IReadOnlyList<IPAddress> ipAddresses, IReadOnlyList<string> errors)
        {
            _ipAddresses = ipAddresses;
            _hostnames = hostnames;
            _errors = errors;
        }

        internal IReadOnlyList<string> Errors
        {
            get { return _errors; }
        }

        internal IReadOnlyList<string> Hostnames
        {
            get { return _hostnames; }
        }

        internal IReadOnlyList<IPAddress> IPAddresses
        {
            get { return _ipAddresses; }
        }
    }
}
