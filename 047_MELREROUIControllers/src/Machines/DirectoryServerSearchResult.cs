/*
 * Holds the outcome of looking up domains on one directory server: the server, the list of domain
 * strings and an error message, each stored unchanged by the internal constructor. SourceName
 * falls back to an empty string when no source is set.
 */
using System.Collections.Generic;
using MELRERO.Data.Protect.Machines;

namespace MELRERO.UI.Controllers.Machines
{
    public sealed class DirectoryServerSearchResult
    {
        private readonly IReadOnlyList<string> _domains;
        private readonly string _errorMessage;
        private readonly DirectoryServer _source;

        #region Constructor

        internal DirectoryServerSearchResult(
            DirectoryServer source,
            IReadOnlyList<string> domains,
            string errorMessage)
        {
            _source = source;
            _domains = domains;
            _errorMessage = errorMessage;
        }

        #endregion Constructor

        #region Properties

        public IReadOnlyList<string> Domains => _domains;

        public string ErrorMessage => _errorMessage;

        public DirectoryServer Source => _source;

        public string SourceName => _source?.Name ?? string.Empty;

        #endregion Properties
    }
}
