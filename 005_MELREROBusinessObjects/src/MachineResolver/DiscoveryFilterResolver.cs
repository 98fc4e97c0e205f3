/*
 * Turns stored machine groups and their discovery filters into resolvable entities and excluders
 * that are resolved later. Each public ResolveAsync first goes through CreateAsync, which loads
 * the default credential and the environment settings. The group-ID overloads then load each group
 * from the repository, build its nested groups first and send every other filter to the builder
 * for its category, while the filter-list overload builds entities directly. Credentials are
 * scoped with a stack: the default and caller credentials sit at the bottom, and each group with
 * credentials pushes them while it and its nested groups are built. Filters without their own
 * admin credentials use the top entry, and problems found along the way are returned with the
 * built groups as ContainerResolutionResult entries.
 */
namespace MELRERO.BusinessObjects.MachineResolver
{
using Trace = MELRERO.BusinessObjects.Trace;
#region using directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects.Configuration;
using MELRERO.BusinessObjects.Properties;
using MELRERO.BusinessObjects.Security;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Data;
using MELRERO.Data.Protect.Machines;
using MELRERO.Data.Protect.Machines.VirtualMachines;
using MELRERO.Data.Services.Configuration;
using MELRERO.Data.Services.Credentials;
using MELRERO.Data.Services.Machines;
using MELRERO.Engines;
using MELRERO.Engines.MachineResolver;
using MELRERO.Engines.MachineResolver.VMware;
using ConnectionMethod = MELRERO.Data.Services.Machines.ConnectionMethod;

#endregion

/// <summary>
/// Resolves discovery filters.
/// </summary>
public sealed class DiscoveryFilterResolver
   {
   #region constants & statics

   /// <summary>
   /// Web services port used for a hosted virtual server whose WebServicesPort is null.
   /// </summary>
   private const int DefaultVimServicePort = 443;
   /// <summary>
   /// BuildGroupAsync throws once recursionLevel reaches this value. Top-level groups start at 0,
   /// so levels 0 through 9 are accepted and a group nested ten levels below a top-level group
   /// fails.
   /// </summary>
   private const int MaxNestedGroupLevel = 10;

   #endregion

   #region methods

   /// <summary>
   /// Sends one non-nested filter to the builder for its category. File-list categories read
   /// entries from the file named by the filter's Name, and every other category becomes a single
   /// entity via CreateResolvableEntity. The workstation file builders take no excluder list, so
   /// they only ever add to includedEntities.
   /// </summary>
   private void AddDiscoveryFilterToGroupResolution(DiscoveryFilter discovery, ManagedGroupDetails details,
      List<ResolvableEntity> includedEntities, List<IExcluder> excludedEntities,
      ConnectionMethod connectionMethod)
      {
         switch (discovery.Category)
            {
            case DiscoveryFilterType.DomainListFile:
               CreateResolvableDomainsFromFile(details, includedEntities, excludedEntities, discovery,
                  connectionMethod);
               break;

            case DiscoveryFilterType.IPAddressListFile:
            case DiscoveryFilterType.IPAddressRangeListFile:
               CreateResolvableAddressesFromFile(details, includedEntities, excludedEntities, discovery,
                  connectionMethod);
               break;

            case DiscoveryFilterType.MachineListFile:
               CreateResolvableMachinesFromFile(details, includedEntities, excludedEntities, discovery, connectionMethod);
               break;

            case DiscoveryFilterType.VMwareWorkstationListFile:
               CreateResolvableVMwareWorkstationFromFile(details, includedEntities, discovery, connectionMethod);
               break;

            case DiscoveryFilterType.VMwareWorkstationDirectoryListFile:
               CreateResolvableVMwareWorkstationDirectoryFromFile(details, includedEntities, discovery,
                  connectionMethod);
               break;

            // Nested groups are built by BuildNestedGroups before BuildGroup runs, and BuildGroup
            // filters them out before calling here, so this case does nothing.
            case DiscoveryFilterType.NestedGroup:
               break;

            default:
               CreateResolvableEntity(details, includedEntities, excludedEntities, discovery);
               break;
            }
         }

   /// <summary>
   /// Adds one address from a single-part address-file entry to the excluded or included list,
   /// according to the filter's IsExcluded. IPAddress.Parse throws FormatException on malformed
   /// text, which CreateResolvableAddressesFromFile catches.
   /// </summary>
   private static void AddIPAddress(List<ResolvableEntity> includedEntities,
      List<IExcluder> excludedEntities, DiscoveryFilter discovery, string[] addresses, Credential creds,
      ConnectionMethod connectionMethod, PropertyBag extendedProperties)
      {
         // Single IP address.
         var address = IPAddress.Parse(addresses[0].Trim());

         // A wildcard or none address is logged and skipped, and the rest of the file still goes
         // on.
         if (!IsValid(address))
            {
            Trace.Out().Warning("Bad IP address '{0}' from '{1}'.", addresses, discovery.Name);
            return;
            }

         var machine = new ResolvableMachine(address, creds, connectionMethod, extendedProperties);
         if (discovery.IsExcluded)
            {
            excludedEntities.Add(machine);
            }
         else
            {
            includedEntities.Add(machine);
            }
         }

