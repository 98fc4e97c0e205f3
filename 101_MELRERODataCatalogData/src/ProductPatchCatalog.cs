/*
 * Reads the products part of a catalog container into three lookup tables: vendor hierarchies by
 * integer id, detectable products by Guid, and service packs by Guid. Parse walks each vendor
 * element and deserializes its hierarchy. AddToModel then flattens that vendor's families,
 * versions and products into the product and service pack tables. The private constructor means
 * instances only come from Parse, and the properties hand out the same dictionaries that Parse
 * filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using MELRERO.Core;
using MELRERO.Core.Xml;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Engines.Catalog;

namespace MELRERO.Data.CatalogData
{
	/// <summary>
	/// Helper class to aggregate all the product-related data and support lookups and relationships.
	/// </summary>
	internal sealed class ProductPatchCatalog
	{
		/// <summary>
		/// Keyed by product Uid. When two products share a Uid, the first one kept wins and later
		/// ones are only logged.
		/// </summary>
		private readonly Dictionary<Guid, ProductWithServicePacks> _detectableProductsWithServicePacksById;
		private readonly Dictionary<int, ProductVendorHierarchy> _productVendorHierarchy;
		/// <summary>
		/// Keyed by service pack Uid. A pack listed under several products is stored once, and the
		/// last one seen replaces earlier ones.
		/// </summary>
		private readonly Dictionary<Guid, ServicePackEntity> _servicePacks;

		private ProductPatchCatalog(Dictionary<Guid, ServicePackEntity> servicePacks,
			Dictionary<int, ProductVendorHierarchy> productVendorHierarchy,
			Dictionary<Guid, ProductWithServicePacks> detectableProductsWithServicePacksById)
		{
			_servicePacks = servicePacks;
			_productVendorHierarchy = productVendorHierarchy;
			_detectableProductsWithServicePacksById = detectableProductsWithServicePacksById;
		}

		internal Dictionary<Guid, ProductWithServicePacks> DetectableProductsWithServicePacksById => _detectableProductsWithServicePacksById;

		internal Dictionary<int, ProductVendorHierarchy> ProductVendorHierarchies => _productVendorHierarchy;

		/// <summary>
		/// This is a live view of the hierarchy dictionary's values, not a snapshot.
		/// </summary>
		internal IReadOnlyCollection<ProductVendorHierarchy> ProductVendors => _productVendorHierarchy.Values;

		internal Dictionary<Guid, ServicePackEntity> ServicePacks => _servicePacks;

		internal static ProductPatchCatalog Parse(VersionedContainerAccessor containerAccessor)
		{
			var servicePacks = new Dictionary<Guid, ServicePackEntity>();
			var productVendorHierarchies = new Dictionary<int, ProductVendorHierarchy>();
			var detectableProductsWithServicePacksById = new Dictionary<Guid, ProductWithServicePacks>();

			using (Stream stream = containerAccessor.OpenPart("/metaData/products.xml"))
			{
				using (XmlReader reader = stream.CreateContentOnly())
				{
					reader.ReadToDescendant("products");
					// The reader must be on the products root before vendor elements are read.
					reader.MustBeOnElement("products");

					reader.ReadToDescendant("vendor");
					while (reader.IsOnElement("vendor"))
					{
						var productVendorHierarchy = ProductVendorHierarchy.Deserialize(reader);
						// Dictionary.Add throws on a repeated vendor id, which aborts the whole
						// parse. Duplicate products are handled more leniently.
						productVendorHierarchies.Add(productVendorHierarchy.Id, productVendorHierarchy);
						AddToModel(productVendorHierarchy, detectableProductsWithServicePacksById, servicePacks);
						// When no further vendor sibling exists, the reader leaves vendor elements
						// and the loop ends.
						reader.ReadToNextSibling("vendor");
					}
				}
			}

			return new ProductPatchCatalog(servicePacks, productVendorHierarchies, detectableProductsWithServicePacksById);
		}

		private static void AddDetectableProduct(ProductWithServicePacks product,
			IDictionary<Guid, ProductWithServicePacks> detectableProductsWithServicePacksById)
		{
			Argument.NotNull(product, nameof(product));

			// Duplicate product Uids are skipped with a warning instead of throwing, so the first
			// occurrence across all vendors is kept.
			if (detectableProductsWithServicePacksById.ContainsKey(product.Uid))
			{
				Trace.Out().Warning("Tried to add a duplicate product id '{0}'.", product.Uid);
				return;
			}

			detectableProductsWithServicePacksById.Add(product.Uid, product);
		}

		private static void AddToModel(ProductVendorHierarchy productVendorHierarchy,
			IDictionary<Guid, ProductWithServicePacks> detectableProductsWithServicePacksById,
			IDictionary<Guid, ServicePackEntity> servicePacks)
		{
#pragma warning disable IDE0002 // Simplify Member Access
			// Flattens vendor → families → versions → products into one sequence, so every product
			// of the vendor is visited once.
			var productsWithServicePacks = productVendorHierarchy.Families
#pragma warning restore IDE0002 // Simplify Member Access
				.SelectMany(family => family.Versions)
				.SelectMany(version => version.Products);

			foreach (ProductWithServicePacks product in productsWithServicePacks)
			{
				AddDetectableProduct(product, detectableProductsWithServicePacksById);

				foreach (ServicePackEntity servicePack in product.ServicePacks)
				{
					// The indexer is used instead of Add so a service pack shared by several
					// products does not throw.
					servicePacks[servicePack.Uid] = servicePack;
				}
			}
		}
	}
}
