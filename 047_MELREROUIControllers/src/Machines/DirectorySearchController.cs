/*
 * Runs Active Directory lookups: it lists the domains of a forest and the organizational units,
 * containers and groups under a parent, and it finds computer objects as ResolvableMachine items.
 * A DirectorySearchController instance holds one set of DirectorySearchParameters.
 * FindScopeAndNamingContext turns those parameters into an LDAP path and a search scope, and
 * Execute runs the filter through a DirectorySearcher. The static finders build such an instance,
 * call Execute, and turn the SearchResultCollection into sorted business objects. When Execute
 * hits a COM error it returns null, and the converters treat that as an empty result. Domain
 * discovery first tries to resolve a Forest and then falls back to a PrincipalContext lookup; its
 * results come back as a DirectoryServerSearchResult that carries any error text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Authentication;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;
using MELRERO.Core.DirectoryServices;
using MELRERO.Core.Security;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines.MachineResolver;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;
using DirectoryServer = MELRERO.Data.Protect.Machines.DirectoryServer;

namespace MELRERO.UI.Controllers.Machines
{
    /// <summary>
    /// Used to perform active directory searches with the given parameters.
    /// </summary>
    public sealed class DirectorySearchController
    {
        /// <summary>
        /// Compared with DirectoryServicesCOMException.HResult in FindDomainsAlternate to choose
        /// the localized incorrect-username-or-password message over the raw exception text.
        /// </summary>
        private const int ErrorLogonFailureHResult = -2147023570;

        /// <summary>
        /// Read by Execute and FindScopeAndNamingContext; it holds the domain, credentials, parent
        /// OU and LDAP filter for this one search.
        /// </summary>
        private readonly DirectorySearchParameters _parameters;

        public DirectorySearchController(DirectorySearchParameters parameters)
        {
            _parameters = parameters;
        }

        /// <summary>
        /// Performs a search with the given parameters.
        /// This can throw various directory and COM exception types.
        /// </summary>
        /// <exception cref="DirectoryServicesCOMException">An COM problem occurred.</exception>
        public SearchResultCollection Execute()
        {
            // Only the two COM exception types are caught here; any other exception from the
            // search, for example from RootDSE in FindScopeAndNamingContext, reaches the caller.
            try
            {
                (string path, SearchScope scope) = FindScopeAndNamingContext();
                // Empty strings become null, so DirectoryEntry binds with the current security
                // context instead of an empty username or password.
                string? username = string.IsNullOrEmpty(_parameters.UserName)
                                    ? null
                                    : _parameters.UserName;
                string? password = string.IsNullOrEmpty(_parameters.ClearTextPassword)
                                    ? null
                                    : _parameters.ClearTextPassword;
                // Secure authentication is requested both with explicit credentials and with the
                // current context.
                using (var entry = new DirectoryEntry(path, username, password, AuthenticationTypes.Secure))
                using (var ds = new DirectorySearcher(entry, _parameters.DirectorySearchFilter))
                {
                    ds.SearchScope = scope;
                    // Only whether a username and password are present goes to the trace, never
                    // their values.
                    string safeUserName = string.IsNullOrEmpty(username)
                                            ? "No username"
                                            : "Using username";
                    string safePassword = string.IsNullOrEmpty(password)
                                            ? "No password"
                                            : "Using password";
                    Trace.Verbose("Path: '{0}', Username: '{1}', Password: '{2}', Filter: '{3}', SearchScope: '{4}'",
                                path,
                                safeUserName,
                                safePassword,
                                _parameters.DirectorySearchFilter,
                                scope);
                    // FindAll runs the query now; the returned collection is handed to the caller,
                    // while the entry and searcher are disposed when the using blocks end.
                    return ds.FindAll();
                }
            }
            catch (DirectoryServicesCOMException ex)
            {
                Trace.Error(ex);
            }
            catch (COMException ex)
            {
                Trace.Error(ex);
            }

            // A null result means the search failed and was logged; ConvertToResolvedMachines and
            // ConvertToOrganizationalUnits turn null into an empty list.
            return null!;
        }

        /// <summary>
        /// Finds all domains in a forest.
        /// </summary>
        /// <param name="input">A directory server.</param>
        /// <returns>A collection of domains.</returns>
        /// <exception cref="UserViewableException">User name or password incorrect.</exception>
        public static IReadOnlyCollection<DomainEntry> FindDomains(DirectoryServer? input)
        {
            try
            {
                // A null forest means neither the given name nor its connected server, or with no
                // input neither the current forest nor any DNS suffix, resolved.
                Forest? forest = FindForest(input);
                if (forest == null)
                {
                    Trace.Error("No forests found.");

                    // The alternate path can throw UserViewableException for bad credentials, and
                    // this method does not catch it.
                    return FindDomainsAlternate(input);
                }

                Trace.Verbose("Current forest: {0}", forest);

                return ExtractDomains(forest);
            }
            catch (ActiveDirectoryOperationException ex)
            {
                Trace.Warning("Error finding domains in AD Forest: '{0}'", ex.Message);
            }
            catch (AuthenticationException ex)
            {
                Trace.Warning("Error connecting to forest: '{0}'", ex.Message);
            }

            // Directory operation and authentication failures are logged only and give an empty
            // collection, not an error.
            return Array.Empty<DomainEntry>();
        }

        public static Task<DirectoryServerSearchResult>[] FindDomainsAsync(IList<DirectoryServer> servers)
        {
            Argument.NotNull(servers, nameof(servers));
            // Starts one lookup per server and returns the tasks unawaited, in the same order as
            // the servers, so the caller chooses how to await them.
            return servers.Select(FindDomainsAsync).ToArray();
        }

        public static async Task<DirectoryServerSearchResult> FindDomainsAsync(DirectoryServer input)
        {
            Task<IReadOnlyCollection<DomainEntry>> task;
            // A null server or a server with no stored credential is enumerated as the current
            // user; a null server lets FindForest fall back to the current forest.
            if (input?.Credential == null)
            {
                Trace.Verbose("Using integrated auth to enumerate '{0}'", input == null ? "auto" : input.Name);

                task = ThreadingExtensions.Run(FindDomains, input);
            }
            else
            {
                // With a credential, FindDomains runs inside ConsoleController.RunImpersonated
                // using the credential unwrapped from its enveloped form.
                Trace.Verbose("Using credential '{0}' to enumerate '{1}'", input.Credential.Name, input.Name);

                // ReSharper disable once AccessToModifiedClosure
                task = ThreadingExtensions.Run(() => ConsoleController.RunImpersonated(input.Credential.EnvelopedCmsUserCredential.ToCredential(),
                                                                                    () => FindDomains(input)));
            }

            string? errorMessage = null;

            IReadOnlyCollection<DomainEntry> result;
            try
            {
                result = await task.ConfigureAwait(false);
            }
            catch (Exception ex)
            // ReSharper disable once RedundantCatchClause
            {
                // Critical exceptions are rethrown; any other failure becomes the result's error
                // message with an empty domain list, so one bad server does not fail the whole
                // batch.
                if (ex.IsCritical()) throw;

                errorMessage = ex.Message;
                result = Array.Empty<DomainEntry>();
            }

            // Only the FullName of each domain is kept, in logical string order, so names with
            // numbers sort numerically, such as "dom2" before "dom10".
            var domains = result.Select(domain => domain.FullName)
                                .OrderBy(f => f, LogicalStringComparer.Default)
                                .AsReadOnlyList();

            return new DirectoryServerSearchResult(input, domains, errorMessage);
        }

        /// <summary>
        /// Finds machines in an organizational unit.
        /// </summary>
        /// <param name="domain">The domain.</param>
        /// <param name="credential">The credential.</param>
        /// <param name="parentOrganizationalUnit">The parent OU that contains computers.</param>
        /// <returns>A read only list of machines.</returns>
        public static IReadOnlyList<ResolvableMachine> FindOrganizationalUnitMachines(string domain, Credential? credential, OrganizationalUnit? parentOrganizationalUnit, ConnectionMethod connectionMethod)
        {
            // Member machines already on the OU are returned as they are, with no directory query.
            if (parentOrganizationalUnit?.MemberMachines?.Count > 0) return parentOrganizationalUnit.MemberMachines;

            string passwordString = string.Empty;
            // Without a credential the password stays empty, and Execute then binds as the current
            // user.
            if (credential != null)
            {
                using (SecureString pass = credential.Password.FromSecureData())
                {
                    // The temporary char array is cleared once the managed string is built; the
                    // string itself is passed on to the search parameters.
                    char[] chars = pass.ToClearTextCharArray();
                    passwordString = new string(chars);
                    Array.Clear(chars, 0, chars.Length);
                }

            }

            string? searchDns = parentOrganizationalUnit == null
                                    ? string.Empty
                                    : parentOrganizationalUnit.EscapedDistinguishedName;
            var controller = new DirectorySearchController(
                new DirectorySearchParameters(
                    domain,
                    credential == null ? string.Empty : credential.UserName,
                    passwordString,
                    searchDns,
                    "(objectClass=computer)"));
                // This may be null after a COM error, which ConvertToResolvedMachines maps to an
                // empty list.
                SearchResultCollection result = controller.Execute();
            return ConvertToResolvedMachines(result, connectionMethod);
        }

        /// <summary>
        /// Finds the organizational units.
        /// </summary>
        /// <param name="domain">The short version of the domain.</param>
        /// <param name="credential">The user's credentials.</param>
        /// <param name="parentOU">The parent OU to look under.</param>
        /// <returns>A list of OU names and DNs.</returns>
        /// <exception cref="NotSupportedException">For search result bad property values.</exception>
        /// <exception cref="ArgumentException">Thrown when the machines in the secerity group are not returned.</exception>
        public static IReadOnlyList<OrganizationalUnit> FindOrganizationalUnits(string? domain, Credential? credential, string? parentOU, ConnectionMethod connectionMethod)
        {
            string passwordString = string.Empty;
            if (credential != null)
            {
                using (SecureString pass = credential.Password.FromSecureData())
                {
                    char[] chars = pass.ToClearTextCharArray();
                    passwordString = new string(chars);
                    Array.Clear(chars, 0, chars.Length);
                }
            }

            // The filter returns OUs, containers and groups directly under parentOU, or under the
            // domain root when none is given; the scope is always OneLevel because the filter has
            // no computer class.
            var controller = new DirectorySearchController(new DirectorySearchParameters(domain,
                                                                            credential == null ? string.Empty : credential.UserName,
                                                                            passwordString,
                                                                            parentOU,
                                                                            "(|(objectClass=organizationalUnit)(objectClass=container)(objectClass=group))"));
            // Each row that has member values triggers a further machine lookup, so the cost grows
            // with the number of groups found.
            return ConvertToOrganizationalUnits(domain!, credential!, controller.Execute(), connectionMethod);
        }

        private static IReadOnlyList<OrganizationalUnit> ConvertToOrganizationalUnits(string domain, Credential credential, ICollection? searchResult, ConnectionMethod connectionMethod)
        {
            // A failed search (null) gives an empty list instead of throwing.
            if (searchResult == null) return Array.Empty<OrganizationalUnit>();
            var ous = new List<OrganizationalUnit>(searchResult.Count);
            foreach (SearchResult searchResultRow in searchResult)
            {
                // Only rows with "member" values, in practice groups, take the machine-resolving
                // branch; OUs and containers fall through to the plain entry below.
                string[] userUris = searchResultRow.Properties["member"].OfType<string>().ToArray();
                if (userUris.Length > 0)
                {
                    // The new ActiveDirectoryPathResolver no longer understands full LDAP paths as objects returned from ADSI can be resolved
                    // directly, however callers of this method still pass them.  To cope with this we'll strip the other bits off until we're
                    // left with the actually DN we want.
                    var dns = new List<string>();
                    foreach (string userUri in userUris)
                    {
                        var controller = new DirectorySearchController(new DirectorySearchParameters(domain,
                                                                                         null,
                                                                                         null,
                                                                                         userUri,
                                                                                         null));
                        (string distinguishedName, SearchScope scope) = controller.FindScopeAndNamingContext();
                        // Collected paths are resolved together in one FindSecurityGroupMachines
                        // call for this row.
                        dns.Add(distinguishedName);
                    }

                    // The credential is passed through here even though each path was built
                    // without credentials.
                    IReadOnlyList<ResolvableMachine> machines = ActiveDirectoryPathResolver.FindSecurityGroupMachines(credential, null, dns, null, connectionMethod, default);

                    // A group whose members resolve to no machines is added as a plain entry
                    // below, not skipped.
                    if (machines.Count > 0)
                    {
                        ous.Add(new OrganizationalUnit(DistinguishedName.Escape(searchResultRow.Properties["name"][0].ToString()),
                                                       (string)searchResultRow.Properties["distinguishedName"][0],
                                                       machines));

                        continue;
                    }

                }

                // If the organisational unit is empty or contains a very small amount of memebers the above if statement condition
                // will fail or not contain any machines and add a OU without member machines which can cause performance slowdown when
                // used/selected. In both cases we need to add the OU without any Machines which is what the below line does.
                ous.Add(new OrganizationalUnit(DistinguishedName.Escape(searchResultRow.Properties["name"][0].ToString()), (string)searchResultRow.Properties["distinguishedName"][0]));
            }

            // Sorted by unescaped name with the logical comparer, so the escaping added above does
            // not affect the order.
            ous.Sort((x, y) => LogicalStringComparer.Default.Compare(x.UnescapedName, y.UnescapedName));
            return ous;
        }

        private static IReadOnlyList<ResolvableMachine> ConvertToResolvedMachines(ICollection? searchResult, ConnectionMethod connectionMethod)
        {
            // Null means Execute failed; an empty list is returned instead.
            if( searchResult == null ) return Array.Empty<ResolvableMachine>();
            var machines = new List<ResolvableMachine>(searchResult.Count);

            foreach (SearchResult searchResultRow in searchResult)
            {
                string? dnsHostName = null;
                // dNSHostName may be missing, which leaves the host name null, but every row must
                // carry a "name" value or indexing [0] throws.
                ResultPropertyValueCollection dnsHostNameRaw = searchResultRow.Properties["dNSHostName"];
                if (dnsHostNameRaw.Count > 0)
                {
                    dnsHostName = dnsHostNameRaw[0].ToString();
                }

                // The machine is created only from its directory name, optional DNS host name and
                // the chosen connection method, with an empty property bag.
                var resolvedMachine = new ResolvableMachine(null, searchResultRow.Properties["name"][0].ToString(), string.Empty, dnsHostName, null, connectionMethod, new PropertyBag());
                machines.Add(resolvedMachine);
            }

            // Machines are ordered by Name with the logical comparer, as the OU list is.
            machines.Sort((x, y) => LogicalStringComparer.Default.Compare(x.Name, y.Name));

            return machines;
        }

        private static IReadOnlyCollection<DomainEntry> ExtractDomains(Forest forest)
        {
            // Sites can list the same domain more than once; the HashSet keeps one entry when
            // DomainEntry equality treats them as equal.
            var domains = new HashSet<DomainEntry>();

            foreach (ActiveDirectorySite site in forest.Sites)
            {
                foreach (Domain domain in site.Domains)
                {
                    string displayName = domain.Name;

                    // The display name is the Domain's Name, while the second value is read from
                    // the "name" attribute of the domain's directory entry, so the two can differ.
                    string realDomainName = domain.GetDirectoryEntry().Properties["name"][0].ToString()!;

                    domains.Add(new DomainEntry(displayName, realDomainName));
                }
            }

            return domains;
        }

        private static IReadOnlyCollection<DomainEntry> FindDomainsAlternate(DirectoryServer? input)
        {
            // With no server there is nothing to connect to, so the alternate path gives nothing.
            if (input == null)
            {
                return Array.Empty<DomainEntry>();
            }

            try
            {
                // PrincipalContext finds a reachable domain controller for input.Name; that server
                // is then asked directly for its forest.
                using (var ctx = new PrincipalContext(ContextType.Domain, input.Name))
                {
                    // If the forest cannot be reached through the connected server, control falls
                    // to the empty result at the end.
                    if (TryGetForest(ctx.ConnectedServer, DirectoryContextType.DirectoryServer, out Forest? forest))
                    {
                        Trace.Verbose("Current server: {0}", ctx.ConnectedServer);

                        return ExtractDomains(forest);
                    }
                }
            }
            catch (DirectoryServicesCOMException ex)
            {
                Trace.Warning("'{0}'", ex.Message);

                // A logon failure becomes the localized credential message, and other COM errors
                // carry their own message; both are UserViewableException with the original as
                // inner exception.
                if (ex.HResult == ErrorLogonFailureHResult)
                {
                    throw new UserViewableException(Resources.UserNameOrPasswordIncorrect, false, ex);
                }

                // Unlike the other catch blocks here, COM errors are not absorbed but reach the
                // user through FindDomains and FindDomainsAsync.
                throw new UserViewableException(ex.Message, false, ex);
            }
            catch (ActiveDirectoryOperationException ex)
            {
                Trace.Warning("'{0}'", ex.Message);
            }
            catch (AuthenticationException ex)
            {
                Trace.Warning("'{0}'", ex.Message);
            }

            // Reached after a failed forest lookup or a logged directory or authentication error.
            return Array.Empty<DomainEntry>();
        }

        private static Forest? FindForest(DirectoryServer? input)
        {
            // With a named server only that name is tried, first as a forest name and then through
            // its connected server; the machine's own forest and DNS suffixes are not used.
            if (input != null)
            {
                if (TryGetForest(input.Name, DirectoryContextType.Forest, out Forest? forest))
                {
                    return forest;
                }

                // An empty result, when the PrincipalContext lookup failed, ends the search with
                // null.
                string? ldapDomain = FriendlyDomainToLdapDomain(input.Name);
                if (string.IsNullOrEmpty(ldapDomain))
                {
                    return null;
                }

                if (TryGetForest(ldapDomain, DirectoryContextType.Forest, out forest))
                {
                    return forest;
                }

                return null;
            }

            // With no server, the forest of the current machine is tried first.
            try
            {
                return Forest.GetCurrentForest();
            }
            catch (ActiveDirectoryOperationException ex)
            {
                Trace.Warning("Failed to find current forest: '{0}'", ex.Message);
            }

            // Each DNS suffix from the TCP/IP search list is tried in order, and the first that
            // resolves to a forest wins.
            foreach (string suffix in PropertiesController.FindTcpIPDomainSuffixSearchList())
            {
                if (TryGetForest(suffix, DirectoryContextType.Forest, out Forest? forest))
                {
                    return forest;
                }
            }

            return null;
        }

        private (string Path, SearchScope Scope) FindScopeAndNamingContext()
        {
            // OneLevel is the default; only a computer search at the domain root widens it.
            SearchScope scope = SearchScope.OneLevel;
            string path = string.Format(CultureInfo.InvariantCulture, "LDAP://{0}", _parameters.Domain);
            if (string.IsNullOrEmpty(_parameters.Domain))
            {
                using (var rootDse = new DirectoryEntry("LDAP://RootDSE", null, null, AuthenticationTypes.Secure))
                {
                    path = string.Format(CultureInfo.InvariantCulture, "LDAP://{0}", (string)rootDse.Properties["defaultNamingContext"][0]);
                }
            }

            // The computer check is a substring test on the filter text, so any filter containing
            // objectClass=computer searches the whole tree when no OU is set.
            if (string.IsNullOrEmpty(_parameters.ParentOrganizationalUnit))
            {
                // Searching the full subtree makes computers in nested OUs and containers show up
                // in a domain-wide search.
                if (_parameters.DirectorySearchFilter.Contains("objectClass=computer"))
                {
                    scope = SearchScope.Subtree;
                }
            }
            else
            {
                scope = SearchScope.OneLevel;
                path = string.Format(CultureInfo.InvariantCulture, "LDAP://{0}/{1}", _parameters.Domain, _parameters.ParentOrganizationalUnit);
            }

            return (path, scope);
        }

        /// <summary>
        /// UI presents an AD domain in its friendly form, not as a LDAP path. This method converts a friendly name to LDAP path.
        /// This operation is not trivial but the base class method can do it in a straightforward manner.
        /// </summary>
        /// <param name="friendlyDomainName">The domain name usually visible in AD Users and Computers UI.</param>
        private static string FriendlyDomainToLdapDomain(string friendlyDomainName)
        {
            // Stays empty if the PrincipalContext cannot be created, and FindForest treats that as
            // not found.
            string result = string.Empty;

            try
            {
                // The value returned is the name of the server the context connected to, which
                // FindForest then tries as a forest name.
                using (var ctx = new PrincipalContext(ContextType.Domain, friendlyDomainName))
                {
                    result = ctx.ConnectedServer;
                }
            }
            catch (DirectoryServicesCOMException ex)
            {
                Trace.Warning("Couldn't find LDAP domain from {0}, '{1}'", friendlyDomainName, ex.Message);
            }

            return result;
        }

        private static bool TryGetForest(string suffix, DirectoryContextType type, out Forest forest)
        {
            // The out value is null whenever false is returned.
            forest = null!;

            try
            {
                // The context type says whether the name is a forest name or a single directory
                // server.
                forest = Forest.GetForest(new DirectoryContext(type, suffix));
                return true;
            }
            catch (ActiveDirectoryOperationException ex)
            {
                Trace.Warning("Failed to find forest on domain '{0}', {1}", suffix, ex.Message);
            }
            catch (ActiveDirectoryObjectNotFoundException ex)
            {
                Trace.Warning("Failed to find forest on domain '{0}', {1}", suffix, ex.Message);
            }

            // Only those two Active Directory exceptions are turned into false; any other
            // exception, such as an authentication failure, reaches the caller.
            return false;
        }
    }
}
