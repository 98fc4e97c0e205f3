/*
 * Identifies a cached virtual machine by its inventory path, server name and template flag, with
 * both strings compared case-insensitively so the key can be used in hashed collections.
 */
namespace MELRERO.UI.Controllers.Machines
{
    using System;

    public sealed class CachedVirtualMachineUniqueKey : IEquatable<CachedVirtualMachineUniqueKey>
    {
        readonly string _inventoryPath;
        readonly bool _isTemplate;
        readonly string _serverName;

        internal CachedVirtualMachineUniqueKey(string inventoryPath, string serverName, bool isTemplate)
        {
            _inventoryPath = inventoryPath;
            _serverName = serverName;
            _isTemplate = isTemplate;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not this key type becomes null through the `as` cast, so the
            // typed overload returns false for it.
            return Equals(obj as CachedVirtualMachineUniqueKey);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // XORs hashes from the same ordinal ignore-case comparer that Equals uses, so keys
                // that differ only in letter case, such as "ESX01" and "esx01", hash the same and
                // keep the Equals/GetHashCode contract.
                var hash = StringComparer.OrdinalIgnoreCase.GetHashCode(_serverName) ^ _isTemplate.GetHashCode();
                // A null inventory path adds nothing to the hash; string.Equals treats two nulls
                // as equal, so such keys still hash alike.
                if (_inventoryPath != null)
                    hash ^= StringComparer.OrdinalIgnoreCase.GetHashCode(_inventoryPath);

                return hash;
            }
        }

        public bool Equals(CachedVirtualMachineUniqueKey other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (other == null)
                return false;

            // The template flag must match before either string is compared.
            return _isTemplate == other._isTemplate
                   && string.Equals(_inventoryPath, other._inventoryPath, StringComparison.OrdinalIgnoreCase)
                   && string.Equals(_serverName, other._serverName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
