using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices.Protocols;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Core.Win32;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    ///     Encapsulates the logic for accessing AD user information in the browsing/container UI.
    /// </summary>
    public sealed class ActiveDirectoryUserController
    {
        /// <summary>
        /// Five seconds is used both as the server-side time limit of the whole search and as the
        /// client timeout of each paged request.
        /// </summary>
        private const int DirectorySearcherTimeoutSeconds = 5;

        // from AdsCommon.h
        private const int UfAccountDisabled = 0x2;

        /// <summary>
        /// Read on every domain query, so changing SearchEntireDirectory affects the next search
        /// without rebuilding the controller.
        /// </summary>
        private bool _searchEntireDirectory;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ActiveDirectoryUserController"/> class.
        /// </summary>
        /// <param name="searchEntireDirectory">Indicates whether to search the entire directory or the function domain.</param>
        public ActiveDirectoryUserController(bool searchEntireDirectory)
        {
            _searchEntireDirectory = searchEntireDirectory;
        }

        /// <summary>
        ///     Gets the machine name of the local host.
        /// </summary>
        /// <value>
        ///     A <see cref="string"/> containing the machine name of the local host.
        /// </value>
        public static string LocalMachineName
        {
            get { return EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBiosHostName); }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether to search the entire directory.
        /// </summary>
        /// <value>
        ///     <c>true</c> to search the entire directory when searching for Active Directory users; otherwise, <c>false</c> to
        ///     search only the managed domain.
        /// </value>
        public bool SearchEntireDirectory
        {
            get { return _searchEntireDirectory; }
            set { _searchEntireDirectory = value; }
        }

        /// <summary>
        ///     Gets a collection of every domain currently visible to the host, including the local host as all.
        /// </summary>
        /// <returns>
        ///     A <see cref="Task{ReadOnlyList}"/> containing a <see cref="IReadOnlyList{T}"/> of <see cref="string"/>
        ///     values
        ///     representing the domain names visible to the local host.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031: Do not catch general exception types",
            Justification = "We wish to gracefully swallow WCF client exceptions and treat them like timeouts.")]
        public static Task<IReadOnlyList<string>> FindVisibleDomainNamesAsync()
        {
            // Runs the forest lookup on a background task so the caller is not blocked by
            // directory discovery.
            return ThreadingExtensions.Run(GetDomainsInternal);
        }

        /// <summary>
        ///     Determines whether the specified account name is valid.
        /// </summary>
        /// <param name="accountName">Name of the account.</param>
        /// <returns><see langword="true"/> if the user is valid; otherwise, <see langword="false"/>.</returns>
        [SuppressMessage(
            "System.Diagnostics",
            "CA1303: Do not pass literals as localized parameters",
            Justification = "This is debug trace output, does not need to be localized.")]
        public static bool IsValidUserName(WindowsAccount accountName)
        {
            Argument.NotNull(accountName, "accountName");

            // An account with no domain cannot be resolved to a SID here, so it is rejected before
            // any lookup.
            if (string.IsNullOrEmpty(accountName.Domain))
            {
                return false;
            }

            // All three forms of the local name are read so a domain written as either the NetBIOS
            // or the DNS host name matches the local machine.
            string hostNameFormat = EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsHostName);
            string domainFormat = EnvironmentExtensions.GetComputerName(ComputerNameFormat.DnsDomain);
            string localMachineName = EnvironmentExtensions.GetComputerName(ComputerNameFormat.NetBiosHostName);

            Trace.Out().Information(
                "ComputerNameFormat.NetBios='{0}', ComputerNameFormat.DnsHostName='{1}', ComputerNameFormat.DnsDomain='{2}', accountName.Domain='{3}'",
                localMachineName,
                hostNameFormat,
                domainFormat,
                accountName.Domain);

            // Determine the correct domain used to get to the SID.
            string domain;

            // Both local host name forms are mapped to the NetBIOS name before the SID lookup.
            if (string.Equals(accountName.Domain, localMachineName, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(accountName.Domain, hostNameFormat, StringComparison.OrdinalIgnoreCase))
            {
                // Use the machine name of the local machine if this is the managed machine.
                domain = localMachineName;
                Trace.Out().Information("Using local machine: '{0}'", localMachineName);
            }
            else if (EnvironmentExtensions.IsDomainJoined)
            {
                // If the domain account is local, use it.
                if (string.Equals(accountName.Domain, EnvironmentExtensions.MachineDomainOrWorkgroup, StringComparison.OrdinalIgnoreCase))
                {
                    domain = EnvironmentExtensions.MachineDomainOrWorkgroup;
                    Trace.Out().Information("Domain joined: '{0}'", domain);
                }

                // If the domain account is do the DNS domain, use it.
                else if (string.Equals(accountName.Domain, domainFormat, StringComparison.OrdinalIgnoreCase))
                {
                    domain = domainFormat;
                    Trace.Out().Information("Domain joined: '{0}'", domain);
                }

                // Otherwise, use the domain supplied with the account.
                else
                {
                    domain = accountName.Domain;
                    Trace.Out().Information("Domain joined: '{0}'", domain);
                }
            }
            else
            {
                return false;
            }

            // Get the SID based on the domain/user specified.
            try
            {
                // Validity is proven only by a successful translation to a SID; the SID itself is
                // discarded.
                NTAccount account = new NTAccount(domain, accountName.UserName);
                account.Translate(typeof(SecurityIdentifier));
                return true;
            }
            catch (SystemException exception)
            {
                Trace.Out().Warning("Error validating username : '{0}'", exception);
            }

            return false;
        }

        /// <summary>
        ///     Uses the supplied authentication credentials to authenticate an account against the preferred domain
        ///     controller and return the normalized account name (possible through a chain of trusts).
        /// </summary>
        /// <param name="account">User name to validate.</param>
        /// <param name="normalizedAccount">If true, contains the new account name.</param>
        /// <returns><c>true</c> on successful validation and normalization, otherwise <c>false</c></returns>
        [SuppressMessage(
            "System.Diagnostics",
            "CA1303: Do not pass literals as localized parameters",
            Justification = "This is debug trace output, does not need to be localized.")]
        public static bool TryGetNormalizedAccountName(
            WindowsAccount account,
            out WindowsAccount normalizedAccount)
        {
            Argument.NotNull(account, "account");
            normalizedAccount = null;

            // Translating to a SID and back returns the name in the form the directory stores it,
            // which may differ in case or domain form from the input, including names resolved
            // through trusts.
            NTAccount rawAccountName = new NTAccount(account.Domain, account.UserName);
            Trace.Out().Information(rawAccountName.ToString());

            try
            {
                SecurityIdentifier accountSid = (SecurityIdentifier)rawAccountName.Translate(typeof(SecurityIdentifier));
                NTAccount ntAccount = (NTAccount)accountSid.Translate(typeof(NTAccount));
                normalizedAccount = WindowsAccount.Parse(ntAccount.Value);
                return true;
            }
            catch (IdentityNotMappedException exception)
            {
                Trace.Out().Warning("Error validating username : '{0}'", exception);
            }

            return false;
        }

        /// <summary>
        ///     Finds the user names in the specified domain.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>
        ///     A <see cref="Task{ReadOnlyList}"/> containing a <see cref="IReadOnlyList{T}"/> of <see cref="string"/>
        ///     values
        ///     representing the user names found in the domain.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031: Do not catch general exception types",
            Justification = "We wish to gracefully swallow WCF client exceptions and treat them like timeouts.")]
        public Task<IReadOnlyList<string>> FindUserNamesInDomainAsync(string domain, CancellationToken cancellationToken)
        {
            return ThreadingExtensions.Run(GetUsernamesInDomainInternal, domain, cancellationToken);
        }

        /// <summary>
        /// When the search fails partway, the entries already returned with the exception are still
        /// harvested so partial results are kept.
        /// </summary>
        private static void ActiveDirectorySearchResultsCompleted(SearchResponse response, ICollection<string> userNames)
        {
            try
            {
                Trace.Out().Information("Received complete response to Active Directory query, found '{0}' possible users", response.Entries.Count);
                EnumerateAccountNames(response.Entries.OfType<SearchResultEntry>(), userNames);
            }
            catch (DirectoryOperationException exception)
            {
                Trace.Out().Warning("Exception caught evaluating search results '{0}'", exception.Message);
                EnumerateAccountNames(((SearchResponse)exception.Response).Entries.Cast<SearchResultEntry>(), userNames);
            }
        }

        /// <summary>
        /// Only entries with a userPrincipalName are used; the UPN is parsed and only its user part
        /// is kept, so the same user name from two UPN suffixes is added once.
        /// </summary>
        private static void EnumerateAccountNames(IEnumerable<SearchResultEntry> resultEntities, ICollection<string> userNames)
        {
            foreach (SearchResultEntry result in resultEntities)
            {
                if (result.Attributes.Contains("userPrincipalName"))
                {
                    string userName = result.Attributes["userPrincipalName"][0].ToString();

                    if (WindowsAccount.TryParse(userName, out WindowsAccount account))
                    {
                        if (!userNames.Contains(account.UserName))
                        {
                            userNames.Add(account.UserName);
                        }
                    }
                    else
                    {
                        Trace.Out().Error("Invalid account name: {0}", userName);
                    }
                }
            }
        }

        /// <summary>
        /// The local host is always in the list, so it is returned even when the forest cannot be
        /// reached.
        /// </summary>
        private static IReadOnlyList<string> GetDomainsInternal()
        {
            // add the local host
            HashSet<string> domainList =
                new HashSet<string>(StringComparer.OrdinalIgnoreCase) { LocalMachineName };

            try
            {
                // A domain present in several sites is kept once because the set ignores case.
                foreach (ActiveDirectorySite site in Forest.GetCurrentForest().Sites)
                {
                    foreach (Domain domain in site.Domains)
                    {
                        domainList.Add(domain.Name);
                    }
                }
            }
            catch (ActiveDirectoryOperationException ex)
            {
                Trace.Out().Warning("Error finding domains in AD Forest: '{0}'", ex.Message);
            }

            return domainList.ToSortedArray();
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031: Do not catch general exception types",
            Justification = "Unable to trap anything less generic.")]
        private static void GetUsernamesFromLocalMachine(string domain, ICollection<string> userNames)
        {
            // Uses the WinNT provider, which enumerates the local account database rather than
            // LDAP.
            using (DirectoryEntry directory = new DirectoryEntry(string.Format(CultureInfo.InvariantCulture, "WinNT://{0}", domain)))
            {
                foreach (DirectoryEntry child in directory.Children)
                {
                    if (child.SchemaClassName.Equals("User", StringComparison.Ordinal))
                    {
                        PropertyValueCollection userFlags =
                            child.Properties.OfType<PropertyValueCollection>()
                                .FirstOrDefault(property => property.PropertyName.Equals("UserFlags", StringComparison.Ordinal));

                        // Accounts with the disabled bit set are left out, matching the
                        // disabled-account filter of the LDAP query.
                        if (((int)userFlags.Value & UfAccountDisabled) != UfAccountDisabled)
                        {
                            userNames.Add(child.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requests pages of 100 entries and resends with the server cookie until an empty cookie
        /// marks the last page; responses gathered before an error are still returned.
        /// </summary>
        private static List<SearchResponse> SearchDirectory(DirectoryRequest searchRequest, DirectoryConnection connection)
        {
            List<SearchResponse> items = new List<SearchResponse>();

            try
            {
                PageResultRequestControl pageResultRequestControl = new PageResultRequestControl(100);
                searchRequest.Controls.Add(pageResultRequestControl);

                // continue searching while data is found.
                while (true)
                {
                    SearchResponse searchResults = (SearchResponse)connection.SendRequest(searchRequest);
                    items.Add(searchResults);

                    // Assumes the first response control is the paging control echoed back for the
                    // request control added above.
                    PageResultResponseControl pageResultResponseControl = (PageResultResponseControl)searchResults.Controls[0];

                    // if no more data found, stop searching
                    if (pageResultResponseControl.Cookie.Length == 0)
                    {
                        break;
                    }

                    // set the cookie value for searching on next loop iteration
                    pageResultRequestControl.Cookie = pageResultResponseControl.Cookie;
                }
            }
            catch (DirectoryOperationException ex)
            {
                Trace.Out().Warning("Error searching Active Directory: '{0}'", ex.Message);
            }

            return items;
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1031: Do not catch general exception types",
            Justification = "Catch-all required because we are potentially depending on DNS and LDAP names that are not available from within the local machine model.")]
        private IReadOnlyList<string> GetUsernamesInDomainInternal(string domain)
        {
            try
            {
                HashSet<string> userNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                // The local host has no LDAP directory, so its accounts are read through the WinNT
                // provider instead.
                if (string.Equals(domain, LocalMachineName, StringComparison.OrdinalIgnoreCase))
                {
                    GetUsernamesFromLocalMachine(domain, userNames);
                    return userNames.ToSortedArray();
                }

                // The base DN is built from the DNS name, for example "corp.example.com" gives
                // "cn=users,dc=corp,dc=example,dc=com", or without the users container when the
                // entire directory is searched.
                StringBuilder searchQuery = new StringBuilder();

                if (!_searchEntireDirectory)
                {
                    searchQuery.Append("cn=users");
                }

                if (domain != null)
                {
                    foreach (string segment in domain.Split('.'))
                    {
                        if (searchQuery.Length > 0)
                        {
                            searchQuery.Append(',');
                        }

                        searchQuery.AppendFormat(CultureInfo.InvariantCulture, "dc={0}", segment);
                    }
                }

                // A null domain lets the connection use the default domain controller, with an
                // empty base DN when the entire directory is searched.
                using (LdapConnection connection = new LdapConnection(domain))
                {
                    connection.SessionOptions.AutoReconnect = true;
                    connection.SessionOptions.TcpKeepAlive = true;

                    // the domain controller must be reachable
                    if (!connection.SessionOptions.HostReachable)
                    {
                        Trace.Out().Warning(
                            "Domain controller host not reachable: '{0}'",
                            string.IsNullOrEmpty(connection.SessionOptions.HostName) ? domain : connection.SessionOptions.HostName);

                        // Thrown to leave the method early; it is not caught by the handlers
                        // below, so it reaches the caller.
                        throw new InvalidOperationException(
                            string.Format(
                                CultureInfo.CurrentCulture,
                                "Domain controller host not reachable: '{0}'",
                                string.IsNullOrEmpty(connection.SessionOptions.HostName) ? domain : connection.SessionOptions.HostName));
                    }

                    SearchRequest searchRequest = new SearchRequest(
                        searchQuery.ToString(),
                        "(&(objectCategory=person)(objectClass=user)(!(userAccountControl:1.2.840.113556.1.4.803:=2)))",
                        System.DirectoryServices.Protocols.SearchScope.Subtree,
                        "samAccountName",
                        "userPrincipalName");

                    // set the time of the entire search operation
                    searchRequest.TimeLimit = TimeSpan.FromSeconds(DirectorySearcherTimeoutSeconds);

                    // set the time of an individual request
                    connection.Timeout = TimeSpan.FromSeconds(DirectorySearcherTimeoutSeconds);

                    foreach (SearchResponse searchResults in SearchDirectory(searchRequest, connection))
                    {
                        ActiveDirectorySearchResultsCompleted(searchResults, userNames);
                    }

                    return userNames.ToSortedArray();
                }
            }
            catch (LdapException ldapException)
            {
                Trace.Out().Warning("Error searching Active Directory: '{0}'", ldapException.Message);
            }
            catch (ActiveDirectoryOperationException ldapException)
            {
                Trace.Out().Warning("Error searching Active Directory: '{0}'", ldapException.Message);
            }

            // Any LDAP or directory failure yields an empty list rather than an error.
            return Array.Empty<string>();
        }
    }
}
