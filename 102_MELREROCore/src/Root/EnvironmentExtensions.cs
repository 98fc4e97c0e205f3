namespace MELRERO.Core {
    using System;
    using System.DirectoryServices.AccountManagement;
    using System.Management;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Runtime.CompilerServices;
    using System.Security.Principal;

    /// <summary>
    /// Facts about the running process' environment: the user and the computer names.
    /// </summary>
    public static class EnvironmentExtensions {

        /// <summary>
        /// The security identifier of the user the process runs as.
        /// </summary>
        public static SecurityIdentifier GetUserSid() {
            using (var identity = WindowsIdentity.GetCurrent()) {
                try {
                    return identity.User;
                }
                catch (NotImplementedException) {
                    // Mono keeps no Windows SIDs: the superuser runs as the local system account
                    // does, another Unix user stands under its uid (S-1-22-1-uid).
                    UInt32 uid = getuid();
                    return uid == 0 ? new SecurityIdentifier(WellKnownSidType.LocalSystemSid, null) : new SecurityIdentifier("S-1-22-1-" + uid);
                }
            }
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern UInt32 getuid();

        /// <summary>
        /// The user the process runs as, DOMAIN\user.
        /// </summary>
        public static String GetUserName() {
            return GetUserName(UserNameFormat.SamCompatible);
        }

        /// <summary>
        /// The user the process runs as in the given form; throws
        /// <see cref="InvalidOperationException"/> when the form cannot be had (e.g. a user
        /// principal name for a local account).
        /// </summary>
        public static String GetUserName(UserNameFormat format) {
            String userName;

            if (!TryGetUserName(format, out userName)) {
                throw new InvalidOperationException("The user name is not available in the format " + format + ".");
            }

            return userName;
        }

        /// <summary>
        /// The user the process runs as in the given form: SamCompatible is DOMAIN\user, the
        /// other forms come from the directory. False when the form is not available.
        /// </summary>
        public static Boolean TryGetUserName(UserNameFormat format, out String userName) {
            userName = null;

            try {
                switch (format) {
                    case UserNameFormat.SamCompatible:
                        using (var identity = WindowsIdentity.GetCurrent()) {
                            userName = identity.Name;
                        }

                        if (String.IsNullOrEmpty(userName) || userName.IndexOf('\\') < 0) {
                            userName = Environment.UserDomainName + "\\" + Environment.UserName;
                        }

                        break;

                    case UserNameFormat.UserPrincipal:
                    case UserNameFormat.Display:
                    case UserNameFormat.FullyQualifiedDN:
                    case UserNameFormat.UniqueId:
                        userName = GetDirectoryUserName(format);
                        break;

                    default:
                        return false;
                }
            }
            catch (Exception ex) when (!ex.IsCritical()) {
                userName = null;
            }

            return !String.IsNullOrEmpty(userName);
        }

        /// <summary>
        /// Reads the current user's directory names; kept apart so that the directory assembly is
        /// loaded only when one of these forms is asked for (a missing assembly then counts as
        /// "not available").
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String GetDirectoryUserName(UserNameFormat format) {
            using (var user = UserPrincipal.Current) {
                switch (format) {
                    case UserNameFormat.UserPrincipal:
                        return user.UserPrincipalName;

                    case UserNameFormat.Display:
                        return user.DisplayName;

                    case UserNameFormat.FullyQualifiedDN:
                        return user.DistinguishedName;

                    default:
                        return user.Guid?.ToString("B");
                }
            }
        }

        /// <summary>
        /// The security identifier of this computer (the account domain of its local accounts).
        /// </summary>
        public static SecurityIdentifier MachineSid {
            get {
                try {
                    var sid = (SecurityIdentifier)new NTAccount(Environment.MachineName).Translate(typeof(SecurityIdentifier));

                    return sid.AccountDomainSid ?? sid;
                }
                catch (Exception ex) when (!ex.IsCritical()) {
                    // Where the computer name cannot be looked up, the account domain of the
                    // current user stands for it.
                    var user = GetUserSid();

                    return user.AccountDomainSid ?? user;
                }
            }
        }

        /// <summary>
        /// True when the computer is joined to a domain.
        /// </summary>
        public static Boolean IsDomainJoined {
            get {
                Boolean partOfDomain;
                String name;

                GetDomainOrWorkgroup(out partOfDomain, out name);

                return partOfDomain;
            }
        }

        /// <summary>
        /// The domain the computer is joined to, else its workgroup.
        /// </summary>
        public static String MachineDomainOrWorkgroup {
            get {
                Boolean partOfDomain;
                String name;

                GetDomainOrWorkgroup(out partOfDomain, out name);

                return name;
            }
        }

        /// <summary>
        /// The NetBIOS name of the computer.
        /// </summary>
        public static String GetComputerName() {
            return GetComputerName(ComputerNameFormat.NetBIOS);
        }

        /// <summary>
        /// The computer name in the given form. The host name comes from DNS, the domain from the
        /// IP configuration; the fully qualified name is host.domain, or the host alone when the
        /// computer is in no domain.
        /// </summary>
        public static String GetComputerName(ComputerNameFormat format) {
            switch (format) {
                case ComputerNameFormat.NetBIOS:
                case ComputerNameFormat.PhysicalNetBIOS:
                    return Environment.MachineName;

                case ComputerNameFormat.DnsHostname:
                case ComputerNameFormat.PhysicalDnsHostname:
                    return GetHostName();

                case ComputerNameFormat.DnsDomain:
                case ComputerNameFormat.PhysicalDnsDomain:
                    return GetDomainName();

                case ComputerNameFormat.DnsFullyQualified:
                case ComputerNameFormat.PhysicalDnsFullyQualified:
                    String domain = GetDomainName();
                    String host = GetHostName();

                    return String.IsNullOrEmpty(domain) ? host : host + "." + domain;

                default:
                    throw new ArgumentOutOfRangeException(nameof(format), format, null);
            }
        }

        /// <summary>
        /// Reads Win32_ComputerSystem (Domain holds the workgroup when PartOfDomain is false);
        /// where WMI is not available, the computer is taken as in no domain and the user's
        /// domain name stands for the workgroup.
        /// </summary>
        private static void GetDomainOrWorkgroup(out Boolean partOfDomain, out String name) {
            try {
                if (TryReadComputerSystem(out partOfDomain, out name)) {
                    return;
                }
            }
            catch (Exception ex) when (!ex.IsCritical()) {
            }

            partOfDomain = false;
            name = Environment.UserDomainName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Boolean TryReadComputerSystem(out Boolean partOfDomain, out String name) {
            using (var searcher = new ManagementObjectSearcher("SELECT Domain, PartOfDomain FROM Win32_ComputerSystem"))
            using (var results = searcher.Get()) {
                foreach (ManagementBaseObject system in results) {
                    using (system) {
                        partOfDomain = (Boolean)system["PartOfDomain"];
                        name = (String)system["Domain"];

                        return true;
                    }
                }
            }

            partOfDomain = false;
            name = null;

            return false;
        }

        private static String GetHostName() {
            String hostName = Dns.GetHostName();
            Int32 dot = hostName.IndexOf('.');

            return dot > 0 ? hostName.Substring(0, dot) : hostName;
        }

        private static String GetDomainName() {
            String domain = IPGlobalProperties.GetIPGlobalProperties().DomainName ?? String.Empty;

            if (domain == "(none)") {
                // What Unix systems report for no domain.
                domain = String.Empty;
            }

            if (domain.Length == 0) {
                // Some systems report the domain only as part of the host name.
                String hostName = Dns.GetHostName();
                Int32 dot = hostName.IndexOf('.');

                if (dot > 0) {
                    domain = hostName.Substring(dot + 1);
                }
            }

            return domain.Trim('.');
        }
    }
}
