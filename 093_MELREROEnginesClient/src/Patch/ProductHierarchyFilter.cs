/*
 * Describes product filtering for a patch scan as four lists of catalog entries, one each for
 * vendors, families, products and versions. Each ProductHierarchyFilter pairs a catalog id with an
 * include flag. The descriptor checks the four sequences for null and copies each one to an array;
 * empty lists are accepted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using MELRERO.Core;

namespace MELRERO.Engines.Client.Patch
{
	[DataContract]
	public sealed class ProductFilterDescriptor
	{
		public ProductFilterDescriptor ( IEnumerable<ProductHierarchyFilter> families, IEnumerable<ProductHierarchyFilter> products,
			IEnumerable<ProductHierarchyFilter> vendors, IEnumerable<ProductHierarchyFilter> versions )
		{
			// The checks run in a different order from the parameters: vendors, families,
			// versions, then products. If both vendors and products are null, the vendors check
			// fails first.
			Argument.NotNull ( vendors, "vendors" );
			Argument.NotNull ( families, "families" );
			Argument.NotNull ( versions, "versions" );
			Argument.NotNull ( products, "products" );

			_vendors = vendors.ToArray ();
			_families = families.ToArray ();
			_versions = versions.ToArray ();
			_products = products.ToArray ();
		}

		public IReadOnlyList<ProductHierarchyFilter> Families
		{ get { return _families; } }

		public IReadOnlyList<ProductHierarchyFilter> Products
		{ get { return _products; } }

		public IReadOnlyList<ProductHierarchyFilter> Vendors
		{ get { return _vendors; } }

		public IReadOnlyList<ProductHierarchyFilter> Versions
		{ get { return _versions; } }

		[DataMember]
		private readonly ProductHierarchyFilter[] _families;
		[DataMember]
		private readonly ProductHierarchyFilter[] _products;
		[DataMember]
		private readonly ProductHierarchyFilter[] _vendors;
		[DataMember]
		private readonly ProductHierarchyFilter[] _versions;
	}

	[DataContract]
	public sealed class ProductHierarchyFilter
	{
		/// <summary>
		/// Neither value is checked, so any catalog id is stored.
		/// </summary>
		public ProductHierarchyFilter ( int catalogId, bool isIncluded )
		{
			_catalogId = catalogId;
			_isIncluded = isIncluded;
		}

		public int CatalogId
		{ get { return _catalogId; } }

		public bool IsIncluded
		{ get { return _isIncluded; } }

		[DataMember]
		private readonly int _catalogId;
		[DataMember]
		private readonly bool _isIncluded;
	}
}
