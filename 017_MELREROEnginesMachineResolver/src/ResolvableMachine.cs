using System.Net;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Core.Diagnostics;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Engines.MachineResolver.Properties;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// Represents a machine that can be connected to and resolved.
    /// </summary>
    public sealed class ResolvableMachine : ResolvableEntity, IExcluder
    {
        private readonly IPAddress _address;
        private readonly ConnectionMethod _connectionMethod;
        private readonly string _domainName;
        private readonly string _fullyQualifiedDomainName;
        private readonly bool _isIpAddress;
        private readonly string _machineName;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolvableMachine"/> class.
        /// </summary>
        /// <param name="machineName">Unqualified machine name or IP Address</param>
        /// <param name="credential">Credentials used to connect to this machine</param>
        /// <param name="connectionMethod">Connection methods used to connect to the machine</param>
        /// <param name="extendedProperties">Extended properties read from a discovery source</param>
        public ResolvableMachine(string machineName, Credential credential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : base(machineName, credential, extendedProperties)
        {
            IPAddress address;

            if (IPAddress.TryParse(machineName, out address) && IsValid(address))
            {
                _address = address;
                _isIpAddress = true;
            }
            else
            {
                // Only non-address names are stored here, so the name-based exclusion checks never
                // match a machine given purely by IP address.
                _machineName = machineName;
            }

            _connectionMethod = connectionMethod;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolvableMachine"/> class.
        /// </summary>
        /// <param name="machineName">Unqualified machine name or IP Address</param>
        /// <param name="domainName">Active Directory Domain name</param>
        /// <param name="credential">Credentials used to connect to this machine</param>
        /// <param name="connectionMethod">Connection methods used to connect to the machine</param>
        /// <param name="extendedProperties">Extended properties read from a discovery source</param>
        public ResolvableMachine(string machineName, string domainName, Credential credential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : this(machineName, credential, connectionMethod, extendedProperties)
        {
            _domainName = domainName;
        }

        /// <summary>A machine of a domain with no extended properties (as a domain browser lists it).</summary>
        public ResolvableMachine(string machineName, string domainName, Credential credential, ConnectionMethod connectionMethod)
            : this(machineName, domainName, credential, connectionMethod, new PropertyBag())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolvableMachine"/> class for a machine
        /// known only by its address.
        /// </summary>
        public ResolvableMachine(IPAddress address, Credential credential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : this(address, null, null, null, credential, connectionMethod, extendedProperties)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResolvableMachine"/> class.
        /// </summary>
        /// <param name="address">IP Address of this machine</param>
        /// <param name="machineName">Unqualified machine name</param>
        /// <param name="domainName">Active Directory Domain name</param>
        /// <param name="fullyQualifiedDomainName">FQDN name</param>
        /// <param name="credential">Credentials used to connect to this machine</param>
        /// <param name="connectionMethod">Connection methods used to connect to the machine</param>
        /// <param name="extendedProperties">Extended properties read from a discovery source</param>
        public ResolvableMachine(IPAddress address, string machineName, string domainName, string fullyQualifiedDomainName, Credential credential, ConnectionMethod connectionMethod, PropertyBag extendedProperties)
            : this(machineName ?? (address?.ToString()), credential, connectionMethod, extendedProperties)
        {
            // The validity check runs after the chained constructor, so a wildcard address still
            // reaches the base as a name before this throws.
            if ((address != null) && !IsValid(address))
            {
                throw new System.ArgumentException(Resources.IPAddressMustBeSpecified, nameof(address));
            }

            // Both sides are compared as text, so a name equal to the address string marks the
            // machine as addressed by IP even when a separate name was passed.
            if (string.Compare(machineName, address?.ToString(), System.StringComparison.OrdinalIgnoreCase) == 0)
            {
                _isIpAddress = true;
            }

            if (address != null)
            {
                // An IPv6 link-local address with no scope id that belongs to this machine is
                // dropped, leaving Address as set by the chained constructor, which may be null.
                if (!address.IsIPv6LinkLocal || address.ScopeId != 0 || !DnsExtensions.IsLocalMachine(address.ToString()))
                {
                    _address = address;
                }
            }

            _domainName = domainName;
            _fullyQualifiedDomainName = fullyQualifiedDomainName;
        }

        /// <summary>
        /// Resolved IP Address of this machine.
        /// </summary>
        /// <remarks>May be <c>null</c> if the IP Address is unknown.</remarks>
        public IPAddress Address => _address;

        /// <summary>
        /// Connection method used to communicate with this machine.
        /// </summary>
        public ConnectionMethod ConnectionMethod => _connectionMethod;

        /// <summary>
        /// The domain name of this machine.
        /// </summary>
        /// <remarks>May be <c>null</c> if the domain name is unknown.</remarks>
        public string DomainName => _domainName;

        /// <summary>
        /// Fully qualified domain name of this machine.
        /// </summary>
        public string FullyQualifiedDomainName => _fullyQualifiedDomainName;

        /// <summary>
        /// Indicates whether the name of this machine is an IP address.
        /// </summary>
        public bool IsIpAddress => _isIpAddress;

        /// <summary>
        /// Resolves this <see cref="ResolvableEntity"/> instance.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the pending operation.</returns>
        /// <param name="resolver">The resolver to record results and loop for exceptions.</param>
        /// <param name="excluder">An <see cref="IExcluder"/> instance.</param>
        /// <param name="resultCreator">Custom machine creator used to customize results.</param>
        public async Task ResolveAsync(Resolver resolver, IExcluder excluder, IResultCreator resultCreator)
        {
            Argument.NotNull(resolver, nameof(resolver));

            // Cancellation ends this machine's resolution quietly, so one canceled machine does
            // not fault the batch awaiting it.
            try
            {
                var machine = new MachineResolver();
                await machine.ResolveAsync(this, resolver, excluder, resultCreator).ConfigureAwait(false);
            }
            catch (System.OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Resolves this <see cref="ResolvableEntity"/> instance.
        /// </summary>
        /// <returns>A <see cref="Task"/> representing the pending operation.</returns>
        /// <param name="resolver">The resolver to record results and loop for exceptions.</param>
        /// <param name="excluder">An <see cref="IExcluder"/> instance.</param>
        public override Task ResolveAsync(Resolver resolver, IExcluder excluder)
        {
            Argument.NotNull(resolver, nameof(resolver));

            return ResolveAsync(resolver, excluder, null);
        }

        /// <summary>
        /// Evaluates whether a machine with the given domain name should be excluded from resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False.</returns>
        /// <param name="domainName">DNS domain name.</param>
        public bool ExcludeDomain(string domainName)
        {
            // Domain exclusion never applies to a single machine; only address and name matches
            // exclude it.
            return false;
        }

        /// <summary>
        /// Evaluates whether a machine with the given IP Address should be excluded from resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False.</returns>
        /// <param name="address">An <see cref="IPAddress"/> instance.</param>
        public bool ExcludeIPAddress(IPAddress address)
        {
            // An unknown address on either side never excludes, so a machine known only by name
            // cannot exclude by address.
            if (this._address == null || address == null)
            {
                return false;
            }

            return address.Equals(_address);
        }

        /// <summary>
        /// Evaluates whether a machine with the given machine name should be excluded from resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False.</returns>
        /// <param name="machineName">Machine name.</param>
        public bool ExcludeMachine(string machineName)
        {
            if (string.IsNullOrEmpty(_machineName) || string.IsNullOrEmpty(machineName))
            {
                return false;
            }

            return string.Equals(machineName, _machineName, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Evaluates whether a machine with the given machine name should be excluded from resolution.
        /// </summary>
        /// <returns>True if the entity should be excluded, otherwise False.</returns>
        /// <param name="machine">Resolved machine instance.</param>
        public bool ExcludeRealMachine(RealMachine machine)
        {
            Argument.NotNull(machine, nameof(machine));

            // A machine identified only by IP address never excludes resolved machines by name.
            if (string.IsNullOrEmpty(_machineName))
            {
                return false;
            }

            // The stored name matches either the short name or the FQDN, ignoring case, so an
            // exclusion entry of either form works.
            return (!string.IsNullOrEmpty(machine.MachineName) && string.Equals(machine.MachineName, _machineName, System.StringComparison.OrdinalIgnoreCase))
                || (!string.IsNullOrEmpty(machine.FullyQualifiedDomainName) && string.Equals(machine.FullyQualifiedDomainName, _machineName, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Evaluates whether a machine with the given machine name should be excluded from the resolution results.
        /// </summary>
        /// <returns>True if the entity should be removed, otherwise False.</returns>
        /// <param name="machine">Resolved machine instance.</param>
        public bool FilterRealMachine(RealMachine machine)
        {
            return false;
        }

        private static bool IsValid(IPAddress address)
        {
            // The wildcard and none addresses of both families count as invalid, so they never
            // become a machine address.
            return !address.Equals(IPAddress.Any)
                && !address.Equals(IPAddress.None)
                && !address.Equals(IPAddress.IPv6Any)
                && !address.Equals(IPAddress.IPv6None);
        }
    }
}
