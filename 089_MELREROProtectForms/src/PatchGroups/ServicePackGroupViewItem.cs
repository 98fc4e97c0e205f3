using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;
using MELRERO.Core;
using MELRERO.Data.CatalogData;
using MELRERO.Data.Protect.ServicePacks;
using MELRERO.CatalogData;

namespace MELRERO.Protect.Forms.PatchGroups
{
	/// <summary>
	/// The view item used to render the look-and-feel of a service pack group.
	/// </summary>
	public sealed class ServicePackGroupViewItem : IKeyedType<Guid>, IEquatable<ServicePackGroupViewItem>
	{
		/// <summary>
		/// The list always begins with Exclude at index 0 and Latest at index 1, and deployable
		/// pack names follow from index 2. HasDownloadableServicePacks and SelectIndex rely on this
		/// order.
		/// </summary>
		private readonly List<string> _servicePacks = new List<string>(new[] { FormResources.Exclude, FormResources.Latest });

		private readonly ServicePackEntity _latestDeployableServicePack;
		private readonly MELRERO.CatalogData.ServicePackGroup _servicePackGroup;
		private string _selectedServicePack = FormResources.Exclude;

		/// <summary>
		/// Initializes a new instance of the <see cref="ServicePackGroupViewItem"/> class.
		/// </summary>
		/// <param name="servicePackGroup">The service pack group.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="servicePackGroup"/> is <see langword="null" />.</exception>
		public ServicePackGroupViewItem(MELRERO.CatalogData.ServicePackGroup servicePackGroup)
		{
			Argument.NotNull(servicePackGroup, nameof(servicePackGroup));

			_servicePackGroup = servicePackGroup;

			// Keeps the pack with the highest ordinal. On ties, the first one seen wins, because
			// only a strictly greater ordinal replaces it. With no deployable packs, the field
			// stays null.
			foreach (ServicePackEntity servicePack in _servicePackGroup.DeployableServicePacks)
			{
				_servicePacks.Add(servicePack.Name);

				// Check if this is the latest available service pack
				if (_latestDeployableServicePack == null)
				{
					_latestDeployableServicePack = servicePack;
				}
				else if (_latestDeployableServicePack.Ordinal < servicePack.Ordinal)
				{
					_latestDeployableServicePack = servicePack;
				}
			}
		}

		/// <summary>
		/// Gets the associated products.
		/// </summary>
		/// <value>The associated products.</value>
		internal IReadOnlyCollection<DeployableProduct> AssociatedProducts
		{
			get
			{
				return _servicePackGroup.PackagingGroup.AssociatedProducts;
			}
		}

