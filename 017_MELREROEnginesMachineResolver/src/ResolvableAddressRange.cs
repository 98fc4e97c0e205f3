/*
 * Walks an IPv4 address range in batches, producing one resolvable machine per address that the
 * resolver does not exclude. The instance keeps a cursor, _nextAddressToTest, which each call to
 * ResolveContainer advances. When addresses remain after a batch, the range appends itself to the
 * result, so resolving that entry again resumes where the last batch stopped. The same object also
 * serves as an excluder that matches IPv4 addresses inside its bounds, and real machines holding
 * any such address; its domain, name and filter checks all return false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using MELRERO.Core;
using MELRERO.Core.Net;
using MELRERO.Core.Security;
using MELRERO.Engines.MachineResolver.Properties;
using MELRERO.Data.Services.Machines;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// Provides resolution of addresses in a range.
    /// </summary>
    public sealed class ResolvableAddressRange : ResolvableMachineContainer, IExcluder
    {
        /// <summary>
        /// Caps how many machines a single call returns. For example, 5000 unexcluded addresses
        /// come back as 2000, then 2000, then 1000. Excluded addresses do not count toward the cap,
        /// so one call can scan more than 2000 addresses.
        /// </summary>
        private const int MaxBatchSize = 2000;
        private readonly IPAddress _lowerBound;
        private readonly IPAddress _upperBound;
        /// <summary>
        /// Mutable cursor shared across calls, which makes the instance stateful. Re-resolving it
        /// continues from this address rather than from the lower bound.
        /// </summary>
        private IPAddress _nextAddressToTest;

        public ResolvableAddressRange(IPAddress lowerBound, IPAddress upperBound,
            string name, Credential credential, ConnectionMethod connectionMethod,
            PropertyBag extendedProperties)
            : base(name, credential, null, connectionMethod, extendedProperties)
        {
            Argument.NotNull(lowerBound, nameof(lowerBound));
            Argument.NotNull(upperBound, nameof(upperBound));

            if (lowerBound.AddressFamily != AddressFamily.InterNetwork)
                throw new ArgumentException(Resources.InvalidAddressType, nameof(lowerBound));

            if (upperBound.AddressFamily != AddressFamily.InterNetwork)
                throw new ArgumentException(Resources.InvalidAddressType, nameof(upperBound));

            // Equal bounds are allowed and give a one-address range.
            if (lowerBound.CompareTo(upperBound) > 0)
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.CurrentCulture,
                    "The lower bound '{0}' is greater than the upper bound '{1}'", lowerBound, upperBound),
                    nameof(lowerBound));
            }

            _nextAddressToTest = lowerBound;
            _lowerBound = lowerBound;
            _upperBound = upperBound;
        }

        /// <summary>
        /// The lower bound IP v4 address in the range.
        /// </summary>
        public IPAddress LowerBound
        {
            get { return _lowerBound; }
        }

        /// <summary>
        /// The upper bound IP v4 address in the range.
        /// </summary>
        public IPAddress UpperBound
        {
            get { return _upperBound; }
        }

        /// <inheritdoc/>
        public override IReadOnlyList<ResolvableEntity> ResolveContainer(Resolver resolver, IExcluder excluder)
        {
            List<ResolvableEntity> addressesInRange = new List<ResolvableEntity>(MaxBatchSize);
            // Stops at the inclusive upper bound or when the batch is full, whichever comes first.
            while (_nextAddressToTest.CompareTo(_upperBound) <= 0 && addressesInRange.Count < MaxBatchSize)
            {
                // With no resolver, no exclusion check runs and every address in the batch is
                // added.
                if (resolver is null || !resolver.ShouldExclude(_nextAddressToTest, excluder))
                {
                    addressesInRange.Add(new ResolvableMachine(_nextAddressToTest, null, null, null,
                        Credential, ConnectionMethod, ExtendedProperties));
                }

                // Advances even past excluded addresses; otherwise the loop would never move on
                // from one.
                _nextAddressToTest = _nextAddressToTest.Increment();
            }

            // If we have more to resolve, we need to enqueue the next iteration 
            // of this address range - which starts at the next address to
            // test.
            if (_nextAddressToTest.CompareTo(_upperBound) <= 0)
                addressesInRange.Add(this);

            return addressesInRange;
        }

        /// <inheritdoc/>
        public bool ExcludeDomain(String domainName)
        {
            return false;
        }

        /// <inheritdoc/>
        public bool ExcludeIPAddress(IPAddress address)
        {
            Argument.NotNull(address, nameof(address));

            // We do not want to include IPv6 addresses in this calculation.
            if (address.AddressFamily == AddressFamily.InterNetworkV6)
                return false;

            // Both bounds are inclusive, so an address equal to either bound is excluded.
            return address.CompareTo(_lowerBound) >= 0 && !(address.CompareTo(_upperBound) > 0);
        }

        /// <inheritdoc/>
        public bool ExcludeMachine(String machineName)
        {
            return false;
        }

        /// <inheritdoc/>
        public bool ExcludeRealMachine(RealMachine machine)
        {
            Argument.NotNull(machine, nameof(machine));
            // A machine is excluded if any one of its addresses lies in the range.
            return machine.Addresses.Any(ExcludeIPAddress);
        }

        /// <inheritdoc/>
        public bool FilterRealMachine(RealMachine machine)
        {
            return false;
        }
    }
}
