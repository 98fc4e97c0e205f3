using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Engines.MachineResolver.Properties;
using System.Runtime.InteropServices;
using Trace = MELRERO.Core.Diagnostics.Trace;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// A domain or network enumeration. Enumerates the domains and workgroups or
    /// computers from the network.
    /// </summary>
    public sealed class ResolvableDomain : LdapContainerResolvableEntity, IExcluder
    {
        private readonly bool _useBrowseList;

        /// <summary>
        /// Initializes a new instance of the ResolvableDomain class.
        /// </summary>
        /// <param name="name">
        /// The domain or workgroup name.
        /// </param>
        /// <param name="credential">
        /// The credentials to use when making requests on this resolvable.
        /// </param>
        /// <param name="containerCredential">
        /// The credentials used by the container.
        /// </param>
        /// <param name="useBrowseList">
        /// Net Session has historically been slow to run against a number of machines.
        /// If this flag is true, it will instead use NetServerEnum to retrieve domain details.
        /// In extremely rare cases, it is possible that the browse list will be stale,
        /// and the resolver will not locate any machines.
        /// </param>
        /// <param name="connectionMethod">
        /// Creation of resolvable machines should use this connection method.
        /// </param>
        /// <param name="extendedProperties">
        /// Container for extra values or overrides on entities discovered
        /// within this resolvable domain.
        /// </param>
        public ResolvableDomain(string name, Credential credential, Credential containerCredential,
            bool useBrowseList, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : base(name, true, credential, containerCredential, connectionMethod,
            extendedProperties)
        {
            _useBrowseList = useBrowseList;
        }

        public bool UseBrowseList
        {
            get { return _useBrowseList; }
        }

        /// <inheritdoc/>
        public override IReadOnlyList<ResolvableEntity> ResolveContainer(Resolver resolver,
            IExcluder excluder)
        {
            Argument.NotNull(resolver, nameof(resolver));
            // Domain comes from the LDAP base, and the browse-list path reads it too. It must be
            // set before either path runs.
            Domain = Name;
            // With the browse list turned on, the LDAP path and its fallback are skipped
            // altogether.
            if (_useBrowseList)
            {
                resolver.ThrowIfCancellationRequested();
                return BrowseListResolve();
            }

            try
            {
                // Only a ResolutionException from the LDAP path leads to the NetUserEnum fallback.
                // Other exceptions pass straight through.
                return base.ResolveContainer(resolver, excluder);
            }
            catch (ResolutionException ex)
            {
                Trace.Out().Warning(
                    "Failed to resolve domain '{0}' using LDAP, invoking fallback logic: {1}.", Name, ex);
                try
                {
                    resolver.ThrowIfCancellationRequested();
                    return FallbackResolve();
                }
                catch (Win32Exception ex2)
                {
                    throw ResolutionExceptionFactory.CreateFailedToEnumerate(Name, ex2);
                }
            }
        }

        /// <inheritdoc/>
        public bool ExcludeDomain(string domainName)
        {
            // A domain with no name excludes nothing. Names are compared without regard to case.
            if (String.IsNullOrEmpty(Name))
                return false;

            return !String.IsNullOrEmpty(domainName) &&
                String.Equals(domainName, Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <inheritdoc/>
        public bool ExcludeIPAddress(IPAddress address)
        {
            return false;
        }

        /// <inheritdoc/>
        public bool ExcludeMachine(string machineName)
        {
            return false;
        }

        /// <inheritdoc/>
        public bool ExcludeRealMachine(RealMachine machine)
        {
            Argument.NotNull(machine, nameof(machine));

            if (String.IsNullOrEmpty(Name))
                return false;

            return !String.IsNullOrEmpty(machine.DomainName) &&
                String.Equals(machine.DomainName, Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <inheritdoc/>
        public bool FilterRealMachine(RealMachine machine)
        {
            return false;
        }

        private ResolvableEntity[] BrowseListResolve()
        {
            IList<string> machines;
            try
            {
                machines = WNet.EnumerateResources(Domain);
            }
            catch (Win32Exception ex)
            {
                throw ResolutionExceptionFactory.CreateFailedToEnumerate(Name, ex);
            }

            // The browse list gives names with a leading "\\", which is removed here. For example,
            // "\\PC1" becomes "PC1".
            return machines.Select((string machine) =>
                new ResolvableMachine(machine.TrimStart('\\'), Credential,
                    ConnectionMethod, ExtendedProperties)).Cast<ResolvableEntity>().ToArray();
        }

        /// <summary>
        /// Impersonates the container's credentials, and attempts to run
        /// NetUserEnum against the domain controller of the domain.
        /// </summary>
        private IReadOnlyList<ResolvableEntity> FallbackResolve()
        {
            // The enumeration runs under the container credential, not the credential used for the
            // machines it finds.
            return NetworkCredentials.RunAs(ContainerCredential, GetMachineNames);
        }

        /// <summary>
        /// Uses NetUserEnum to enumerate machine accounts in a domain.
        /// </summary>
        private IReadOnlyList<ResolvableEntity> GetMachineNames()
        {
            List<ResolvableEntity> reults = new List<ResolvableEntity>();
            NativeMethods.DOMAIN_CONTROLLER_INFO info;
            SafeNetApiBufferHandle bufferHandle;
            // The domain controller lookup decides the path. ERROR_NON_DOMAIN_NAME hands the name
            // back as a workgroup, and any other error becomes a Win32Exception.
            uint dwRet = NativeMethods.DsGetDcName(null, Name, IntPtr.Zero, null, 0, out bufferHandle);
            using (bufferHandle)
            {
                if (dwRet != NativeMethods.NO_ERROR)
                {
                    if (dwRet == NativeMethods.ERROR_NON_DOMAIN_NAME)
                    {
                        // We have a workgroup, not a domain.
                        Trace.Out().Warning(
                            "'{0}' is not a domain, falling back to workgroup.", Name);
                        reults.Add(new ResolvableWorkgroup(Name, Credential, ConnectionMethod, ExtendedProperties));
                        return reults;
                    }

                    throw new Win32Exception((int)dwRet);
                }

                // The structure is copied out before the using block frees the native buffer.
                info = bufferHandle.ToStructure<NativeMethods.DOMAIN_CONTROLLER_INFO>();
            }

            uint dwEntriesRead, dwTotalEntries;
            uint dwResumeHandle = 0;
            // Starting at ERROR_MORE_DATA makes the loop run at least once. The resume handle
            // carries paging state between calls.
            dwRet = NativeMethods.ERROR_MORE_DATA;
            string domainController = info.DomainControllerName;
            while (dwRet == NativeMethods.ERROR_MORE_DATA)
            {
                dwRet = NativeMethods.NetUserEnum(domainController,
                    // setting 2 as the value results in USER_INFO_2 being returned.
                    2,
                    // FILTER_WORKSTATION_TRUST_ACCOUNT
                    // Enumerates machine accounts for computers that are not domain controllers. 
                    // This name indicates that the data returned by the function describes a computer account.
                    0x0010 |
                    // FILTER_SERVER_TRUST_ACCOUNT
                    // Enumerates machine accounts for computers that are domain controllers. 
                    // This name indicates that the data returned by the function describes a computer account.
                    0x0020,
                    out bufferHandle,
                    // MAX_PREFERRED_LENGTH
                    // Return all accessible information with one call.
                    UInt32.MaxValue,
                    out dwEntriesRead,
                    out dwTotalEntries,
                    ref dwResumeHandle);
                switch (dwRet)
                {
                    case NativeMethods.NO_ERROR:
                    case NativeMethods.ERROR_MORE_DATA:
                        // Each page returns its own buffer, and it is freed at the end of this
                        // block. bufferHandle is reused for every page.
                        using (bufferHandle)
                        {
                            if (dwEntriesRead > 0)
                            {
                                IntPtr curr = bufferHandle.DangerousGetHandle();
                                // Entries are packed USER_INFO_2 structures, so the pointer moves
                                // on by the size of the managed structure each time.
                                for (uint i = 0; i < dwEntriesRead; ++i)
                                {
                                    var userInfo = (NativeMethods.USER_INFO_2)Marshal.PtrToStructure(curr, typeof(NativeMethods.USER_INFO_2));
                                    // Machine account names end in "$", which is stripped here.
                                    // For example, "PC1$" becomes "PC1".
                                    ResolvableMachine machine = new ResolvableMachine(userInfo.usri2_name.TrimEnd('$'),
                                        Credential, ConnectionMethod, ExtendedProperties);
                                    reults.Add(machine);
                                    curr += Marshal.SizeOf(typeof(NativeMethods.USER_INFO_2));
                                }
                            }
                        }
                        break;
                    default:
                        throw new Win32Exception((int)dwRet);
                }
            }

            return reults;
        }
    }
}