   private static void AddIPRange(List<ResolvableEntity> includedEntities, List<IExcluder> excludedEntities,
      DiscoveryFilter discovery, string[] addresses, Credential creds, ConnectionMethod connectionMethod,
      PropertyBag extendedProperties)
      {
         // IP range.
         var lower = IPAddress.Parse(addresses[0].Trim());
         var upper = IPAddress.Parse(addresses[1].Trim());

         if (!IsValid(lower) || !IsValid(upper))
            {
            Trace.Out().Warning("Bad IP address range '{0}' from '{1}'.", addresses, discovery.Name);
            return;
            }

         // The endpoints are swapped when CompareTo reports the first as greater, so an entry
         // written high-to-low builds the same range as its low-to-high form.
         var range = lower.CompareTo(upper) > 0
            ? new ResolvableAddressRange(upper, lower, discovery.Name, creds, connectionMethod, extendedProperties)
            : new ResolvableAddressRange(lower, upper, discovery.Name, creds, connectionMethod, extendedProperties);

         if (discovery.IsExcluded)
            {
            excludedEntities.Add(range);
            }
         else
            {
            includedEntities.Add(range);
            }
         }

   /// <summary>
   /// CreateMachineGroupExtendedProperties calls this first, so every bag it builds carries the
   /// caller's subject key identifier under CredentialUser.
   /// </summary>
   private void AddSubjectKeyIdentifierToPropertyBag(PropertyBag propertyBag)
      {
         propertyBag["CredentialUser"] = _credentialUser.SubjectKeyIdentifier;
      }

   /// <summary>
   /// Runs synchronously, and under impersonation when BuildGroupAsync has an identity. It builds
   /// entities for the group's own filters and then for its hosted virtual servers, appending to
   /// the lists the caller passes in.
   /// </summary>
   private void BuildGroup(ManagedGroupDetails details, List<ResolvableEntity> includedEntities,
      List<IExcluder> excludedEntities)
      {
         // A group's own connection method wins, and Default falls back to the console-wide
         // setting loaded in CreateAsync. CreateEntity makes the same choice so that the
         // filter-list overload gets it too.
         var connectionMethod = details.ConnectionMethod != MELRERO.Data.Services.Machines.ConnectionMethod.Default
            ? details.ConnectionMethod
            : _environmentSettings.ConsoleSettings.ConnectionMethod;

         foreach (var discovery in details.SelectDiscoveryFilters().Where(d => d.Category != DiscoveryFilterType.NestedGroup))
            {
            AddDiscoveryFilterToGroupResolution(discovery, details, includedEntities, excludedEntities, connectionMethod);
            }

         //The vmware commonly addresses only will be resulted here later, whom the online credentials defined at the hosted server node may not resolve the online credentials successfully.
         //We need to resolve online credentials from the upper nodes(DataCollectionCredentials and RepositoryServer) if they are not empty.
         var serverLevelOnlineCredential = details.GroupCredentials != null
            ? details.GroupCredentials.EnvelopedCmsUserCredential : _defaultCreds;

         // Virtual servers come from SelectHostedVirtualServers rather than from the filter list,
         // so they are added after all filter entities and never go to the excluded list.
         CreateResolvableVMwareServer(details, includedEntities, connectionMethod, serverLevelOnlineCredential);
         }

