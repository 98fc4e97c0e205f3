namespace MELRERO.Data.CatalogData.Patch
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using MELRERO.Data.CatalogData.Patch.DbAccess;

	/// <summary>
	/// The definitions in the database that an earlier catalog import left incomplete (no catalog
	/// identifier or no revision date yet), so that the next import sends them again whatever
	/// their age.
	/// </summary>
	public sealed class IncompleteDefinitionModel
	{
		private readonly IReadOnlyList<string> _patches;

		private readonly IReadOnlyList<string> _products;

		private readonly IReadOnlyList<ProductLevelName> _productLevels;

		private IncompleteDefinitionModel(IReadOnlyList<string> patches, IReadOnlyList<string> products, IReadOnlyList<ProductLevelName> productLevels)
		{
			_patches = patches;
			_products = products;
			_productLevels = productLevels;
		}

		/// <summary>
		/// Gets the names of the incomplete patches.
		/// </summary>
		public IReadOnlyList<string> Patches => _patches;

		/// <summary>
		/// Gets the names of the incomplete products.
		/// </summary>
		public IReadOnlyList<string> Products => _products;

		/// <summary>
		/// Gets the product and level names of the incomplete product levels.
		/// </summary>
		public IReadOnlyList<ProductLevelName> ProductLevels => _productLevels;

		/// <summary>
		/// Builds the model from the three result sets of the incomplete definitions query, in its
		/// order: patches, products, product levels.
		/// </summary>
		internal static IncompleteDefinitionModel Bind(
			IEnumerable<DefinitionStateAccessor> patches,
			IEnumerable<DefinitionStateAccessor> products,
			IEnumerable<DefinitionStateAccessor> productLevels)
		{
			return new IncompleteDefinitionModel(
				patches.Select((accessor) => accessor.Name1).ToArray(),
				products.Select((accessor) => accessor.Name1).ToArray(),
				productLevels.Select((accessor) => new ProductLevelName(accessor.Name1, accessor.Name2)).ToArray());
		}
	}
}
