/*
 * Case-insensitive identity for a machine, made of a name, an optional domain and an optional
 * virtual-machine key, for use in equality checks and hashed collections. Name and domain are
 * upper-cased once at construction, so later comparisons can use plain ordinal equality.
 */
#region

using System;
using System.Diagnostics.CodeAnalysis;
using MELRERO.Core;

#endregion

namespace MELRERO.Data.Services.Machines
{
    public sealed class MachineKey : IEquatable<MachineKey>
    {
        public MachineKey(string name, string domain)
        {
            // Name must be non-empty; a null domain stays null and only equals another null
            // domain.
            Argument.NotNullOrEmpty(name, nameof(name));
            // Example: ("web01", "corp") and ("WEB01", "Corp") give equal keys.
            _name = name.ToUpperInvariant();
            _domain = domain?.ToUpperInvariant();
        }

        public MachineKey(string name, string domain, VirtualMachineKey virtualMachineKey)
            : this(name, domain)
        {
            _virtualMachineKey = virtualMachineKey;
        }

        public bool Equals(MachineKey other)
        {
            if(other == null)
            {
                return false;
            }

            if(ReferenceEquals(this, other))
            {
                return true;
            }

            if(!string.Equals(_name, other._name, StringComparison.Ordinal))
            {
                return false;
            }

            if(!string.Equals(_domain, other._domain, StringComparison.Ordinal))
            {
                return false;
            }

            if(_virtualMachineKey == null && other._virtualMachineKey == null)
            {
                return true;
            }

            // The other key has a virtual-machine key and this one has none, so they differ; when
            // this one has a key, the comparison is delegated to it.
            if(_virtualMachineKey == null)
            {
                return false;
            }

            return _virtualMachineKey.Equals(other._virtualMachineKey);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MachineKey);
        }

        /// <summary>
        /// Combines the normalised fields with XOR, so keys that are equal under Equals produce the
        /// same hash.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = _name.GetHashCode();
            if(_domain != null)
            {
                hashCode = hashCode ^ _domain.GetHashCode();
            }
            if(_virtualMachineKey != null)
            {
                hashCode = hashCode ^ _virtualMachineKey.GetHashCode();
            }
            return hashCode;
        }

        private readonly string _domain;
        private readonly string _name;
        private readonly VirtualMachineKey _virtualMachineKey;
    }
}
