/*
 * Wraps one database accessor row describing an asset definition (class, name, value type and
 * order index) behind read-only properties. New definitions come from the public constructor with
 * Id -1, while rows read back are wrapped as they are by Bind. Equality and hashing use only type,
 * class and name, with names compared ignoring case, so Id and OrderIndex never decide whether two
 * definitions match.
 */
using System;

using MELRERO.Data.Protect.AssetInventory.Device.DbAccess;

namespace MELRERO.Data.Protect.AssetInventory.Device
{
    public sealed class AssetDefinition : IEquatable<AssetDefinition>
    {
        /// <summary>
        /// All state lives in this one accessor: every property reads through it, and Accessor
        /// hands out the same instance, so anything later written to it is seen by these
        /// properties.
        /// </summary>
        private readonly AssetDefinitionAccessor _accessor;

        public AssetDefinition(
            String className,
            String name,
            AssetType assetType,
            Int16 orderIndex)
        {
            // Id -1 marks a definition with no database row yet; the enum is narrowed to Byte for
            // storage and cast back in ValueType.
            _accessor = new AssetDefinitionAccessor
            {
                Id = -1,
                Class = className,
                Name = name,
                Type = (Byte)assetType,
                OrderIndex = orderIndex
            };
        }

        private AssetDefinition(AssetDefinitionAccessor accessor)
        {
            _accessor = accessor;
        }

        internal AssetDefinitionAccessor Accessor
        {
            get { return _accessor; }
        }

        public String Class
        {
            get { return _accessor.Class; }
        }

        internal Int32 Id
        {
            get { return _accessor.Id; }
        }

        public String Name
        {
            get { return _accessor.Name; }
        }

        public Int16 OrderIndex
        {
            get { return _accessor.OrderIndex; }
        }

        public AssetType ValueType
        {
            get { return (AssetType)_accessor.Type; }
        }

        public override Boolean Equals(Object obj)
        {
            return Equals(obj as AssetDefinition);
        }

        /// <summary>
        /// Hashes the same three fields Equals compares, using case-insensitive string hashes, so
        /// "Disk" and "DISK" hash alike as Equals requires.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return _accessor.Type.GetHashCode()
                ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Class)
                ^ StringComparer.OrdinalIgnoreCase.GetHashCode(_accessor.Name);
        }

        #region IEquatable<AssetDefinition> Members

        public Boolean Equals(AssetDefinition other)
        {
            if (Object.ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            // Type is compared exactly, while Name and Class ignore case; Id and OrderIndex are
            // left out on purpose of the comparison.
            return _accessor.Type == other._accessor.Type
                && String.Equals(_accessor.Name, other._accessor.Name, StringComparison.OrdinalIgnoreCase)
                && String.Equals(_accessor.Class, other._accessor.Class, StringComparison.OrdinalIgnoreCase);
        }

        #endregion // IEquatable<AssetDefinition> Members

        internal static AssetDefinition Bind(AssetDefinitionAccessor accessor)
        {
            return new AssetDefinition(accessor);
        }
    }
}
