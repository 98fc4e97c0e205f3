using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Data.Protect;
using MELRERO.Engines.Catalog;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Deploy;

namespace MELRERO.Protect.Forms.Deploy
{
	/// <summary>
	/// The data access object for the Custom Deploy Custom Action panel.
	/// </summary>
	internal sealed class CustomDeployActionsPresenter
	{
		#region Fields

		/// <summary>
		/// The Windows Patch Catalog content model.
		/// </summary>
		private readonly WindowsPatchCatalog _contentModel;

		/// <summary>
		/// The Windows Patch Catalog products with all service packs.
		/// </summary>
		private readonly IReadOnlyList<ProductWithServicePacks> _products;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ST.Protect.Forms.Deploy.CustomDeployActionsPresenter"/> class.
		/// </summary>
		/// <param name="contentModel">The windows patch catalog content model.</param>
		/// <param name="products">The list of products with service packs.</param>
		private CustomDeployActionsPresenter(WindowsPatchCatalog contentModel, IReadOnlyList<ProductWithServicePacks> products)
		{
			_contentModel = contentModel;
			_products = products;
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the products available.
		/// </summary>
		/// <returns>
		/// The list of <see cref="ProductWithServicePacks"/> objects.
		/// </returns>
		internal IReadOnlyList<ProductWithServicePacks> Products
		{
			get { return _products; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Creates the product catalog, product list and service pack list.
		/// </summary>
		/// <param name="eventAggregator">The event aggregator.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>
		/// The created object instance.
		/// </returns>
		internal static async Task<CustomDeployActionsPresenter> CreateAsync(IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			// The catalog lookup resumes off the captured context, so the rest of this method may
			// run on a thread-pool thread and must not touch controls.
			WindowsPatchCatalog contentModel = await MELRERO.CatalogData.CatalogDataController.FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(continueOnCapturedContext: false);

			// Create sorted list of products
			ProductWithServicePacks[] products =
				contentModel.SelectDetectableProducts()
					.OrderBy(p => p.ProductName, LogicalStringComparer.Default)
					.ToArray();

			// The constructor is private, so an instance only exists once the catalog has loaded
			// and the sorted product list has been built.
			return new CustomDeployActionsPresenter(contentModel, products);
		}

		/// <summary>
		/// Gets all patch bulletin file names.
		/// </summary>
		/// <returns>
		/// The array of bulletin file names.
		/// </returns>
		internal CustomActionBulletinFileName[] GetAllPatches()
		{
			// The set drops duplicate entries, judged by the item type's own equality, before the
			// list is sorted for display.
			HashSet<CustomActionBulletinFileName> itemsToView = new HashSet<CustomActionBulletinFileName>();

			foreach (PatchMetadata pm in _contentModel.Patches)
			{
				// Custom patches are matched against packaging data and all other patches against
				// deployment patches. A patch with no match in its source is left out of the list.
				if (pm.IsCustom)
				{
					PackagingDataPatch pdp = _contentModel.Deployment.FindPackagingInformation(pm.PatchUid);
					if (pdp != null)
					{
						itemsToView.Add(new CustomActionBulletinFileName(pm, pdp));
					}
				}
				else
				{
					DeploymentPatch dPatch = _contentModel.Deployment.FindPatch(pm.PatchUid);
					if (dPatch != null)
					{
						itemsToView.Add(new CustomActionBulletinFileName(pm, dPatch));
					}
				}
			}

			// Ordering by visible text keeps every patch list in the same logical sort order,
			// whichever method built it.
			return itemsToView.OrderBy(s => s.VisibleText, LogicalStringComparer.Default).ToArray();
		}

		/// <summary>
		/// Gets all patches by product.
		/// </summary>
		/// <param name="product">The product.</param>
		/// <returns>The array of bulletin file names.</returns>
		internal CustomActionBulletinFileName[] GetAllPatchesByProduct(ProductWithServicePacks product)
		{
			HashSet<CustomActionBulletinFileName> itemsToView = new HashSet<CustomActionBulletinFileName>();

			// One patch can apply to several service packs of the same product; the set stops it
			// being listed more than once.
			foreach (var sp in product.ServicePacks)
			{
				var patches = _contentModel.FindApplicablePatches(product.Uid, sp.Uid);
				foreach (var patch in patches)
				{
					// Every patch record under the bulletin is added, not only the patch that
					// matched, as long as a deployment patch exists for it.
					foreach (var patchMetadata in patch.Bulletin.PatchMetadata.Values)
					{
						DeploymentPatch p = _contentModel.Deployment.FindPatch(patchMetadata.PatchUid);
						if (p != null)
						{
							itemsToView.Add(new CustomActionBulletinFileName(patchMetadata, p));
						}
					}
				}
			}

			return itemsToView.OrderBy(s => s.VisibleText, LogicalStringComparer.Default).ToArray();
		}

		/// <summary>
		/// Gets all patches by product service pack asynchronous.
		/// </summary>
		/// <param name="product">The product.</param>
		/// <param name="spKey">The sp key.</param>
		/// <param name="eventAggregator">The event aggregator.</param>
		/// <param name="cancellationToken">The cancellation token.</param>
		/// <returns>
		/// The array of bulletin file names.
		/// </returns>
		internal async Task<CustomActionBulletinFileName[]> GetAllPatchesByProductServicePackAsync(ProductWithServicePacks product, string spKey, IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			HashSet<CustomActionBulletinFileName> itemsToView = new HashSet<CustomActionBulletinFileName>();

			// Unlike the catalog load in CreateAsync, this await keeps the captured context, so
			// the rest of the method resumes on the calling thread.
			IList<PatchMetadata> patchMetadataList = await MELRERO.CatalogData.CatalogDataController.FindAllAssociatedPatchesAsync(product, spKey, eventAggregator, cancellationToken);

			foreach (PatchMetadata patchMetadata in patchMetadataList)
			{
				DeploymentPatch dPatch = _contentModel.Deployment.FindPatch(patchMetadata.PatchUid);
				if (dPatch != null)
				{
					itemsToView.Add(new CustomActionBulletinFileName(patchMetadata, dPatch));
				}
			}

			return itemsToView.OrderBy(s => s.VisibleText, LogicalStringComparer.Default).ToArray();
		}

		/// <summary>
		/// Gets all products.
		/// </summary>
		/// <param name="dsp">The desired dsp.</param>
		/// <returns>
		/// The array of all products.
		/// </returns>
		internal string[] GetAllProducts(DeploymentServicePack dsp)
		{
			// Names are compared without case, so two products whose names differ only in case
			// appear once.
			HashSet<string> tmpProducts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach (var product in _products)
			{
				// A product is listed only if one of its service packs has the same Uid as the
				// given deployment service pack.
				if (product.ServicePacks.FirstOrDefault(sp => sp.Uid == dsp.Uid) != null)
				{
					tmpProducts.Add(product.ProductName);
				}
			}

			return tmpProducts.ToSortedArray();
		}

		/// <summary>
		/// Gets all product service pack.
		/// </summary>
		/// <param name="patchMetadata">The patch metadata.</param>
		/// <returns>
		/// The array of all product service packs.
		/// </returns>
		internal string[] GetAllProductServicePacks(PatchMetadata patchMetadata)
		{
			HashSet<string> tmpProductServicePacks = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach (AffectedProduct affectedProduct in patchMetadata.AffectedProducts)
			{
				// Affected products that are missing from the detectable product list are skipped
				// without error.
				ProductWithServicePacks containingProduct = _products.FirstOrDefault(p => p.Uid == affectedProduct.ProductUid);
				if (containingProduct != null)
				{
					foreach (var sp in containingProduct.ServicePacks)
					{
						// Each entry is the product name followed by the service pack name,
						// separated by a space, and is formatted with the current culture.
						tmpProductServicePacks.Add(string.Format(CultureInfo.CurrentCulture, "{0} {1}", containingProduct.ProductName, sp.Name));
					}
				}
			}

			return tmpProductServicePacks.ToSortedArray();
		}

		/// <summary>
		/// Gets all service packs.
		/// </summary>
		/// <returns>
		/// The array of all service pack file names.
		/// </returns>
		internal CustomActionSPFileName[] GetAllServicePacks()
		{
			// Distinct relies on the item type's own equality to remove repeated service packs
			// before sorting.
			return _contentModel.Deployment.SelectAllDeployableServicePacks()
				.Select(sp => new CustomActionSPFileName(sp))
				.Distinct().OrderBy(f => f.VisibleText, LogicalStringComparer.Default).ToArray();
		}

		/// <summary>
		/// Gets all service packs by product.
		/// </summary>
		/// <param name="product">The product.</param>
		/// <returns>
		/// The array of all service pack file names.
		/// </returns>
		internal CustomActionSPFileName[] GetAllServicePacksByProduct(ProductWithServicePacks product)
		{
			return product.ServicePacks
				.Select(spe => _contentModel.Deployment.FindServicePack(spe.Uid))
				.Where(sp => sp != null && sp.DownloadMethod == DownloadMethod.CatalogRelative)
				.Select(sp => new CustomActionSPFileName(sp)).Distinct()
				.OrderBy(f => f.VisibleText, LogicalStringComparer.Default)
				.ToArray();
		}

		/// <summary>
		/// Gets the type of the custom action file.
		/// </summary>
		/// <param name="baseFileName">The base file name.</param>
		/// <returns>
		/// The file type.
		/// </returns>
		internal CustomActionFileType GetCustomActionFileType(string baseFileName)
		{
			// A null or empty name defaults to Patch, and the deployment data is not consulted.
			if (string.IsNullOrEmpty(baseFileName))
			{
				return CustomActionFileType.Patch;
			}

			return _contentModel.Deployment.IsPatch(baseFileName) ? CustomActionFileType.Patch : CustomActionFileType.ServicePack;
		}

		/// <summary>
		/// Returns the names of the product's service packs, excluding the one named "GOLD"
		/// (matched without case), in their existing order.
		/// </summary>
		internal static string[] GetNonGoldServicePackKeys(ProductWithServicePacks product)
		{
			return product.ServicePacks.Where(servicePack => !string.Equals("GOLD", servicePack.Name, StringComparison.OrdinalIgnoreCase)).Select(sp => sp.Name).ToArray();
		}

		/// <summary>
		/// Gets a product by index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>
		/// The requested product.
		/// </returns>
		internal ProductWithServicePacks GetProduct(int index)
		{
			// The index refers to the sorted Products list; a value outside its range throws.
			return _products[index];
		}
		#endregion Methods
	}
}
