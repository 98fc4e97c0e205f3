using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Core;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Data.Protect.Patches.DbAccess;
using MELRERO.Data.Protect.Properties;
using MELRERO.Data.Protect.ServicePacks;

namespace MELRERO.Data.Protect.Patches
{
	/// <summary>
	/// Defines a work item as defined in vulnerability management.
	/// </summary>
	public sealed class ProductLevel : IEquatable<ProductLevel>
	{
		internal ProductLevel(
			Product product, 
			ServicePack servicePack, 
			Guid? levelUid,
			int? ordinal)
			: this(new LinkSPProductAccessor(), product, servicePack)
		{
			// -1 marks a level not yet stored; BulkMergeAsync replaces it with the database key.
			_accessor.SpplID = -1;
			_accessor.SpplOrdinal = ordinal;
			_accessor.Uid = levelUid;
		}
		
		private ProductLevel(LinkSPProductAccessor accessor, Product product, ServicePack servicePack)
		{
			_accessor = accessor;
			_product = product;
			_servicePack = servicePack;
		}
		
		/// <summary>
		/// Gets the unique identifier for the work item.
		/// </summary>
		public int Id => _accessor.SpplID;
		
		/// <summary>
		/// Gets the zero-based order in which the level must be applied.
		/// </summary>
		public int? Ordinal => _accessor.SpplOrdinal;
		
		/// <summary>
		/// Gets the product to which the servicePack applies.
		/// </summary>
		public Product Product => _product;
		
		/// <summary>
		/// Gets the service pack that must be applied.
		/// </summary>
		public ServicePack ServicePack => _servicePack;
		
		/// <summary>
		/// Gets the unique identifier of the service pack when published to a file source (i.e. ServicePackFileSource).
		/// </summary>
		public Guid? ServicePackUid => _accessor.Uid;

		/// <summary>
		/// Determines whether the specified <see cref="ProductLevel"/> is equal to the current instance.
		/// </summary>
		/// <param name="other">The instance to compare with this instance.</param>
		/// <returns>True if the instances are found to be equal.</returns>
		public bool Equals(ProductLevel other)
		{
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (other == null)
			{
				return false;
			}

			// Equality uses only product and service pack, not Id, ordinal or uid, matching the
			// merge key used when storing levels.
			return _product.Equals(other._product) && _servicePack.Equals(other._servicePack);
		}
		
		private LinkSPProductAccessor PrepareForInsert()
		{
			// Product and service pack need real keys before the link row can reference them; -1
			// means the entity was never stored.
			if (_product.Id == -1)
			{
				throw
					new InvalidOperationException(
						String.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, nameof(Product))
					);
			}

			if (_servicePack.Id == -1)
			{
				throw
					new InvalidOperationException(
						String.Format(CultureInfo.CurrentCulture, Resources.EntityMustBePersisted_1, nameof(ServicePack))
					);
			}

			_accessor.SpplspID = _servicePack.Id;
			_accessor.SpplprodID = _product.Id;
			
			return _accessor;
		}

		internal static List<ProductLevel> Bind(
			IList<LinkSPProductAccessor> accessors,
			IList<Product> products,
			IReadOnlyList<ServicePack> servicePacks)
		{
			Argument.NotNull(products, nameof(products));
			Argument.NotNull(servicePacks, nameof(servicePacks));
			
			var levels = new List<ProductLevel>(accessors.Count);
			
			// Returning early avoids building lookups when there is nothing to bind.
			if (accessors.Count == 0)
			{	
				return levels;
			}
			
			var mapServicePacks = servicePacks.ToDictionary(sp => sp.Id);
			var mapProducts = products.ToDictionary(p => p.Id);
			
			foreach (var accessor in accessors)
			{
				// A missing product or service pack leaves that value null, so the level is
				// created without it rather than failing.
				mapProducts.TryGetValue(accessor.SpplprodID, out var product);
				mapServicePacks.TryGetValue(accessor.SpplspID, out var servicePack);
				levels.Add(new ProductLevel(accessor, product, servicePack));
			}
			
			return levels;
		}

		internal static async Task BulkMergeAsync(
			Connection connection, 
			ICollection<ProductLevel> productLevels, 
			CancellationToken cancellationToken)
		{
			if (productLevels.Count == 0)
			{
				return;
			}
			
			// The comparer collapses levels sharing a service pack and product into one row, so
			// the merge never sends duplicate keys.
			var mergeSet =
				new HashSet<LinkSPProductAccessor>(
					productLevels.Select(a => a.PrepareForInsert()), new ProductLevelComparer()
				);

			var manager = new LinkSPProductPersistManager(connection);
			var rows =
				await manager.BulkMergeAndSelectAsync(mergeSet, cancellationToken)
					.ConfigureAwait(false);

			// Each returned row must have a unique service pack and product pair, or ToDictionary
			// throws.
			var lookup = 
				rows.ToDictionary(acc => Tuple.Create(acc.SpplspID, acc.SpplprodID));

			// Every input level, including duplicates merged into one row, gets the key of its
			// stored row; the indexer throws if a row is missing.
			foreach (var productLevel in productLevels)
			{
				var key = Tuple.Create(productLevel.ServicePack.Id, productLevel.Product.Id);
				productLevel._accessor.SpplID = lookup[key].SpplID;
			}
		}
		
		/// <summary>
		/// Determines whether the the specified object is equal to the current instance.
		/// </summary>
		/// <param name="obj">The object to compare with this instance.</param>
		/// <returns>True if <paramref name="obj"/> is a <see cref="ProductLevel"/> and equal to this instance, otherwise
		/// false.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as ProductLevel);
		}
		
		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			// The hash combines the same two values Equals compares, so equal levels always hash
			// alike.
			return _product.GetHashCode() ^ _servicePack.GetHashCode();
		}

		
		private readonly LinkSPProductAccessor _accessor;
		private readonly Product _product;
		private readonly ServicePack _servicePack;

		private sealed class ProductLevelComparer : IEqualityComparer<LinkSPProductAccessor>
		{
			public bool Equals(LinkSPProductAccessor x, LinkSPProductAccessor y)
			{
				if (ReferenceEquals(x, y))
				{
					return true;
				}
				
				if (x == null || y == null)
				{
					return false;
				}
				
				return x.SpplspID == y.SpplspID && x.SpplprodID == y.SpplprodID;
			}
			
			public int GetHashCode(LinkSPProductAccessor obj)
			{
				Argument.NotNull(obj, nameof(obj));
				
				return obj.SpplspID.GetHashCode() ^ obj.SpplprodID.GetHashCode();
			}
		}
	}
}
