/*
 * Holds the inputs for a directory search, fixed at construction and readable only within this
 * assembly. These are a domain, an account name, a password, a parent organizational unit and a
 * search filter.
 */
using PlatformArgument = MELRERO.Core.Argument;

namespace MELRERO.UI.Controllers
{
    public sealed class DirectorySearchParameters
    {
        readonly string _clearTextPassword;
        readonly string _directorySearchFilter;
        readonly string _domain;
        readonly string _parentOrganizationalUnit;
        readonly string _userName;

        public DirectorySearchParameters(string domain, string userName, string clearTextPassword, string parentOrganizationalUnit, string directorySearchFilter)
        {
            // Only the domain is normalized: null becomes an empty string, while every other value
            // is stored as passed, null included.
            _domain = domain ?? string.Empty;
            _userName = userName;
            _clearTextPassword = clearTextPassword;
            _parentOrganizationalUnit = parentOrganizationalUnit;
            _directorySearchFilter = directorySearchFilter;
        }

        /// <summary>
        /// Returned exactly as given, as plain text.
        /// </summary>
        internal string ClearTextPassword
        {
            get { return _clearTextPassword; }
        }

        internal string DirectorySearchFilter
        {
            get { return _directorySearchFilter; }
        }

        internal string Domain
        {
            get { return _domain; }
        }

        internal string ParentOrganizationalUnit
        {
            get { return _parentOrganizationalUnit; }
        }

        internal string UserName
        {
            get { return _userName; }
        }
    }
}
