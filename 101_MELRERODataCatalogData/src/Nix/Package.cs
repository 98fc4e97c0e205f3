/*
 * Holds one package of a patch: its name, architecture, version string, update time and an
 * optional product Guid. All of these are fixed at construction.
 */
using System;
using MELRERO.Core;
using MELRERO.Engines;

namespace MELRERO.Data.CatalogData.Nix
{
	public sealed class Package
	{
		private readonly Architecture _architecture;
		private readonly string _name;
		private readonly DateTime _packageUpdated;
		private readonly string _packageVersion;
		private readonly Guid? _productId;

        public Package(
            string name,
            Architecture architecture,
            string packageVersion,
            DateTime packageUpdated,
            Guid? productId)
		{
            // Only the name is validated. A null or empty version, or a missing product id, is
            // stored as given.
            Argument.NotNullOrEmpty(name, nameof(name));

			_name = name;
			_architecture = architecture;
			_packageVersion = packageVersion;
            _packageUpdated = packageUpdated;
            _productId = productId;
		}

        public Architecture Architecture => _architecture;

        public string Name => _name;

        public DateTime PackageUpdated => _packageUpdated;

        public string PackageVersion => _packageVersion;

        public Guid? ProductId => _productId;
    }
}