   /// <summary>
   /// Loads one group and everything nested below it, adding one ResolvableMachineGroup per group
   /// to _resolvableMachineGroups. Nested groups are built before their parent, so they appear
   /// earlier in the result. A group reached twice, through two parents or listed twice in the IDs,
   /// is built only once.
   /// </summary>
   private async Task BuildGroupAsync(int groupId, int recursionLevel, CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
      {
      // The check runs before the repository lookup, so a chain that is too deep throws without
      // loading the offending group.
      if (recursionLevel >= MaxNestedGroupLevel)
         {
         throw new InvalidOperationException(Resources.GroupsNestedMoreThen10Levels);
         }

      if (_loadedGroups.TryGetValue(groupId, out var details))
         {
         // We already processed this group and there can't be overlapping credentials between groups only a hierarchy.
         return;
         }

      // The repository is queried for the given Windows identity's SID, or for the current process
      // user's SID when no identity was passed.
      details = await RepositoryFactory.Current.CreateInstance<IMachineGroupRepository>()
                     .FindDetailsByIdAsync(groupId, credentialUser, windowsIdentity == null ? EnvironmentExtensions.GetUserSid() : windowsIdentity.User, cancellationToken)
                     .ConfigureAwait(false);

      if (details == null)
         {
         // The group the caller requested does not exist.  This can happen when the user requests a group from a previous invocation and it's
         // been deleted.  Record a result carrying only the group's ID so the caller can tell which group was not found.
         var properties = new PropertyBag
         {
            ["DiscoveryFilterName"] = groupId.ToString(NumberFormatInfo.CurrentInfo)
         };

         _containerResolvableResults.Add(new ContainerResolutionResult(properties, ResolutionResultCode.EntityNotFound));

         return;
         }

      // The group is recorded before its nested groups are built, so a cycle such as A nesting B
      // nesting A stops at the TryGetValue check instead of recursing until the depth limit.
      _loadedGroups.Add(details.Id, details);

      // The group's credential stays on top of the stack for the whole of this group, nested
      // groups included. Filters without admin credentials in this group or its descendants use
      // it, unless a nearer group pushes its own.
      if (details.GroupCredentials != null)
         {
         _credentials.Push(details.GroupCredentials?.EnvelopedCmsUserCredential);
         }

      var excludedEntities = new List<IExcluder>();
      // Any server filter other than All becomes an excluder, applied alongside the group's
      // excluded filters.
      if (details.ServerFilter != ServerFilterTypes.All)
         {
         excludedEntities.Add(new ServerFilterExcluder(details.ServerFilter));
         }

      var includedEntities = new List<ResolvableEntity>();
      // Nested groups are built while this group's credential is still pushed. Each gets its own
      // entry in _resolvableMachineGroups rather than being merged into this group's lists.
      await BuildNestedGroups(recursionLevel, details.SelectDiscoveryFilters(), credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(false);
      
      if (windowsIdentity != null)
         {
         // RunImpersonated runs BuildGroup synchronously as the given identity, so file reads in
         // GetFileItems and entity creation use that user's access token.
         WindowsIdentity.RunImpersonated(windowsIdentity.AccessToken, () =>
         {
         BuildGroup(details, includedEntities, excludedEntities);
         });
         }
      else
         {
         BuildGroup(details, includedEntities, excludedEntities);
         }

      // Undoes the push above. The Count guard keeps Pop from throwing InvalidOperationException
      // on an empty stack.
      if (details.GroupCredentials != null && _credentials.Count > 0)
         {
         _credentials.Pop();
         }

      // The included entities and excluders are wrapped into one group result, even when both
      // lists are empty.
      _resolvableMachineGroups.Add(new ResolvableMachineGroup(includedEntities, new Excluder(excludedEntities)));
      }


   /// <summary>
   /// Walks only the NestedGroup filters and recurses one level deeper for each one, skipping
   /// filters that have no ChildGroupId. Each child is awaited before the next one starts.
   /// </summary>
   private async Task BuildNestedGroups(int recursionLevel, IReadOnlyCollection<DiscoveryFilter> discoveryFilters, CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
      {
      foreach (var discovery in discoveryFilters.Where(d => d.Category == DiscoveryFilterType.NestedGroup))
         {
         if (!discovery.ChildGroupId.HasValue)
            {
            continue;
            }

         await BuildGroupAsync(discovery.ChildGroupId.Value, recursionLevel + 1, credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(false);
         }
      }

   /// <summary>
   /// Loads the caller's default credential and the environment settings first, because the
   /// constructor is synchronous and every group built afterwards needs both.
   /// </summary>
   private static async Task<DiscoveryFilterResolver> CreateAsync(bool useBrowseList,
      EnvelopedCmsUserCredential credential, CredentialUser credentialUser, CancellationToken cancellationToken)
      {
      var defaultCredential = await CredentialFacade.Create().SafeFindDefaultCredentialAsync(credentialUser, cancellationToken).ConfigureAwait(false);
      var environmentSettings = await STEnvironment.LoadEnvironmentSettingsAsync(cancellationToken).ConfigureAwait(false);
      return new DiscoveryFilterResolver(useBrowseList, defaultCredential, credential, credentialUser, environmentSettings);
      }

   /// <summary>
   /// Builds one entity for a non-file filter, or returns null after recording a
   /// ContainerResolutionResult for a wildcard server without credentials or an unknown category.
   /// Address, range and predefined-group categories throw instead of returning null. The property
   /// bag built here is shared by the entity and by any result recorded for it.
   /// </summary>
   private ResolvableEntity CreateEntity(ManagedGroupDetails details, DiscoveryFilter discoveryFilter)
      {
      var extendedProperties = CreateMachineGroupExtendedProperties(details, discoveryFilter);

      var creds = GetAdminCredentials(discoveryFilter, extendedProperties);
      var connectionMethod = details.ConnectionMethod != MELRERO.Data.Services.Machines.ConnectionMethod.Default
         ? details.ConnectionMethod
         : _environmentSettings.ConsoleSettings.ConnectionMethod;

      switch (discoveryFilter.Category)
         {
         case DiscoveryFilterType.Machine:
            return new ResolvableMachine(discoveryFilter.Name, creds, connectionMethod, extendedProperties);

         case DiscoveryFilterType.Domain:
            // Container credentials are passed alongside the admin credentials only when the
            // filter has them; otherwise that argument is null.
            return !discoveryFilter.HasContainerCredentials
               ? new ResolvableDomain(discoveryFilter.Name, creds, null, _useBrowseList, connectionMethod, extendedProperties)
               : new ResolvableDomain(discoveryFilter.Name, creds, discoveryFilter.ContainerCredentials?.ToCredential(), _useBrowseList, connectionMethod, extendedProperties);

         case DiscoveryFilterType.IPAddress:
            return CreateIPAddress(discoveryFilter, creds, connectionMethod, extendedProperties);

         case DiscoveryFilterType.IPRange:
            return CreateIPRange(discoveryFilter, creds, connectionMethod, extendedProperties);

         case DiscoveryFilterType.PredefinedGroup:
            return CreateEntityForPredefinedDiscoveryFilter(details, discoveryFilter, connectionMethod, creds,
               extendedProperties);

         case DiscoveryFilterType.VirtualServerWildcard:
            // Only a HostedVirtualServer instance that has container credentials yields a server
            // entity. Any other wildcard filter falls through to the warning and returns null.
            if (discoveryFilter.HasContainerCredentials && discoveryFilter is HostedVirtualServer virtualServer)
               {
               // Records which container credential the server entity uses.
               extendedProperties["VirtualServerCredentialUid"] = discoveryFilter.ContainerCredentials.Uid;

               var vimPort = virtualServer.WebServicesPort ?? DefaultVimServicePort;

               return new ResolvableVMwareServer(virtualServer.Name, virtualServer.Name,
                  virtualServer.GetServerCertificateThumbprint(), vimPort, creds,
                  virtualServer.ContainerCredentials?.ToCredential(), connectionMethod, extendedProperties);
               }

            Trace.Out().Warning("VirtualServerWildcard '{0}' with null credentials is unsupported.", discoveryFilter.Name);
            _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.VirtualServerCredentialsNull));
            break;

         case DiscoveryFilterType.OU:
            // As with domains, container credentials are passed only when the filter has them, and
            // IncludeChild is taken from the filter unchanged.
            return !discoveryFilter.HasContainerCredentials
               ? new ResolvableOU(discoveryFilter.Name, discoveryFilter.IncludeChild, creds, null, connectionMethod, extendedProperties)
               : new ResolvableOU(discoveryFilter.Name, discoveryFilter.IncludeChild, creds, discoveryFilter.ContainerCredentials?.ToCredential(), connectionMethod, extendedProperties);

         case DiscoveryFilterType.VMwareWorkstationDirectory:
            // The filter's Name is passed as both of the first two arguments, as the
            // directory-file builder does with each file entry.
            return new ResolvableVMwareWorkstationDirectory(discoveryFilter.Name, discoveryFilter.Name, connectionMethod, creds, extendedProperties);

         case DiscoveryFilterType.VMwareWorkstation:
            return new ResolvableVMwareWorkstation(discoveryFilter.Name, connectionMethod, creds, extendedProperties);

         default:
            _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.FilterTypeUnknown));
            break;
         }

      // Reached only from the two cases above that record a result and break.
      return null;
      }

