/*
 * Holds an immutable id, name and optional end-of-life date, and can be constructed only within
 * this assembly. Equality and hashing use the Id alone, and the name is not validated.
 */
using System;

namespace MELRERO.Data.CatalogData.Nix
{
	public sealed class ProductPlatform : IEquatable<ProductPlatform>
	{
		internal ProductPlatform(Guid id, string name, DateTime? endOfLife)
		{
			_id = id;
			_name = name;
			_endOfLife = endOfLife;
		}

        public DateTime? EndOfLife => _endOfLife;

        public Guid Id => _id;

        public string Name => _name;

        private readonly DateTime? _endOfLife;
        private readonly Guid _id;
        private readonly string _name;

		public override bool Equals(object obj)
		{
			return Equals(obj as ProductPlatform);
		}

		public override int GetHashCode()
		{
			return _id.GetHashCode();
		}

        /// <summary>
        /// Identity is tested before null, then the Guid Ids are compared.
        /// </summary>
        public bool Equals(ProductPlatform other)
		{
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (other is null)
			{
				return false;
			}

			return Id.Equals(other.Id);
        }
	}
}