		/// <summary>
		/// Gets the family ID.
		/// </summary>
		/// <value>The family ID.</value>
		internal int FamilyId
		{
			get
			{
				// A missing family ID reports as 0.
				return _servicePackGroup.PackagingGroup.ProductVersion.FamilyId.GetValueOrDefault();
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has downloadable service packs.
		/// </summary>
		/// <value><c>true</c> if this instance has downloadable service packs; otherwise, <c>false</c>.</value>
		public bool HasDownloadableServicePacks
		{
			get
			{
				// Two entries are always the fixed Exclude and Latest options, so any count above
				// two means at least one deployable pack was added.
				return _servicePacks.Count > 2;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance has a primary product and associated products.
		/// </summary>
		/// <value><c>true</c> if this instance has a primary product and associated products; otherwise, <c>false</c>.</value>
		public bool HasMultipleProductNames
		{
			get
			{
				// Counts every associated product, so "multiple" means more than one associated
				// product in total.
				return _servicePackGroup.PackagingGroup.AssociatedProducts.Count > 1;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is in exclude mode.
		/// </summary>
		/// <value><c>true</c> if this instance is in exclude mode; otherwise, <c>false</c>.</value>
		public bool IsExclude
		{
			get
			{
				return string.Equals(_selectedServicePack, FormResources.Exclude, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is in latest mode.
		/// </summary>
		/// <value><c>true</c> if this instance is in latest mode; otherwise, <c>false</c>.</value>
		public bool IsLatest
		{
			get
			{
				return string.Equals(_selectedServicePack, FormResources.Latest, StringComparison.OrdinalIgnoreCase);
			}
		}

		/// <summary>
		/// Gets the latest downloadable service pack.
		/// </summary>
		/// <value>The latest downloadable service pack.</value>
		public string LatestDeployableServicePack
		{
			get
			{
				if (_latestDeployableServicePack != null)
				{
					return _latestDeployableServicePack.Name;
				}

				// An empty group has no latest deployable pack, so callers get an empty string
				// rather than null.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the latest service pack.
		/// </summary>
		/// <value>The latest service pack.</value>
		public string LatestServicePack
		{
			get
			{
				return _servicePackGroup.LatestServicePack;
			}
		}

		/// <summary>
		/// Gets the name of the product.
		/// </summary>
		/// <value>The name of the product.</value>
		public string ProductName
		{
			get
			{
				return _servicePackGroup.ProductName;
			}
		}

		/// <summary>
		/// Gets the product UID.
		/// </summary>
		/// <value>The product UID.</value>
		public Guid ProductUid
		{
			get
			{
				return _servicePackGroup.ProductUid;
			}
		}

		/// <summary>
		/// Gets or sets the service pack mode.
		/// </summary>
		/// <value>The service pack mode.</value>
		public string SelectedServicePack
		{
			get
			{
				return _selectedServicePack;
			}

			set
			{
				// No check is made here. The value is compared to Exclude, Latest and the pack
				// names ignoring case, so any other text leaves the item neither excluding, using
				// the latest, nor pointing at a pack.
				_selectedServicePack = value;
			}
		}

		/// <summary>
		/// Gets the name of the selected service pack.
		/// </summary>
		/// <value>The name of the selected service pack.</value>
		public string SelectedServicePackName
		{
			get
			{
				ServicePackEntity servicePack = FindSelectedServicePack();
				if (servicePack != null)
				{
					return servicePack.Name;
				}

				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the selected service pack ordinal.
		/// </summary>
		/// <value>The selected service pack ordinal.</value>
		public byte SelectedServicePackOrdinal
		{
			get
			{
				ServicePackEntity servicePack = FindSelectedServicePack();
				if (servicePack != null)
				{
					// The cast keeps only the low eight bits. For example, an ordinal of 256 would
					// report as 0, the same value returned when nothing is selected.
					return (byte)servicePack.Ordinal;
				}

				return 0;
			}
		}

		/// <summary>
		/// Gets the group packs.
		/// </summary>
		/// <value>The group packs.</value>
		public IReadOnlyList<string> ServicePacks
		{
			get
			{
				return _servicePacks;
			}
		}

		/// <summary>
		/// Builds the formatted product names.
		/// </summary>
		/// <returns>A string containing all product names appropriately formatted.</returns>
		public string BuildFormattedProductNames()
		{
			StringBuilder sb = new StringBuilder();

			// Names are sorted in logical order, so numbers inside a name compare by value:
			// "Product 2" sorts before "Product 10".
			var products = _servicePackGroup.PackagingGroup.AssociatedProducts.OrderBy(p => p.ProductName, LogicalStringComparer.Default);

			foreach (DeployableProduct product in products)
			{
				// Each name is indented by four spaces and ends with a line break, including the
				// last one.
				sb.AppendFormat(CultureInfo.CurrentCulture, "    {0}", product.ProductName).AppendLine();
			}

			return sb.ToString();
		}

		/// <summary>
		/// Selects the index.
		/// </summary>
		/// <param name="servicePackGroup">The service pack.</param>
		/// <returns>The index of the service pack.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="servicePackGroup"/> is <see langword="null" />.</exception>
		public int SelectIndex(MELRERO.Data.Protect.ServicePacks.ServicePackGroup servicePackGroup)
		{
			Argument.NotNull(servicePackGroup, nameof(servicePackGroup));

			// Restores a saved choice by matching this product's UID. Returning 0 selects Exclude
			// when the saved group has no entry for this product.
			ServicePackGroupProduct product = servicePackGroup.Products.FirstOrDefault(p => p.CatalogProductUid == _servicePackGroup.ProductUid);

			if (product == null)
			{
				return 0;
			}

			if (product.UseLatest)
			{
				_selectedServicePack = FormResources.Latest;
				// Always 1, given the fixed order set up when the list is created.
				return _servicePacks.IndexOf(FormResources.Latest);
			}

			// Not in latest mode, try to find the selected service pack
			ServicePackEntity servicePack = _servicePackGroup.AllServicePacks.FirstOrDefault(sp => sp.Ordinal == product.SelectedServicePackOrdinal);

			if (servicePack == null)
			{
				return 0;
			}

			_selectedServicePack = servicePack.Name;
			int index = _servicePacks.IndexOf(_selectedServicePack);

			// A pack that exists but is not deployable has no entry in the list. The choice is
			// still stored as its name, but index 0 (Exclude) is returned to the caller.
			if (index < 0)
			{
				return 0;
			}

			return index;
		}

		/// <summary>Determines whether the specified <see cref="System.Object" />, is equal to this instance.</summary>
		/// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
		/// <returns>
		///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			return Equals(obj as ServicePackGroupViewItem);
		}

		/// <summary>Returns a hash code for this instance.</summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			// Hashing and equality both use only ProductUid. Two items for the same product are
			// equal even when their selections differ.
			return UniqueId.GetHashCode();
		}

		/// <summary>Returns a <see cref="string" /> that represents this instance.</summary>
		/// <returns>A <see cref="string" /> that represents this instance.</returns>
		public override string ToString()
		{
			return _servicePackGroup.ProductName;
		}

		/// <summary>Determines whether the specified <see cref="ServicePackGroupViewItem" /> is equal to this instance.
		/// </summary>
		/// <param name="other">The <see cref="ServicePackGroupViewItem" /> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="ServicePackGroupViewItem" /> is equal to this instance; otherwise, <c>false</c>.
		/// </returns>
		public bool Equals(ServicePackGroupViewItem other)
		{
			if (ReferenceEquals(this, other))
			{
				return true;
			}

			if (other == null)
			{
				return false;
			}

			return UniqueId == other.UniqueId;
		}

		/// <summary>Gets the unique identifier of this instance.</summary>
		/// <value>The unique identifier of this instance.</value>
		public Guid UniqueId
		{
			get
			{
				return ProductUid;
			}
		}

		/// <summary>Finds the selected service pack within the service pack group.</summary>
		/// <returns>The <see cref="ServicePackEntity" /> representing the selected service pack.</returns>
		private ServicePackEntity FindSelectedServicePack()
		{
			// The match is by name and ignores case, so the Exclude or Latest choice finds a pack
			// only if a pack has that same name. Otherwise the result is null, and the name and
			// ordinal properties fall back to an empty string and 0.
			return _servicePackGroup.AllServicePacks.FirstOrDefault(sp => string.Equals(sp.Name, _selectedServicePack, StringComparison.OrdinalIgnoreCase));
		}
	}
}
