/*
 * Turns directory paths into machine records. Each path is looked up under a Windows identity
 * built from the directory credential, and only entries whose objectClass includes computer become
 * ResolvableMachine objects. ResolveItemByDirectoryPath does one FindOne per path and turns COM
 * and invalid-operation failures into a logged null. Because of that, a bad path is skipped and
 * the rest of the list is still processed. The LDAP container resolver feeds
 * FindSecurityGroupMachines with paths built from a group's member attribute.
 */
using MELRERO.Core;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
  /// <summary>
  /// Provides operations for resolving machine paths of Active Directory machines.
  /// </summary>
  public static class ActiveDirectoryPathResolver
  {
    /// <summary>
    /// Finds security group machines.
    /// </summary>
    /// <param name="directoryCredential">The directory credential.</param>
    /// <param name="entityCredential">The entity credential.</param>
    /// <param name="machinePaths">The machine paths.</param>
    /// <param name="extendedProperties">The extended properties.</param>
    /// <param name="connectionMethod">The protocol through which to connect to the machine (WMI or SSH).</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public static IReadOnlyList<ResolvableMachine> FindSecurityGroupMachines(Credential directoryCredential, Credential entityCredential, IReadOnlyList<String> machinePaths, PropertyBag extendedProperties, ConnectionMethod connectionMethod, CancellationToken cancellationToken)
    {
      Argument.NotNull(machinePaths, nameof(machinePaths));

      var machines = new List<ResolvableMachine>();
      // One identity is created for the whole loop and disposed after it, so every path is
      // searched under the same directory credential.
      using (var windowsIdentity = NetworkCredentials.GetWindowsIdentityForUser(directoryCredential))
      {
        foreach (var machinePath in machinePaths)
        {
          // A null result means the lookup failed or matched nothing; the path is skipped here
          // because any failure has already been logged.
          var searchResult = ResolveItemByDirectoryPath(windowsIdentity, machinePath, cancellationToken);
          if (searchResult != null)
          {
            var objectClasses = searchResult.Properties["objectClass"];
            // Groups, users and other object types among the paths are dropped here. The
            // null-conditional covers an entry with no objectClass values.
            if (objectClasses?.Contains("computer") == true)
            {
              String fullyQualifiedDomainName = null;
              var dnsHostNames = searchResult.Properties["dnsHostName"];
              // dnsHostName may be absent, in which case the fully qualified name stays null.
              if (dnsHostNames.Count != 0)
              {
                fullyQualifiedDomainName = dnsHostNames[0].ToString();
              }
              // Each computer entry is expected to carry a name value; its first value becomes the
              // machine name.
              var name = searchResult.Properties["name"][0].ToString();
              // Address and domain are left null. The entity credential, not the directory one, is
              // attached, so the machine is later contacted with its own credential.
              var rm = new ResolvableMachine(null, name, null, fullyQualifiedDomainName, entityCredential, connectionMethod, extendedProperties);
              machines.Add(rm);
            }
          }
        }
      }
      // Empty when no path resolved to a computer entry.
      return machines;
    }

    [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "The caller owns the DirectoryEntry and the DirectorySearcher")]
    internal static SearchResult ResolveItemByDirectoryPath(WindowsIdentity windowsIdentity, String directoryPath, CancellationToken cancellationToken)
    {
      // The bind and search run inside RunAs so they use the impersonated identity rather than the
      // process account.
      return windowsIdentity.RunAs(() =>
      {
        using (var entry = new DirectoryEntry(directoryPath))
        using (var searcher = new DirectorySearcher(entry))
        {
          try
          {
            // Cancellation is checked once before searching. The OperationCanceledException it
            // throws is not matched by the catch filter and propagates to the caller.
            cancellationToken.ThrowIfCancellationRequested();

            return searcher.FindOne();
          }
          catch (Exception ex) when (ex is COMException || ex is InvalidOperationException)
          {
            // A bind or search error becomes a logged null, so one unreachable member does not
            // abort resolution of the whole group.
            Trace.Out().Error(@"Error finding item at '{0}'", directoryPath, ex);
          }
        }

        return null;
      });
    }
  }
}
