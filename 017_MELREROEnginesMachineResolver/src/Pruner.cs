using System;
using System.Collections.Generic;
using System.Threading;
using MELRERO.Core;

namespace MELRERO.Engines.MachineResolver
{
    /// <summary>
    /// A flyweight that stores the names of discovered entities, verifying
    /// if they are already present before adding new ones. This increases
    /// performance during resolution.
    /// </summary>
    public sealed class Pruner : IDisposable
    {
        /// <summary>
        /// DNS names are kept apart from the name/domain keys so that the same machine reached by a
        /// different short name or domain is still caught by its fully qualified name. Case is
        /// ignored to match the upper-cased keys.
        /// </summary>
        private readonly HashSet<string> _dnsNames =
            new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<ResolvedMachineKey> _uniqueMachines =
            new HashSet<ResolvedMachineKey>();
        /// <summary>
        /// One lock guards both sets. Reads take the read lock and the real-machine check takes an
        /// upgradeable lock, so a check and its add happen as one step.
        /// </summary>
        private ReaderWriterLockSlim _namesLock =
            new ReaderWriterLockSlim();

        /// <summary>
        /// Determines whether the specified ResolvableMachine should be pruned.
        /// </summary>
        public bool ShouldPrune(ResolvableMachine candidate)
        {
            Argument.NotNull(candidate, nameof(candidate));
            // A resolvable with no name cannot be matched against any stored key, so it is never
            // pruned.
            if (candidate.Name is null)
                return false;

            _namesLock.EnterReadLock();
            try
            {
                // This overload only checks and never records. Only real machines are added to the
                // sets.
                return _uniqueMachines.Contains(
                    new ResolvedMachineKey(candidate.Name, candidate.DomainName));
            }
            finally { _namesLock.ExitReadLock(); }
        }

        /// <summary>
        /// Determines whether the specified RealMachine should be pruned.
        /// Pruning will update the internal lists with the name of the new
        /// real machine at the same time.
        /// </summary>
        public bool ShouldPrune(RealMachine candidate)
        {
            Argument.NotNull(candidate, nameof(candidate));
            ResolvedMachineKey machineKey = new ResolvedMachineKey(
                candidate.MachineName, candidate.DomainName);
            // The upgradeable lock lets only one thread at a time run the check-then-add, so two
            // threads cannot both find the same machine new and both keep it.
            _namesLock.EnterUpgradeableReadLock();
            try
            {
                // A candidate is a duplicate if its name and domain match, or if its fully
                // qualified name was seen before. An empty fully qualified name is never used for
                // matching.
                if (_uniqueMachines.Contains(machineKey) ||
                    (!String.IsNullOrEmpty(candidate.FullyQualifiedDomainName) &&
                    _dnsNames.Contains(candidate.FullyQualifiedDomainName)))
                {
                    return true;
                }

                // This is called while the upgradeable lock is held, and the write lock is taken
                // inside it. The order must stay upgradeable first, then write.
                RememberMachine(machineKey, candidate.FullyQualifiedDomainName);
                return false;
            }
            finally { _namesLock.ExitUpgradeableReadLock(); }
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            if (_namesLock != null)
            {
                _namesLock.Dispose();
                // Setting the field to null makes a second Dispose do nothing. Calls made after
                // Dispose will fail on the null lock.
                _namesLock = null;
            }
        }

        /// <summary>
        /// Handles storing the candidate name in the internal lists.
        /// </summary>
        private void RememberMachine(
            ResolvedMachineKey machineKey, string fullyQualifiedDomainName)
        {
            _namesLock.EnterWriteLock();
            try
            {
                _uniqueMachines.Add(machineKey);
                if (!String.IsNullOrEmpty(fullyQualifiedDomainName))
                    _dnsNames.Add(fullyQualifiedDomainName);
            }
            finally { _namesLock.ExitWriteLock(); }
        }

        /// <data>
        /// Used to determine if a discovered machine is already 
        /// in the list of resolved machines.
        /// <remarks>
        /// Name is needed in the tuple because a resolvable with the name
        /// entire network or workgroup will return a real machine, and
        /// pruning will fail if we do not also compare name alongside domain.
        /// </remarks>
        /// </data>
        private sealed class ResolvedMachineKey : IEquatable<ResolvedMachineKey>
        {
            private readonly string _containerName;
            private readonly string _name;

            internal ResolvedMachineKey(string name, string containerName)
            {
                // Both parts are upper-cased invariantly, so equality and hashing can compare
                // ordinally and still ignore case. For example, "pc1"/"corp" and "PC1"/"CORP" give
                // the same key.
                _name = name?.ToUpperInvariant();
                _containerName = containerName?.ToUpperInvariant();
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as ResolvedMachineKey);
            }

            public override int GetHashCode()
            {
                // A null part hashes as 0. XOR makes (A, B) and (B, A) hash alike, but Equals
                // still tells them apart.
                return (_name?.GetHashCode() ?? 0) ^ (_containerName?.GetHashCode() ?? 0);
            }

            public bool Equals(ResolvedMachineKey other)
            {
                if (ReferenceEquals(this, other))
                    return true;

                if (other is null)
                    return false;

                return String.Equals(_name, other._name, StringComparison.Ordinal) &&
                    String.Equals(_containerName, other._containerName, StringComparison.Ordinal);
            }
        }
    }
}
