using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Represents a container resolvable entity in a Lightweight Directory Access Protocol (LDAP) service.
  /// </summary>
  public abstract class LdapContainerResolvableEntity : ResolvableMachineContainer
  {
    /// <summary>
    /// HRESULT for a logon failure; it is reported apart from other enumeration failures.
    /// </summary>
    private const Int32 LogonFailureHResult = unchecked((Int32)0x8007052E);

    private readonly Boolean _includeChildren;
    private String _domain = String.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="LdapContainerResolvableEntity"/> class.
    /// </summary>
    /// <param name="name">The name of this container.</param>
    /// <param name="includeChildren">Whether to include child containers in the search.</param>
    /// <param name="credential">The credentials used to resolve machines.</param>
    /// <param name="containerCredential">The credentials used to access the container.</param>
    /// <param name="connectionMethod">The protocol through which to connect to the machine (WMI or SSH).</param>
    /// <param name="extendedProperties">The extended properties of this container.</param>
    protected LdapContainerResolvableEntity(String name, Boolean includeChildren, Credential credential, Credential containerCredential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
      : base(name, credential, containerCredential, connectionMethod, extendedProperties)
    {
      _includeChildren = includeChildren;
    }

    /// <summary>
    /// Gets or sets the domain that we're querying for this container.
    /// </summary>
    public String Domain
    {
      get { return _domain; }
      set { _domain = value; }
    }

    /// <summary>
    /// Gets whether to include child containers in the search.
    /// </summary>
    public Boolean IncludeChildren
    {
      get { return _includeChildren; }
    }

    /// <summary>
    /// Returns the real machines that are part of this resolvable container.
    /// </summary>
    /// <param name="resolver">The resolver.</param>
    /// <param name="excluder">The exclusions.</param>
    /// <returns>The real machines that are part of this resolvable container.</returns>
    public override IReadOnlyList<ResolvableEntity> ResolveContainer(Resolver resolver, IExcluder excluder)
    {
      Argument.NotNull(resolver, nameof(resolver));

      var resolvableEntities = new List<ResolvableEntity>();

      using (var windowsIdentity = NetworkCredentials.GetWindowsIdentityForUser(ContainerCredential))
      {
        // Computers found directly in the container come first, then the computer members of the
        // container read as a group.
        var searchResults = ResolveItemsByFilter(windowsIdentity, "(|(objectclass=computer))", resolver.CancellationToken);
        foreach (var item in searchResults)
        {
          // Entries without "cn" are skipped; "name", when present, takes the place of the "cn"
          // value.
          if (item.Properties.Contains("cn"))
          {
            var resolvableEntityName = item.Properties["cn"][0].ToString();

            if (item.Properties.Contains("name") && item.Properties["name"].Count > 0)
            {
              resolvableEntityName = item.Properties["name"][0].ToString();
            }

            String fullyQualifiedDomainName = null;
            if (item.Properties.Contains("dnshostname") && item.Properties["dnshostname"].Count > 0)
            {
              fullyQualifiedDomainName = item.Properties["dnshostname"][0].ToString();
            }

            resolvableEntities.Add(new ResolvableMachine(null, resolvableEntityName, null, fullyQualifiedDomainName, Credential, ConnectionMethod, ExtendedProperties));
          }
        }

        // Both lookups share the container identity, so it must stay alive until the group members
        // have been resolved.
        resolvableEntities.AddRange(ResolveSecurityGroupMachines(windowsIdentity, resolver.CancellationToken));
      }

      return resolvableEntities;
    }

    /// <summary>
    /// Calculates the directory entry path.
    /// </summary>
    /// <returns>The directory entry path.</returns>
    protected virtual String CalculateDirectoryEntryPath()
    {
      return String.Format(CultureInfo.InvariantCulture, @"LDAP://{0}", Name);
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "The caller owns the DirectorySearcher")]
    private SearchResult[] ResolveItemsByFilter(WindowsIdentity windowsIdentity, String filter, CancellationToken cancellationToken)
    {
      var path = CalculateDirectoryEntryPath();
      Trace.Out().Verbose(@"Path: {0} Include children: {1}", path, _includeChildren);
      return windowsIdentity.RunAs(() =>
      {
        using (var entry = new DirectoryEntry(path))
        using (var searcher = new DirectorySearcher(entry))
        {
          searcher.Filter = filter;
          // A non-zero page size makes the search page, so results beyond the server's
          // single-reply limit are still returned.
          searcher.PageSize = 1000;
          // Without child containers only direct children are searched; the base object itself is
          // left out.
          searcher.SearchScope = _includeChildren ? SearchScope.Subtree : SearchScope.OneLevel;
          searcher.Tombstone = false;
          // Only the attributes read by ResolveContainer are loaded.
          searcher.PropertiesToLoad.AddRange(new String[] { "cn", "name", "dnshostname" });

          try
          {
            cancellationToken.ThrowIfCancellationRequested();

            using (var searchResults = searcher.FindAll())
            {
              // The results are copied out before the collection is disposed and the impersonation
              // ends.
              return searchResults.Cast<SearchResult>().ToArray();
            }
          }
          catch (COMException ex)
          {
            Trace.Out().Error(ex);

            // Bad credentials get their own error, so they are not reported as a plain enumeration
            // failure.
            if (ex.ErrorCode == LogonFailureHResult)
            {
              throw ResolutionExceptionFactory.CreateLogOnFailure(path, ex);
            }

            throw ResolutionExceptionFactory.CreateFailedToEnumerate(path, ex);
          }
          catch (InvalidOperationException ex)
          {
            Trace.Out().Error(ex);

            throw ResolutionExceptionFactory.CreateFailedToEnumerate(path, ex);
          }
        }
      });
    }

    private IReadOnlyList<ResolvableMachine> ResolveSecurityGroupMachines(WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
    {
      var groupPath = CalculateDirectoryEntryPath();
      // Search result contains member paths. Need to resolve these to actual directory entries.
      var groupSearchResult = ActiveDirectoryPathResolver.ResolveItemByDirectoryPath(windowsIdentity, groupPath, cancellationToken);
      if (groupSearchResult == null)
      {
        return Array.Empty<ResolvableMachine>();
      }

      var domainPath = groupPath.Substring(0, groupPath.LastIndexOf('/'));
      // Members that are not string values are dropped.
      var machinePaths = groupSearchResult.Properties["member"]
        .OfType<String>()
        .Select(memberPath => String.Format(CultureInfo.InvariantCulture, @"{0}/{1}", domainPath, memberPath))
        .ToArray();

      if (machinePaths.Length == 0)
      {
        return Array.Empty<ResolvableMachine>();
      }

      return ActiveDirectoryPathResolver.FindSecurityGroupMachines(ContainerCredential, Credential, machinePaths, ExtendedProperties, ConnectionMethod, cancellationToken);
    }
  }
}
