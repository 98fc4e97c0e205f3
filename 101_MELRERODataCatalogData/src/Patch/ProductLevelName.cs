namespace MELRERO.Data.CatalogData.Patch
{
	using System;

	/// <summary>
	/// The name of a product level: the product name and the level (service pack) name. Names
	/// compare without regard to case, as the database compares them.
	/// </summary>
	public struct ProductLevelName : IEquatable<ProductLevelName>
	{
		private readonly string _productName;

		private readonly string _levelName;

		public ProductLevelName(string productName, string levelName)
		{
			_productName = productName;
			_levelName = levelName;
		}

		public string ProductName => _productName;

		public string LevelName => _levelName;

		public bool Equals(ProductLevelName other)
		{
			return string.Equals(_productName, other._productName, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(_levelName, other._levelName, StringComparison.OrdinalIgnoreCase);
		}

		public override bool Equals(object obj)
		{
			return obj is ProductLevelName other && Equals(other);
		}

		public override int GetHashCode()
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(_productName ?? string.Empty) * 31
				^ StringComparer.OrdinalIgnoreCase.GetHashCode(_levelName ?? string.Empty);
		}

		public override string ToString()
		{
			return _productName + " " + _levelName;
		}
	}
}
