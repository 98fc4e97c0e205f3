/*
 * Resolves one Windows machine, given as a name or an IP address, into a RealMachine by querying
 * the machine over the network and checking that the names it reports agree with what was asked
 * for. ResolveAsync takes the name-first path for PowerShell and the address-first path for every
 * other connection method. Both paths try the configured credential and then a null credential,
 * running the native queries under the resulting identity. GetMachineInfo gathers workstation,
 * domain role, server type and registry hostname data, and ValidateMachine picks the final
 * hostname. The class also serves as an IExcluder that matches its own name or address.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Core.Win32;
using MELRERO.Engines.MachineResolver.Properties;
using Microsoft.Win32;
using MELRERO.Data.Services.Machines;
using ServerFilterTypes = MELRERO.Data.Protect.Machines.ServerFilterTypes;

namespace MELRERO.Engines.MachineResolver
{
    public sealed class ResolvableWindowsMachine : ResolvableEntity, IExcluder
    {
        private readonly IPAddress _address;
        private readonly ConnectionMethod _connectionMethod;
        private readonly string _domainName;
        private readonly string _fullyQualifiedDomainName;
        private readonly string _machineName;
        private readonly static char[] _validNetBiosDomainSpecialCharacters = new char[] { '~', '!', '@', '#', '$', '%', '&', '^', '(', ')', '{', '}', '_', '\'', ' ' };
        /// <summary>
        /// Cached DNS result, shared by both resolve paths and by later calls. A lookup runs only
        /// while this is null, so a failed lookup, which leaves it null, is tried again on the next
        /// credential pass.
        /// </summary>
        private IPHostEntry _hostEntry;

        public ResolvableWindowsMachine(string machineName, ConnectionMethod connectionMethod, Credential credential, PropertyBag extendedProperties)
            : base(machineName, credential, extendedProperties)
        {
            IPAddress address;
            if (IPAddress.TryParse(machineName, out address) && IsValid(address))
            {
                this._address = address;
            }
            else
            {
                this._machineName = machineName;
            }
            this._connectionMethod = connectionMethod;
        }

        public ResolvableWindowsMachine(string machineName, string domainName, ConnectionMethod connectionMethod, Credential credential, PropertyBag extendedProperties)
            : this(machineName, connectionMethod, credential, extendedProperties)
        {
            this._domainName = domainName;
        }

        public ResolvableWindowsMachine(IPAddress address, string machineName, string domainName, string fullyQualifiedDomainName, ConnectionMethod connectionMethod, Credential credential, PropertyBag extendedProperties)
            : this((machineName ?? (address != null ? address.ToString() : null)), connectionMethod, credential, extendedProperties)
        {
            // When machineName is null, the address text was passed to the chained constructor,
            // which may already have stored it in _address.
            if (address != null && !IsValid(address))
            {
                throw new ArgumentException(Resources.IPAddressMustBeSpecified, nameof(address));
            }
            // An IPv6 link-local address with scope id 0 that refers to the local machine is not
            // stored here. Any other valid address is stored, even when a machine name was also
            // given.
            if (address != null && (!address.IsIPv6LinkLocal || address.ScopeId != 0 || !DnsExtensions.IsLocalMachine(address.ToString())))
            {
                this._address = address;
            }

            this._domainName = domainName;
            this._fullyQualifiedDomainName = fullyQualifiedDomainName;
        }

        public IPAddress Address
        {
            get
            {
                return this._address;
            }
        }

        public string DomainName
        {
            get
            {
                return this._domainName;
            }
        }

        public string FullyQualifiedDomainName
        {
            get
            {
                return this._fullyQualifiedDomainName;
            }
        }

        public string MachineName
        {
            get
            {
                return this._machineName;
            }
        }

        public async Task<RealMachine> ResolveAsync(CancellationToken cancellationToken)
        {
            // Hands control back to the caller before the blocking native queries begin.
            await Task.Yield();

            if (this._connectionMethod == ConnectionMethod.PowerShell)
            {
                return await this.ResolveByFqdnInternalAsync(cancellationToken).ConfigureAwait(false);
            }

            return await this.ResolveByIPInternalAsync(cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Resolves this machine on its own and publishes the machine found, or the resolution error
        /// with the machine as given.
        /// </summary>
        public override async Task ResolveAsync(Resolver resolver, IExcluder excluder)
        {
            Argument.NotNull(resolver, nameof(resolver));

            RealMachine machine;
            try
            {
                machine = await this.ResolveAsync(resolver.CancellationToken).ConfigureAwait(false);
            }
            catch (ResolutionException exception)
            {
                // Only ResolutionException becomes a published error. The error carries the
                // entry's name and _address, which is null for name-only input. Other exceptions
                // propagate to the caller.
                resolver.PublishResult(excluder, null, new RealMachine(this.Name, this._address, this.ExtendedProperties), exception);
                return;
            }

            resolver.PublishResult(excluder, null, machine);
        }

        /// <summary>
        /// As an excluder, this entry never excludes by domain and never filters. Only
        /// ExcludeIPAddress, ExcludeMachine and ExcludeRealMachine can match.
        /// </summary>
        public bool ExcludeDomain(string domainName)
        {
            return false;
        }

        public bool ExcludeIPAddress(IPAddress address)
        {
            if (this._address == null || address == null)
            {
                return false;
            }

            return address.Equals(this._address);
        }

        public bool ExcludeMachine(string machineName)
        {
            if (string.IsNullOrEmpty(this._machineName) || string.IsNullOrEmpty(machineName))
            {
                return false;
            }

            return string.Equals(machineName, this._machineName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Compares only _machineName, case-insensitively, against either the machine's name or its
        /// FQDN, and never compares addresses. An entry typed as "srv01.corp.local" matches through
        /// the FQDN, while "SRV01" matches through the name.
        /// </summary>
        public bool ExcludeRealMachine(RealMachine machine)
        {
            Argument.NotNull(machine, nameof(machine));

            if (string.IsNullOrEmpty(this._machineName))
            {
                return false;
            }

            if (!string.IsNullOrEmpty(machine.MachineName))
            {
                if (string.Equals(machine.MachineName, this._machineName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            if (!string.IsNullOrEmpty(machine.FullyQualifiedDomainName))
            {
                if (string.Equals(machine.FullyQualifiedDomainName, this._machineName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public bool FilterRealMachine(RealMachine machine)
        {
            return false;
        }

        /// <summary>
        /// Returns null instead of throwing on lookup failures. Cancellation is checked before the
        /// lookup. After a failure, an ArgumentException during cancellation returns null quietly,
        /// while a SocketException during cancellation throws OperationCanceledException.
        /// </summary>
        private static async Task<IPHostEntry> GetDnsEntryAsync(string endPointName, CancellationToken cancellationToken)
        {
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                return await DnsExtensions.GetHostEntryAsync(endPointName).ConfigureAwait(false);
            }
            catch (ArgumentException ex)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return null;
                }

                Trace.Out().Warning("{0}: {1}", endPointName, ex.ToString());
            }
            catch (SocketException ex)
            {
                cancellationToken.ThrowIfCancellationRequested();

                //  No entry found for this hostname
                if (ex.ErrorCode == 11001)
                {
                    Trace.Out().Verbose("No dns entry for: {0}", endPointName);
                }
                else
                {
                    Trace.Out().Verbose("{0}: {1}", endPointName, ex.ToString());
                }
            }

            return null;
        }

        /// <summary>
        /// Reads the hostname value from the machine's remote registry. It yields (null, true) when
        /// access or security checks fail and (null, false) on I/O errors. The flag later turns a
        /// name mismatch into a logon failure.
        /// </summary>
        private static (string, bool) GetHostname(string nameOrAddress)
        {
            string hostname = null;
            bool accessDenied = false;
            try
            {
                using (var baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, nameOrAddress))
                {
                    using (RegistryKey registryKey = baseKey.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\Tcpip\Parameters"))
                    {
                        // OpenSubKey returns null when the key is missing, and in that case the
                        // hostname stays null.
                        object hostnameValue = registryKey?.GetValue("hostname");
                        if (hostnameValue != null)
                        {
                            hostname = hostnameValue.ToString();
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                accessDenied = true;
                Trace.Out().Information("Cannot get hostname for machine '{0}': {1}", nameOrAddress, ex.Message);
            }
            catch (System.Security.SecurityException ex)
            {
                accessDenied = true;
                Trace.Out().Information("Cannot get hostname for machine '{0}': {1}", nameOrAddress, ex.Message);
            }
            catch (IOException ex)
            {
                Trace.Out().Information("Cannot get hostname for machine '{0}': {1}", nameOrAddress, ex.Message);
            }

            return (hostname, accessDenied);
        }

        /// <summary>
        /// Returns null only when access is denied, which is the signal for callers to retry with
        /// the next credential. Every other failure throws. On success it queries workstation info,
        /// then domain role, then server types, validates the reported names and finally reads the
        /// registry hostname.
        /// </summary>
        private MachineInfo GetMachineInfo(string nameOrAddress)
        {
            NativeMethods.WKSTA_INFO_100 wkstaInfo = new NativeMethods.WKSTA_INFO_100();
            uint result = NativeImplementation.NetWkstaGetInfo(nameOrAddress, ref wkstaInfo);

            if (result == 0) //  success
            {
                NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC dsInfo = new NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC();
                result = NativeImplementation.DsRoleGetPrimaryDomainInformation(nameOrAddress, ref dsInfo);
                if (result != 0)
                {
                    throw new Win32Exception((int)result);
                }

                ServerFilterTypes serverTypes = GetServerFilterTypes(dsInfo, nameOrAddress);
                // Rejects computer names longer than 15 characters. When only an address was
                // given, the reported computer name must be a valid DNS host name. When no domain
                // was given, the reported workgroup or domain must pass
                // IsValidDomainOrWorkgroupName.
                if (wkstaInfo.wki100_computername.Length > 15 ||
                    (this._machineName == null && Uri.CheckHostName(wkstaInfo.wki100_computername) != UriHostNameType.Dns) ||
                    (this._domainName == null && !IsValidDomainOrWorkgroupName(wkstaInfo.wki100_langroup)))
                {
                    Trace.Out().Warning("Invalid name - {0}, {1}, {2}", nameOrAddress, wkstaInfo.wki100_computername, wkstaInfo.wki100_langroup);
                    throw ResolutionExceptionFactory.Create(ResolutionErrorCode.SystemNotFound);
                }

                (string hostname, bool hostnameSecurityError) = GetHostname(nameOrAddress);

                // The OS version comes from the major and minor version fields of the workstation
                // info.
                return new MachineInfo(wkstaInfo.wki100_computername, hostname, dsInfo, serverTypes, new Version((int)wkstaInfo.wki100_ver_major, (int)wkstaInfo.wki100_ver_minor), hostnameSecurityError);
            }
            else if (result == NativeMethods.ERROR_BAD_NETPATH) //  remote computer down
            {
                // If a cached DNS entry exists and does not contain the given address, the failure
                // is reported as a bad DNS entry rather than as an unavailable endpoint. For
                // example, DNS may list only address A while the machine was given as address B.
                if (_hostEntry != null && _address != null && !_hostEntry.AddressList.Any(address => _address.Equals(address)))
                {
                    throw ResolutionExceptionFactory.Create(ResolutionErrorCode.InvalidDnsEntry, new Win32Exception((int)result));
                }
                else
                {
                    throw ResolutionExceptionFactory.Create(ResolutionErrorCode.EndpointNotAvailable, new Win32Exception((int)result));
                }
            }
            else if (result == NativeMethods.ERROR_ACCESS_DENIED) //  access denied, let's try the next credential
            {
                return null;
            }

            throw new Win32Exception((int)result);
        }

        private static ServerFilterTypes GetServerFilterTypes(NativeMethods.DSROLE_PRIMARY_DOMAIN_INFO_BASIC dsInfo, string machineNameOrIPAddress)
        {
            NativeMethods.SERVER_INFO_101 serverInfo = new NativeMethods.SERVER_INFO_101();
            uint result = NativeImplementation.NetServerGetInfo(machineNameOrIPAddress, ref serverInfo);
            if (result != 0)
            {
                throw new Win32Exception((int)result);
            }

            // The BitVector32 indexer with a mask tests or sets every bit in that mask. A reported
            // 0x800 bit rejects the machine. Bits 0x1, 0x2 and 0x8 are then overwritten from the
            // domain role: a standalone workstation ends with 0x1 set and 0x2 cleared, whatever
            // the server reported. The result is masked before the cast.
            BitVector32 temp = new BitVector32((int)serverInfo.sv101_type);
            if (temp[0x800])
            {
                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.SystemNotFound);
            }
            temp[0x1] = dsInfo.MachineRole == NativeMethods.DSROLE_MACHINE_ROLE.DsRole_RoleMemberWorkstation || dsInfo.MachineRole == NativeMethods.DSROLE_MACHINE_ROLE.DsRole_RoleStandaloneWorkstation;
            temp[0x2] = !temp[0x1];
            temp[0x8] = dsInfo.MachineRole == NativeMethods.DSROLE_MACHINE_ROLE.DsRole_RoleBackupDomainController || dsInfo.MachineRole == NativeMethods.DSROLE_MACHINE_ROLE.DsRole_RolePrimaryDomainController;

            return (ServerFilterTypes)(temp.Data & 0x10000e0f);
        }

        private static bool IsValid(IPAddress address)
        {
            //  filter out the most invalid addresses, there are others that we can't account for, but we can try to resolve them later
            return !address.Equals(IPAddress.Any)
                    && !address.Equals(IPAddress.None)
                    && !address.Equals(IPAddress.IPv6Any)
                    && !address.Equals(IPAddress.IPv6None);
        }

        /// <summary>
        /// The name-first path looks up DNS from the input name before contacting the machine, then
        /// queries the machine by the DNS host name when one is found and by the input otherwise.
        /// </summary>
        private async Task<RealMachine> ResolveByFqdnInternalAsync(CancellationToken cancellationToken)
        {
            Credential attemptedCredential = this.Credential;
            // Chooses the final error: LogOnFailure when a given credential and then the null
            // credential both failed, and UnableToConnect when no credential was given at all.
            bool triedCredentialFirst = this.Credential != null;
            RealMachine realMachine;

            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                //  try with the given credentials first
                MachineInfo machineInfo;
                string fqdn;
                string hostname;
                (NativeMethods.WKSTA_INFO_100 wkstaInfo, uint result) systemInfo;

                // A new identity is created, and disposed, on each pass, so each retry runs under
                // its own credential.
                using (WindowsIdentity identity = Core.Win32.NetworkCredentials.GetWindowsIdentityForUser(attemptedCredential))
                {
                    string inputName = this._machineName ?? this._address.ToString();

                    if (this._hostEntry == null)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        this._hostEntry = await GetDnsEntryAsync(inputName, cancellationToken).ConfigureAwait(false);
                    }

                    machineInfo = identity.RunAs(() => GetMachineInfo(this._hostEntry?.HostName ?? inputName));

                    cancellationToken.ThrowIfCancellationRequested();

                    if (machineInfo == null) //  no access, try with the next credential
                    {
                        if (attemptedCredential == null)
                        {
                            if (triedCredentialFirst)
                            {
                                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.LogOnFailure, new Win32Exception(5));
                            }
                            else
                            {
                                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.UnableToConnect, new Win32Exception(5));
                            }
                        }
                        // The second pass uses a null credential, so a second access failure
                        // throws. The loop therefore runs at most twice.
                        attemptedCredential = null;
                        continue;
                    }

                    cancellationToken.ThrowIfCancellationRequested();

                    fqdn = this._hostEntry?.HostName;
                    hostname = this.ValidateMachine(machineInfo, fqdn);

                    cancellationToken.ThrowIfCancellationRequested();

                    // Falls back to the input name when only a name was given and _address is null.
                    string nameOrAddress = this._address?.ToString() ?? inputName;
                    // Queries the machine again by the validated hostname. If that succeeds and
                    // the first 15 characters of the reported name match, the hostname becomes the
                    // name used to reach the machine.
                    systemInfo = identity.RunAs(() =>
                    {
                        NativeMethods.WKSTA_INFO_100 wkstaInfo = new NativeMethods.WKSTA_INFO_100();
                        uint result = NativeImplementation.NetWkstaGetInfo(hostname, ref wkstaInfo);
                        return (wkstaInfo, result);
                    });
                    if (systemInfo.result == 0 && string.Compare(hostname, 0, systemInfo.wkstaInfo.wki100_computername, 0, 15, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        nameOrAddress = hostname;
                    }

                    this.TraceMachineInfo(machineInfo, fqdn, nameOrAddress);
                    // The FQDN is recorded only when it contains a dot, so a single-label DNS name
                    // such as "SRV01" gives a null FQDN.
                    realMachine = new RealMachine(hostname, attemptedCredential, this._address, nameOrAddress, new[] { this._address }, machineInfo.DsInfo.DomainNameFlat, (fqdn != null && fqdn.Contains('.')) ? fqdn : null, this._connectionMethod, machineInfo.ServerTypes, new Platform(OSType.Windows, Architecture.Unknown, null, machineInfo.OSVersion.ToString()), this.ExtendedProperties);
                }
                break;
            }
            return realMachine;
        }

        private async Task<RealMachine> ResolveByIPInternalAsync(CancellationToken cancellationToken)
        {
            Credential attemptedCredential = this.Credential;
            RealMachine realMachine;
            bool triedCredentialFirst = (this.Credential != null);

            while (true)
            {
                cancellationToken.ThrowIfCancellationRequested();

                //  try with the given credentials first
                string fqdn;
                string hostname;
                (NativeMethods.WKSTA_INFO_100 wkstaInfo, uint result) systemInfo;
                using (WindowsIdentity identity = Core.Win32.NetworkCredentials.GetWindowsIdentityForUser(attemptedCredential))
                {
                    // The address-first path queries the machine by address before any DNS lookup.
                    // The lookup then uses the registry hostname, or the NetBIOS name when no
                    // hostname was read.
                    MachineInfo machineInfo = identity.RunAs(() => GetMachineInfo(this._address.ToString()));

                    cancellationToken.ThrowIfCancellationRequested();

                    if (machineInfo == null) //  no access, try with the next credential
                    {
                        if (attemptedCredential == null)
                        {
                            if (triedCredentialFirst)
                            {
                                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.LogOnFailure, new Win32Exception(5));
                            }
                            else
                            {
                                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.UnableToConnect, new Win32Exception(5));
                            }
                        }
                        attemptedCredential = null;
                        continue;
                    }

                    if (this._hostEntry == null)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        this._hostEntry = await GetDnsEntryAsync(machineInfo.Hostname ?? machineInfo.NetBiosName, cancellationToken).ConfigureAwait(false);
                    }

                    cancellationToken.ThrowIfCancellationRequested();

                    fqdn = this._hostEntry?.HostName;
                    hostname = this.ValidateMachine(machineInfo, fqdn);

                    cancellationToken.ThrowIfCancellationRequested();

                    // Starts as the address text and is replaced by the hostname only when the
                    // check below succeeds.
                    string nameOrAddress = this._address.ToString();
                    systemInfo = identity.RunAs(() =>
                    {
                        NativeMethods.WKSTA_INFO_100 wkstaInfo = new NativeMethods.WKSTA_INFO_100();
                        uint result = NativeImplementation.NetWkstaGetInfo(hostname, ref wkstaInfo);
                        return (wkstaInfo, result);
                    });
                    if (systemInfo.result == 0 && string.Compare(hostname, 0, systemInfo.wkstaInfo.wki100_computername, 0, 15, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        nameOrAddress = hostname;
                    }

                    this.TraceMachineInfo(machineInfo, fqdn, nameOrAddress);
                    realMachine = new RealMachine(hostname, attemptedCredential, this._address, nameOrAddress, new[] { this._address }, machineInfo.DsInfo.DomainNameFlat, (fqdn != null && fqdn.Contains('.')) ? fqdn : null, this._connectionMethod, machineInfo.ServerTypes, new Platform(OSType.Windows, Architecture.Unknown, null, machineInfo.OSVersion.ToString()), this.ExtendedProperties);
                }
                break;
            }
            return realMachine;
        }

        /// <summary>
        /// Always throws. When the registry hostname could not be read for access or security
        /// reasons, the mismatch is reported as a logon failure. Otherwise the error names the
        /// expected name and the hostname, or the NetBIOS name when no hostname was read.
        /// </summary>
        private static void ThrowNameMismatchOrLogonFailure(string expectedName, MachineInfo machineInfo)
        {
            Trace.Out().Error("Name mismatch: expected {0}, found hostname {1}, netbios name {2}, hostnameSecurityError {3}", expectedName, machineInfo.Hostname, machineInfo.NetBiosName, machineInfo.HostNameSecurityError);

            if (machineInfo.HostNameSecurityError)
            {
                throw ResolutionExceptionFactory.Create(ResolutionErrorCode.LogOnFailure, new Win32Exception(5));
            }
            else
            {
                throw ResolutionExceptionFactory.CreateNameMismatch(expectedName, machineInfo.Hostname ?? machineInfo.NetBiosName);
            }
        }

        private void TraceMachineInfo(MachineInfo machineInfo, string fqdn, string nameOrAddress)
        {
            Trace.Out().Verbose("Machine name: {0}, hostname: {1}, NetBIOS name: {2}, IP address: {3}, name or address: {4}, FQDN: {5}, domain: {6}, OS version: {7}, Connection method: {8}.", this._machineName, machineInfo.Hostname, machineInfo.NetBiosName, this._address, nameOrAddress, fqdn, machineInfo.DsInfo.DomainNameFlat, machineInfo.OSVersion, this._connectionMethod);
        }

        /// <summary>
        /// Runs three checks in order: the DNS label against the reported names, the given machine
        /// name against the chosen hostname, and the given domain against the reported flat domain
        /// name. It returns the chosen hostname.
        /// </summary>
        private string ValidateMachine(MachineInfo machineInfo, string fqdn)
        {
            //  Validate that the machine name passed into the enumeration is what we expect
            string hostname = string.Empty;
            if (fqdn != null)
            {
                string fqdnHostname = fqdn;
                // Only the first DNS label is compared, so "srv01.corp.local" becomes "srv01".
                int firstDot = fqdnHostname.IndexOf('.');
                if (firstDot >= 0)
                {
                    fqdnHostname = fqdnHostname.Substring(0, firstDot);
                }

                if (machineInfo.Hostname == null)   //  Win9x
                {
                    // Compares at most 15 characters, so a DNS label "averyverylongservername"
                    // matches the NetBIOS name "AVERYVERYLONGSE".
                    if (string.Compare(machineInfo.NetBiosName, 0, fqdnHostname, 0, 15, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        ThrowNameMismatchOrLogonFailure(fqdnHostname, machineInfo);
                    }

                    hostname = fqdnHostname;
                }
                else
                {                                           //  WinNT machines
                    // The label must equal the registry hostname, or, when it is exactly 15
                    // characters long, the NetBIOS name. In both cases the registry hostname is
                    // the result.
                    if (fqdnHostname.Equals(machineInfo.Hostname, StringComparison.OrdinalIgnoreCase) ||
                        (fqdnHostname.Length == 15 && fqdnHostname.Equals(machineInfo.NetBiosName, StringComparison.OrdinalIgnoreCase)))
                    {
                        hostname = machineInfo.Hostname;
                    }
                    else
                    {
                        ThrowNameMismatchOrLogonFailure(fqdnHostname, machineInfo);
                    }
                }
            }
            else  //  not found in DNS - we should always have the name if it's a domain, workgroup, or introduced machine
            {
                // Without DNS data, the registry hostname is used, falling back to the NetBIOS
                // name.
                hostname = machineInfo.Hostname ?? machineInfo.NetBiosName;
            }

            if (this._machineName != null)
            {
                string machineName = this._machineName;
                int machineDot = machineName.IndexOf('.');
                if (machineDot >= 0)
                {
                    machineName = machineName.Substring(0, machineDot);
                }

                // A given first label of exactly 15 characters only has to match the first 15
                // characters of the hostname, so "averyverylongse" accepts
                // "averyverylongservername". Any other length needs an exact match that ignores
                // case.
                if (machineName.Length == 15)
                {
                    if (string.Compare(hostname, 0, machineName, 0, 15, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        ThrowNameMismatchOrLogonFailure(machineName, machineInfo);
                    }
                }
                else
                {
                    if (!hostname.Equals(machineName, StringComparison.OrdinalIgnoreCase))
                    {
                        ThrowNameMismatchOrLogonFailure(machineName, machineInfo);
                    }
                }
            }

            // Checked only when a domain was given. The error shows both sides as "name (domain)"
            // so the mismatch is visible.
            if (!string.IsNullOrEmpty(this._domainName) && !this._domainName.Equals(machineInfo.DsInfo.DomainNameFlat, StringComparison.OrdinalIgnoreCase))
            {
                string expectedMachineName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", this._machineName, this._domainName);
                string foundMachineName = string.Format(CultureInfo.InvariantCulture, "{0} ({1})", hostname, machineInfo.DsInfo.DomainNameFlat);
                Trace.Out().Error("Name mismatch: expected {0}, found {1}", expectedMachineName, foundMachineName);
                throw ResolutionExceptionFactory.CreateNameMismatch(expectedMachineName, foundMachineName);
            }

            return hostname;
        }

        /// <summary>
        /// Accepts any name that is a valid DNS host name. Otherwise it replaces a leading digit
        /// and each listed special character with 'A' and checks again: "MY GROUP" becomes
        /// "MYAGROUP" and passes. A name with none of those characters fails, such as "A*B".
        /// </summary>
        private static bool IsValidDomainOrWorkgroupName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            if (Uri.CheckHostName(name) == UriHostNameType.Dns)
            {
                return true;
            }

            //  special DNS characters aren't allowed, but supported on a per net bios name basis
            bool foundSpecialCharacter = false;
            char[] temp = name.ToCharArray();
            for (int i = 0; i < name.Length; i++)
            {
                if ((i == 0 && char.IsDigit(name[i])) || _validNetBiosDomainSpecialCharacters.Contains(name[i]))
                {
                    temp[i] = 'A';
                    foundSpecialCharacter = true;
                }
            }

            if (!foundSpecialCharacter)
            {
                return false;
            }

            return Uri.CheckHostName(new string(temp)) == UriHostNameType.Dns;
        }
    }
}