   /// <summary>
   /// Builds the entity for a built-in group, choosing it by the group's SystemGroupOrder rather
   /// than by the filter's Name.
   /// </summary>
   private ResolvableEntity CreateEntityForPredefinedDiscoveryFilter(ManagedGroupDetails details,
      DiscoveryFilter discoveryFilter, ConnectionMethod connectionMethod, Credential creds,
      PropertyBag extendedProperties)
      {
         // A predefined filter must belong to the group being resolved; a filter from another
         // group throws.
         if (discoveryFilter.GroupId != details.Id)
            {
            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
               Resources.UnexpectedPredefinedDiscoveryFilter_1, discoveryFilter.Name));
            }

         switch (details.SystemGroupOrder)
            {
               case ManagedGroupDefault.DirectConnect:
                  // Direct connect resolves to the local computer's long name with no credentials,
                  // so creds is ignored here.
                  return new ResolvableMachine(EnvironmentExtensions.GetComputerName(ComputerNameFormat.LongName),
                     (string)null, null, connectionMethod, extendedProperties);

               case ManagedGroupDefault.LocalDomain:
                  // The local-domain group uses the machine's own domain or workgroup name, with
                  // container credentials only when the filter has them.
                  return discoveryFilter.HasContainerCredentials
                     ? new ResolvableDomain(EnvironmentExtensions.MachineDomainOrWorkgroup, creds,
                        discoveryFilter.ContainerCredentials?.ToCredential(), _useBrowseList, connectionMethod, extendedProperties)
                     : new ResolvableDomain(EnvironmentExtensions.MachineDomainOrWorkgroup, creds, null,
                        _useBrowseList, connectionMethod, extendedProperties);

               case ManagedGroupDefault.Network:
                  return new ResolvableEntireNetwork(creds, connectionMethod, extendedProperties);

               default:
                  // Any other SystemGroupOrder value throws with the same message as a mismatched
                  // group.
                  throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture,
                     Resources.UnexpectedPredefinedDiscoveryFilter_1, discoveryFilter.Name));
               }
            }

   /// <summary>
   /// Parses a single-address filter. Malformed text throws FormatException from IPAddress.Parse
   /// and a wildcard or none address throws ArgumentException; nothing on this path catches either,
   /// so both propagate to the ResolveAsync caller.
   /// </summary>
   private static ResolvableEntity CreateIPAddress(DiscoveryFilter discoveryFilter, Credential creds,
      ConnectionMethod connectionMethod, PropertyBag extendedProperties)
      {
      var ip = IPAddress.Parse(discoveryFilter.Name.Trim());
      return IsValid(ip) ? new ResolvableMachine(ip, creds, connectionMethod, extendedProperties) : throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Resources.BadIPAddress_1, discoveryFilter.Name), nameof(discoveryFilter));
      }

   /// <summary>
   /// Parses a 'low-high' filter Name into a range. It throws ArgumentException when there are not
   /// exactly two parts, when an endpoint is IPv6 and when an endpoint is a wildcard.
   /// </summary>
   private static ResolvableEntity CreateIPRange(DiscoveryFilter discoveryFilter, Credential creds,
      ConnectionMethod connectionMethod, PropertyBag extendedProperties)
      {
      var addresses = discoveryFilter.Name.Split('-');

      if (addresses.Length != 2)
         {
         throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            Resources.BadIPRange_1, discoveryFilter.Name), nameof(discoveryFilter));
         }

      // TryParse lets the address family be checked before the Parse calls below. The second part
      // is only checked when the first part parses.
      if (IPAddress.TryParse(addresses[0], out var ip))
         {
         if (ip.AddressFamily == AddressFamily.InterNetworkV6)
            {
            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
               Resources.BadIPRange_1, discoveryFilter.Name), nameof(discoveryFilter));
            }

         if (IPAddress.TryParse(addresses[1], out ip) && ip.AddressFamily == AddressFamily.InterNetworkV6)
            {
            throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
               Resources.BadIPRange_1, discoveryFilter.Name), nameof(discoveryFilter));
            }
         }

      // Parse throws FormatException for text that is still not an address after trimming.
      var lower = IPAddress.Parse(addresses[0].Trim());
      var upper = IPAddress.Parse(addresses[1].Trim());

      // Wildcard endpoints throw; otherwise the endpoints are ordered so the one that compares
      // lower comes first, the same swap AddIPRange makes.
      return !IsValid(lower) || !IsValid(upper)
         ? throw new ArgumentException(string.Format(CultureInfo.CurrentCulture,
            Resources.BadIPRange_1, discoveryFilter.Name), nameof(discoveryFilter))
         : lower.CompareTo(upper) <= 0
         ? new ResolvableAddressRange(lower, upper, discoveryFilter.Name, creds, connectionMethod, extendedProperties)
         : new ResolvableAddressRange(upper, lower, discoveryFilter.Name, creds, connectionMethod, extendedProperties);
      }

   /// <summary>
   /// Each call creates a new bag, but the file builders share one bag among all entities made from
   /// a file. Group keys are set only for non-null details and filter keys only for a non-null
   /// filter. CreateResolvableVMwareServer passes a HostedVirtualServer here as the filter.
   /// </summary>
   private PropertyBag CreateMachineGroupExtendedProperties(ManagedGroupDetails details, DiscoveryFilter discoveryFilter)
      {
      PropertyBag extendedProperties = new PropertyBag();

      AddSubjectKeyIdentifierToPropertyBag(extendedProperties);

      if (details != null)
         {
         extendedProperties["MachineGroupName"] = details.Name;
         extendedProperties["MachineGroupType"] = (int)details.SystemGroupOrder;
         extendedProperties["MachineGroupId"] = details.Id;
         }

      if (discoveryFilter != null)
         {
         extendedProperties["DiscoveryFilterName"] = discoveryFilter.Name;
         extendedProperties["DiscoveryFilterType"] = (int)discoveryFilter.Category;
         extendedProperties["managedListId"] = discoveryFilter.Id;
         }

      return extendedProperties;
      }

   private void CreateResolvableAddressesFromFile(ManagedGroupDetails details, List<ResolvableEntity> includedEntities,
      List<IExcluder> excludedEntities, DiscoveryFilter discovery, ConnectionMethod connectionMethod)
      {
      var extendedProperties = CreateMachineGroupExtendedProperties(details, discovery);
      var creds = GetAdminCredentials(discovery, extendedProperties);

      var addresses = GetFileItems(discovery.Name, extendedProperties);

      // The first FormatException or ArgumentException ends processing of the whole file and
      // records IpFileBadFormat once. Entries added before the bad one stay in the lists.
      try
         {
         // Select is lazy, so each entry is split only when the foreach below reaches it, inside
         // the try.
         var ipAddresses = addresses.Select(ipRange => ipRange.Split(new[] { '-' }));

         foreach (var ipAddress in ipAddresses)
            {
            switch (ipAddress.Length)
               {
               case 1:
                  // Single IP address.
            AddIPAddress(includedEntities, excludedEntities, discovery, ipAddress, creds,
            connectionMethod, extendedProperties);
                  break;

               case 2:
                  // IP range.
                  AddIPRange(includedEntities, excludedEntities, discovery, 
                     ipAddress, creds, connectionMethod, extendedProperties);
                  break;

               default:
                  Trace.Out().Warning("Bad IP range '{0}'.", discovery.Name);
                  break;
               }
            }
         }
      catch (FormatException e)
         {
         Trace.Out().Error(e, "Bad IP format '{0}'.", discovery.Name);
         _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.IpFileBadFormat));
         }
      catch (ArgumentException e)
         {
         Trace.Out().Error(e, "Bad IP format '{0}'.", discovery.Name);
         _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.IpFileBadFormat));
         }
      }

   /// <summary>
   /// Each file entry becomes a domain with the same admin and container credentials and the same
   /// property bag. It is added to the excluded or included list according to the filter.
   /// </summary>
   private void CreateResolvableDomainsFromFile(ManagedGroupDetails details, List<ResolvableEntity> includedEntities,
      List<IExcluder> excludedEntities, DiscoveryFilter discovery, ConnectionMethod connectionMethod)
      {
         var extendedProperties = CreateMachineGroupExtendedProperties(details, discovery);
         var creds = GetAdminCredentials(discovery, extendedProperties);

         foreach (var dom in GetFileItems(discovery.Name, extendedProperties))
            {
            var domain = !discovery.HasContainerCredentials
               ? new ResolvableDomain(dom.Trim(), creds, null, _useBrowseList, connectionMethod, extendedProperties)
               : new ResolvableDomain(dom.Trim(), creds, discovery.ContainerCredentials?.ToCredential(), _useBrowseList,
                  connectionMethod, extendedProperties);

            if (discovery.IsExcluded)
               {
               excludedEntities.Add(domain);
               }
            else
               {
               includedEntities.Add(domain);
               }
            }
         }

   /// <summary>
   /// Adds the single entity for a non-file filter. A null from CreateEntity means a result was
   /// already recorded or nothing could be built.
   /// </summary>
   private void CreateResolvableEntity(ManagedGroupDetails details, List<ResolvableEntity> includedEntities,
      List<IExcluder> excludedEntities, DiscoveryFilter discovery)
      {
      var entity = CreateEntity(details, discovery);
      if (entity == null)
         {
         return;
         }

      if (discovery.IsExcluded)
         {
         // An excluded filter needs an entity type that also implements IExcluder; otherwise the
         // cast throws InvalidCastException.
         excludedEntities.Add((IExcluder)entity);
         return;
         }

      includedEntities.Add(entity);
      }

   /// <summary>
   /// Each file entry becomes a machine-name entity that shares the filter's credentials and
   /// property bag.
   /// </summary>
   private void CreateResolvableMachinesFromFile(ManagedGroupDetails details, List<ResolvableEntity> includedEntities,
      List<IExcluder> excludedEntities, DiscoveryFilter discovery, ConnectionMethod connectionMethod)
      {
         var extendedProperties = CreateMachineGroupExtendedProperties(details, discovery);
         var creds = GetAdminCredentials(discovery, extendedProperties);

         foreach (var machine in GetFileItems(discovery.Name, extendedProperties))
            {
            var item =
               new ResolvableMachine(machine.Trim(), creds, connectionMethod, extendedProperties);

            if (discovery.IsExcluded)
               {
               excludedEntities.Add(item);
               }
            else
               {
               includedEntities.Add(item);
               }
            }
         }

   /// <summary>
   /// Adds one VMware server entity for each hosted virtual server that has container credentials,
   /// and attaches each of its hosted virtual systems to that server for later resolution. Servers
   /// without container credentials are skipped and get a VirtualServerCredentialsNull result.
   /// </summary>
   private void CreateResolvableVMwareServer(ManagedGroupDetails details, List<ResolvableEntity> includedEntities, ConnectionMethod connectionMethod, EnvelopedCmsUserCredential serverLevelOnlineCredential)
      {
      // Converts the server-level online credential and records its Uid in the given bag. It is
      // called only after serverLevelOnlineCredential has been checked for null.
      Credential setCredentialUid(PropertyBag serverExtendedProperties)
         {
         var thisCredential = serverLevelOnlineCredential.ToCredential();
         serverExtendedProperties["CredentialUid"] = serverLevelOnlineCredential.Uid;
         return thisCredential;
         }

      foreach (var server in details.SelectHostedVirtualServers())
         {
         var extendedProperties = CreateMachineGroupExtendedProperties(details, server);
         if (!server.HasContainerCredentials)
            {
            Trace.Out().Warning(
               "Virtual Server '{0}' with null credentials is unsupported.", server.Name);

            _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.VirtualServerCredentialsNull));

            continue;
            }

         extendedProperties["VirtualServerCredentialUid"] = server.ContainerCredentials.Uid;
         Credential credential = null;

         // The server's online credential is the group's or the default one, or null when there is
         // neither.
         if (serverLevelOnlineCredential != null)
            {
            credential = setCredentialUid(extendedProperties);
            }

         var resolvable = new ResolvableVMwareServer(server.Name, server.Name,
            server.GetServerCertificateThumbprint(), server.WebServicesPort ?? DefaultVimServicePort,
            credential, server.ContainerCredentials?.ToCredential(), connectionMethod, extendedProperties);

         includedEntities.Add(resolvable);

         // Each virtual system gets its own bag, so its CredentialUid shows whichever credential
         // was chosen for it rather than the server's.
         foreach (var hostedVirtualSystem in server.HostedVirtualSystems)
            {
            Credential adminOnlineCredential = null;
            var extProps = CreateMachineGroupExtendedProperties(details, server);
            extProps["VirtualServerCredentialUid"] = server.ContainerCredentials?.Uid;

            // A virtual system's own online credential takes priority over the server-level one.
            // With neither, the system is added with a null credential.
            if (hostedVirtualSystem.OnlineCredential != null)
               {
               extProps["CredentialUid"] = hostedVirtualSystem.OnlineCredential.Uid;
               adminOnlineCredential = hostedVirtualSystem.OnlineCredential?.ToCredential();
               }
            else if (serverLevelOnlineCredential != null)
               {
               adminOnlineCredential = setCredentialUid(extProps);
               }

            resolvable.AddVirtualMachineToResolve(new ResolvableVMwareHostedImage(hostedVirtualSystem.InventoryPath, hostedVirtualSystem.Uuid, hostedVirtualSystem.Name, connectionMethod, adminOnlineCredential, extProps));
            }
         }
      }

   /// <summary>
   /// Every directory entry goes to the included list; the filter's IsExcluded is not consulted for
   /// this file category.
   /// </summary>
   private void CreateResolvableVMwareWorkstationDirectoryFromFile(ManagedGroupDetails details,
      List<ResolvableEntity> includedEntities, DiscoveryFilter discovery, ConnectionMethod connectionMethod)
      {
      var extendedProperties = CreateMachineGroupExtendedProperties(details, discovery);

      var creds = GetAdminCredentials(discovery, extendedProperties);
         foreach (var dir in GetFileItems(discovery.Name, extendedProperties))
            {
            includedEntities.Add(
               new ResolvableVMwareWorkstationDirectory((dir), (dir), connectionMethod, creds, extendedProperties)
               );
            }
         }

   /// <summary>
   /// As with directory files, every entry goes to the included list and the filter's IsExcluded is
   /// not consulted.
   /// </summary>
   private void CreateResolvableVMwareWorkstationFromFile(ManagedGroupDetails details, List<ResolvableEntity> includedEntities, DiscoveryFilter discovery, ConnectionMethod connectionMethod)
      {
      var extendedProperties = CreateMachineGroupExtendedProperties(details, discovery);
      var creds = GetAdminCredentials(discovery, extendedProperties);
         foreach (var vmware in GetFileItems(discovery.Name, extendedProperties))
            {
            includedEntities.Add(
               new ResolvableVMwareWorkstation(vmware, connectionMethod, creds, extendedProperties)
               );
            }
         }

   /// <summary>
   /// Uses the filter's own administrative credential when it has one, otherwise the top of the
   /// credential stack, otherwise none. The top is the innermost group credential, then the
   /// caller's, then the default. The chosen credential's Uid is written to CredentialUid in the
   /// bag.
   /// </summary>
   private Credential GetAdminCredentials(DiscoveryFilter discoveryFilter, PropertyBag extendedProperties)
      {
      // When HasAdminCredentials is true but AdministrativeCredentials is null, the
      // null-conditional gives null and the stack is not consulted.
      var credential = discoveryFilter.HasAdminCredentials ? discoveryFilter.AdministrativeCredentials?.EnvelopedCmsUserCredential : _credentials.Count > 0 ? _credentials.Peek() : null;
      if (credential != null)
         {
         extendedProperties["CredentialUid"] = credential.Uid;
         return credential.ToCredential();
         }

      return null;
      }

   /// <summary>
   /// Reads the file line by line, splits each line on commas and keeps the non-empty trimmed
   /// pieces, so the line ' a, b,,c ' yields a, b and c. A failed read or an empty result is
   /// recorded as a ContainerResolutionResult. The items gathered so far are still returned, so
   /// callers just add fewer entities or none.
   /// </summary>
   private List<string> GetFileItems(string fileName, PropertyBag extendedProperties)
      {
      var items = new List<string>();
      try
         {
         foreach (var lineText in File.ReadLines(fileName))
            {
            var lineItems = lineText.Split(',');
            items.AddRange(lineItems.Select(item => item.Trim()).Where(addItem => !string.IsNullOrEmpty(addItem)));
            }

         // Recorded only when reading succeeded; each failed read records its own result in the
         // handlers below.
         if (items.Count == 0)
            {
            _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.FileHasNoItems));
            }
         }
      catch (ArgumentException)
         {
         // Covers names that File.ReadLines rejects as arguments, such as an empty path.
         Trace.Out().Warning("'{0}' is an invalid filter name - skipping processing.", fileName);
         _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.ResolutionFailed));
         }
      catch (IOException)
         {
         Trace.Out().Warning("'{0}' is an invalid file path - skipping processing.", fileName);
         _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.ResolutionFailed));
         }
      catch (SecurityException)
         {
         Trace.Out().Warning("Caller does not have required permissions.'{0}' - skipping processing.", fileName);
         _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.AccessDenied));
         }
      catch (UnauthorizedAccessException)
         {
         Trace.Out().Warning("Access denied '{0}' - skipping processing.", fileName);
         _containerResolvableResults.Add(new ContainerResolutionResult(extendedProperties, ResolutionResultCode.AccessDenied));
         }
      
      return items;
      }

   private static bool IsValid(IPAddress ip)
      {
      return ip == null
         || !ip.Equals(IPAddress.Any)
         && !ip.Equals(IPAddress.None)
         && !ip.Equals(IPAddress.IPv6Any)
         && !ip.Equals(IPAddress.IPv6None);
      }

   /// <summary>
   /// Builds each requested group in turn, with nested groups handled inside BuildGroupAsync, and
   /// returns the accumulated groups and container results. Each public overload creates a new
   /// instance, so these lists start empty.
   /// </summary>
   private async Task<DiscoveryFilterResult> ResolveAsync(IReadOnlyCollection<int> machineGroupIds, CredentialUser credentialUser, WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
      {
      foreach (var groupId in machineGroupIds)
         {
         await BuildGroupAsync(groupId, 0, credentialUser, windowsIdentity, cancellationToken)
            .ConfigureAwait(false);
         }

      return new DiscoveryFilterResult(_resolvableMachineGroups, _containerResolvableResults);
      }

   #endregion

   #region constructors & destructor

   /// <summary>
   /// Pushes the default credential first and the caller's credential on top, so the caller's wins
   /// over the default when GetAdminCredentials peeks. Group credentials pushed later win over
   /// both.
   /// </summary>
   private DiscoveryFilterResolver(
      bool useBrowseList,
      EnvelopedCmsUserCredential defaultCredential,
      EnvelopedCmsUserCredential credential,
      CredentialUser credentialUser,
      EnvironmentSettings environmentSettings)
      {
      _useBrowseList = useBrowseList;

      if (defaultCredential != null)
         {
         _defaultCreds = defaultCredential;
         _credentials.Push(defaultCredential);
         }

      if (credential != null)
         {
         _credentials.Push(credential);
         }

      _credentialUser = credentialUser;
      _environmentSettings = environmentSettings;
      }

   /// <summary>
   /// Resolves the specified managed group using the specified discovery filter.
   /// </summary>
   /// <param name="managedGroup">The managed group.</param>
   /// <param name="filters">The discovery filters.</param>
   /// <param name="useBrowseList">
   ///    Whether the resolver should try to access browse lists when resolving domains.
   /// </param>
   /// <param name="credential">The caller's credential to use when attempting to
   /// access network resources.</param>
   /// <param name="credentialUser">The credential user.</param>
   /// <param name="cancellationToken">The cancellation token.</param>
   /// <returns>
   /// A <see cref="DiscoveryFilterResult" /> instance.
   /// </returns>
   public static async Task<DiscoveryFilterResult> ResolveAsync(ManagedGroupDetails managedGroup, IReadOnlyCollection<DiscoveryFilter> filters,
      bool useBrowseList, EnvelopedCmsUserCredential credential, CredentialUser credentialUser, CancellationToken cancellationToken)
      {
      // Resolves the supplied filters directly against managedGroup without loading it from the
      // repository. Nested groups, hosted virtual servers, server filters and exclusion are not
      // applied, so every non-null entity is included. A NestedGroup or file-list filter reaches
      // CreateEntity's default case and records FilterTypeUnknown.
      Argument.NotNull(managedGroup, nameof(managedGroup));
      Argument.NotNullOrEmpty(filters, nameof(filters));

      var resolver = await CreateAsync(useBrowseList, credential, credentialUser, cancellationToken).ConfigureAwait(false);
      // Filters that yield null have already recorded their result in
      // resolver._containerResolvableResults, and the single group gets a null excluder.
      var entities =
         filters.Select(filter => resolver.CreateEntity(managedGroup, filter)).Where(entity => entity != null).ToArray();

      return new DiscoveryFilterResult(new[] { new ResolvableMachineGroup(entities, null) }, resolver._containerResolvableResults);
      }

   /// <summary>
   /// Resolve the specified managed group.
   /// </summary>
   /// <param name="machineGroupIds">The managed group IDs.</param>
   /// <param name="useBrowseList">
   ///    Whether the resolver should try to access browse lists when resolving domains..
   /// </param>
   /// <param name="credentialUser">The credential user.</param>
   /// <param name="windowsIdentity">The user's Windows identity.</param>
   /// <param name="cancellationToken">The cancellation token.</param>
   /// <exception cref="ArgumentException">
   /// Thrown when <paramref name="machineGroupIds" /> is empty.
   /// </exception>
   /// <exception cref="ArgumentNullException">
   /// Thrown when <paramref name="machineGroupIds" /> or <paramref name="credentialUser" />is null.
   /// </exception>
   /// <returns>
   /// A <see cref="DiscoveryFilterResult" /> instance.
   /// </returns>
   public static async Task<DiscoveryFilterResult> ResolveAsync(IReadOnlyCollection<int> machineGroupIds,
      bool useBrowseList, CredentialUser credentialUser, WindowsIdentity windowsIdentity = null,
      CancellationToken cancellationToken = default)
      {
      // No caller credential is passed, so the stack holds only the default credential, if there
      // is one.
      Argument.NotNullOrEmpty(machineGroupIds, nameof(machineGroupIds),
         Resources.NoMachineGroupsSpecified);
      Argument.NotNull(credentialUser, nameof(credentialUser));
      return await (await CreateAsync(useBrowseList, null, credentialUser, cancellationToken).ConfigureAwait(false))
         .ResolveAsync(machineGroupIds, credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(false);
      }
      

   /// <summary>
   /// Resolve the specified managed group with the specified credential.
   /// (Differs from <see cref="ResolveAsync(IReadOnlyCollection&lt;int&gt;, bool, CredentialUser, WindowsIdentity, CancellationToken)"/> in that it accepts a credential argument).
   /// </summary>
   /// <param name="machineGroupIds">The machine group id.</param>
   /// <param name="useBrowseList">
   ///    Whether the resolver should try to access browse lists when resolving domains.
   /// </param>
   /// <param name="credential">The caller's credential to use when attempting to
   /// access network resources.</param>
   /// <param name="credentialUser">The credential user.</param>
   /// <param name="windowsIdentity">The user's Windows identity.</param>
   /// <param name="cancellationToken">The cancellation token.</param>
   /// <exception cref="ArgumentException">
   /// Thrown when <paramref name="machineGroupIds" /> is empty.
   /// </exception>
   /// <exception cref="ArgumentNullException">
   /// Thrown when <paramref name="machineGroupIds" /> or <paramref name="credentialUser" /> is null.
   /// </exception>
   /// <returns>
   /// A <see cref="DiscoveryFilterResult" /> instance.
   /// </returns>
   public static async Task<DiscoveryFilterResult> ResolveAsync(IReadOnlyCollection<int> machineGroupIds,
      bool useBrowseList, EnvelopedCmsUserCredential credential, CredentialUser credentialUser,
      WindowsIdentity windowsIdentity, CancellationToken cancellationToken)
      {
      // Same as the overload above, except that the given credential is pushed above the default
      // one.
      Argument.NotNullOrEmpty(machineGroupIds, nameof(machineGroupIds),
         Resources.NoMachineGroupsSpecified);
      Argument.NotNull(credentialUser, nameof(credentialUser));
      return await (await CreateAsync(useBrowseList, credential, credentialUser, cancellationToken).ConfigureAwait(false))
         .ResolveAsync(machineGroupIds, credentialUser, windowsIdentity, cancellationToken).ConfigureAwait(false);
      }

   #endregion
   #region fields

   private readonly CredentialUser _credentialUser;
   /// <summary>
   /// Collects per-filter and per-group problems across the whole resolution; they are returned in
   /// the DiscoveryFilterResult.
   /// </summary>
   private readonly List<ContainerResolutionResult> _containerResolvableResults = new List<ContainerResolutionResult>();
   /// <summary>
   /// Kept apart from the stack as the fallback online credential for hosted virtual servers in
   /// groups without their own credentials.
   /// </summary>
   private readonly EnvelopedCmsUserCredential _defaultCreds;
   private readonly EnvironmentSettings _environmentSettings;
   /// <summary>
   /// Bottom entries come from the constructor, plus one entry for each group with credentials that
   /// is currently being built.
   /// </summary>
   private readonly Stack<EnvelopedCmsUserCredential> _credentials = new Stack<EnvelopedCmsUserCredential>();
   /// <summary>
   /// Groups already loaded in this resolution, keyed by ID, so duplicates and nesting cycles are
   /// built only once.
   /// </summary>
   private readonly Dictionary<int, ManagedGroupDetails> _loadedGroups = new Dictionary<int, ManagedGroupDetails>();
   /// <summary>
   /// One entry per built group, with children ahead of their parents.
   /// </summary>
   private readonly List<ResolvableMachineGroup> _resolvableMachineGroups = new List<ResolvableMachineGroup>();
   private readonly bool _useBrowseList;
   #endregion
   }
}
