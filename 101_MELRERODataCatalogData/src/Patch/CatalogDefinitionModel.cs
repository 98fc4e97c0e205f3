/*
 * Builds a read-only snapshot of the catalog definitions that need refreshing, compared with the
 * timestamps held in a DefinitionAge. FromCatalogModel first picks candidate patches, products and
 * CVEs whose revision time falls on or after the stored stamp minus a 30-day tolerance, or whose
 * names are listed as incomplete. It then projects them into source accessor records. The one
 * patch candidate array feeds four derived lists, so the vulnerability, patch-product, patch-CVE
 * and affected-name lists all describe the same patch set. The nested PatchProductLevel class
 * expands each patch/product pairing into one record per applicable service pack, and the internal
 * properties expose every list unchanged.
 */
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.Patch.DbAccess;

namespace MELRERO.Data.CatalogData.Patch
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using MELRERO.Core;

	/// <summary>
	/// Encapsulates a catalog definition model.
	/// </summary>
	public sealed class CatalogDefinitionModel
	{
		/// <summary>
		/// A tolerance of some number of days to allow for overlap of dates so that records are not missed due to processing inefficiencies.
		/// </summary>
		private static readonly TimeSpan _tolerance = TimeSpan.FromDays(30);

		private readonly IReadOnlyList<CveDefinitionSourceAccessor> _cveUpdateCandidates;

		private readonly IReadOnlyList<IavaDefinitionSourceAccessor> _iavaUpdateCandidates;

		/// <summary>
		/// Names of candidate products whose CreatedOn is strictly later than the product-level
		/// stamp; no tolerance is applied here.
		/// </summary>
		private readonly IReadOnlyList<string> _newProductNames;

		private readonly IReadOnlyList<PatchCveDefinitionSourceAccessor> _patchCveUpdateCandidates;

		private readonly IReadOnlyList<PatchProductDefinitionSourceAccessor> _patchProductCandidates;

		private readonly IReadOnlyList<ProductDefinitionSourceAccessor> _productCandidates;

		private readonly IReadOnlyList<ProductLevelDefinitionSourceAccessor> _productLevelCandidates;

		/// <summary>
		/// Names of detectable products touched by patches updated strictly after the patch-product
		/// stamp; duplicates are removed.
		/// </summary>
		private readonly IReadOnlyList<string> _productNamesAffectedByPatchUpdates;

		private readonly Version _version;

		/// <summary>
		/// One entry per VulnerabilityKey group of candidate patches, not one per patch.
		/// </summary>
		private readonly IReadOnlyList<PatchDefinitionSourceAccessor> _vulnerabilityDefinitions;

		/// <summary>
		/// Private, so FromCatalogModel is the only way to build an instance; the lists are stored
		/// by reference as passed in.
		/// </summary>
		private CatalogDefinitionModel(
			IReadOnlyList<PatchDefinitionSourceAccessor> vulnerabilityDefinitions,
			IReadOnlyList<PatchProductDefinitionSourceAccessor> patchProductCandidates,
			IReadOnlyList<ProductDefinitionSourceAccessor> updateProductCandidates,
			IReadOnlyList<ProductLevelDefinitionSourceAccessor> updateProductLevelCandidates,
			IReadOnlyList<CveDefinitionSourceAccessor> cveUpdateCandidates,
			IReadOnlyList<IavaDefinitionSourceAccessor> iavaUpdateCandidates,
			IReadOnlyList<PatchCveDefinitionSourceAccessor> patchCveUpdateCandidates,
			IReadOnlyList<string> newProductNames,
			IReadOnlyList<string> productNamesAffectedByPatchUpdates,
			Version version)
		{
			_vulnerabilityDefinitions = vulnerabilityDefinitions;
			_patchProductCandidates = patchProductCandidates;
			_productCandidates = updateProductCandidates;
			_productLevelCandidates = updateProductLevelCandidates;
			_cveUpdateCandidates = cveUpdateCandidates;
			_iavaUpdateCandidates = iavaUpdateCandidates;
			_patchCveUpdateCandidates = patchCveUpdateCandidates;
			_newProductNames = newProductNames;
			_productNamesAffectedByPatchUpdates = productNamesAffectedByPatchUpdates;
			_version = version;
		}

		internal IReadOnlyList<CveDefinitionSourceAccessor> CveCandidates => _cveUpdateCandidates;

		internal IReadOnlyList<IavaDefinitionSourceAccessor> IavaCandidates => _iavaUpdateCandidates;

		internal IReadOnlyList<string> NewProductNames => _newProductNames;

		internal IReadOnlyList<PatchCveDefinitionSourceAccessor> PatchCveCandidates => _patchCveUpdateCandidates;

		internal IReadOnlyList<PatchProductDefinitionSourceAccessor> PatchProductCandidates => _patchProductCandidates;

		internal IReadOnlyList<ProductDefinitionSourceAccessor> ProductCandidates => _productCandidates;

		internal IReadOnlyList<string> ProductNamesAffectedByPatchUpdates => _productNamesAffectedByPatchUpdates;

		internal IReadOnlyList<ProductLevelDefinitionSourceAccessor> UpdateProductLevelCandidates => _productLevelCandidates;

		internal Version Version => _version;

		internal IReadOnlyList<PatchDefinitionSourceAccessor> VulnerabilityDefinitions => _vulnerabilityDefinitions;

		public static CatalogDefinitionModel FromCatalogModel(ICatalogPatchModel catalogData, DefinitionAge age, IncompleteDefinitionModel incompleteDefinitions)
		{
			// The arguments are checked before any query runs, so a null argument fails before the
			// catalog is touched.
			Argument.NotNull(catalogData, nameof(catalogData));
			Argument.NotNull(age, nameof(age));
			Argument.NotNull(incompleteDefinitions, nameof(incompleteDefinitions));

			var updatePatchCandidates = IdentifyUpdatePatchCandidates(catalogData, age, incompleteDefinitions);

			// Grouping collapses patches that share a key into one definition, and the first patch
			// of each group supplies the bulletin fields.
			var vulnerabilityDefinitions =
				updatePatchCandidates
					.GroupBy(VulnerabilityKey.Create)
					.Select(ToPatchDefinitionSourceAccessor)
					.ToArray();

			// This uses a strict comparison with no tolerance. With a stamp of March 31, a patch
			// updated March 15 is still a candidate (cutoff March 1), but its products are not
			// reported here.
			var affectedProductNamesToReport = FindAffectedProductNamesToReport(catalogData, age, updatePatchCandidates);

			var patchProductCandidates = BuildPatchProductUpdateCandidates(catalogData, updatePatchCandidates);

			var productUpdateCandidates = IdentifyProductUpdateCandidates(catalogData, age, incompleteDefinitions);

			// Only products already chosen as candidates are considered, so an incomplete product
			// created before the stamp is never named here.
			var newProductNames =
				productUpdateCandidates
					.Where((product) => product.CreatedOn > age.ProductLevel)
					.Select((product) => product.ProductName)
					.ToArray();

			var productCandidates = BuildProductUpdateAccessors(productUpdateCandidates);

			// A set gives constant-time lookups for the per-service-pack filter below.
			var incompleteProductLevelNames = new HashSet<ProductLevelName>(incompleteDefinitions.ProductLevels);

			// Every service pack of every detectable product goes through the filter, and the
			// nulls it returns for skipped levels are dropped. The filter compares the product's
			// revision time, not the level's, against the untoleranced ProductLevel stamp.
			var updateProductLevelCandidates =
				catalogData
					.DetectableProductsWithServicePacks
					.SelectMany(
						(product) => product.ServicePacks,
						(prod, sp) => FilterOrCreateProductLevelSourceAccessor(prod, sp, incompleteProductLevelNames, age.ProductLevel))
					.Where((accessor) => accessor != null)
					.ToArray();

			// Each candidate patch yields one record per CVE linked to it, and a patch with no
			// CVEs contributes nothing.
			var patchCveUpdateCandidates =
				updatePatchCandidates
					.SelectMany((patch) => ToPatchCveSourceAccessor(patch, catalogData))
					.ToArray();

			var cveUpdateCandidates = IdentifyCveUpdateCandidates(catalogData, age);

			// IAVA items are not filtered by age; all of them are included whenever a model
			// exists.
			var iavaUpdateCandidates = ToIavaDefinitionSourceAccessors(catalogData);

			return new CatalogDefinitionModel(
				vulnerabilityDefinitions,
				patchProductCandidates,
				productCandidates,
				updateProductLevelCandidates,
				cveUpdateCandidates,
				iavaUpdateCandidates,
				patchCveUpdateCandidates,
				newProductNames,
				affectedProductNamesToReport,
				catalogData.ContentVersion);
		}

		/// <summary>
		/// Patches are flattened to pairs of patch and affected product, then inner-joined with the
		/// detectable products on uid. Affected products that are not detectable drop out, and each
		/// match expands to one accessor per matching service pack.
		/// </summary>
		private static PatchProductDefinitionSourceAccessor[] BuildPatchProductUpdateCandidates(ICatalogPatchModel catalogData, IEnumerable<PatchMetadata> updatePatchCandidates)
		{
			return
				updatePatchCandidates
					.SelectMany((patch) => patch.AffectedProducts, (patch, product) => new { patch, product })
					.Join(
						catalogData.DetectableProductsWithServicePacks,
						(arg) => arg.product.ProductUid,
						(product) => product.Uid,
						(patchAppliesToProduct, productDetail) => new PatchProductLevel(patchAppliesToProduct.patch, patchAppliesToProduct.product, productDetail))
					.SelectMany((patchAppliedToProductDetail) => patchAppliedToProductDetail.ToAccessors())
					.ToArray();
		}

		private static ProductDefinitionSourceAccessor[] BuildProductUpdateAccessors(IEnumerable<ProductWithServicePacks> productUpdateCandidates)
		{
			return
				productUpdateCandidates
					.Select(
						(product) =>
							new ProductDefinitionSourceAccessor
							{
								EndOfLife = product.EndOfLife,
								EndOfLifeUrl = product.EndOfLifeInformation,
								IsCustom = product.IsCustom,
								LastRevisedOn = product.LastRevisedOn,
								Name = product.ProductName,
								VendorId = product.VendorId,
								Uid = product.Uid,
							})
					.ToArray();
		}

		/// <summary>
		/// Returns null to mean "skip". Example with a cutoff of June 1: a product revised May 20
		/// whose level is not listed as incomplete is skipped. If the level is listed, an accessor
		/// is built, and a product revised exactly on June 1 is kept.
		/// </summary>
		private static ProductLevelDefinitionSourceAccessor FilterOrCreateProductLevelSourceAccessor(ProductWithServicePacks product, ServicePackEntity level, HashSet<ProductLevelName> incompleteProductLevelNames, DateTime updateCutoffAge)
		{
			var productLevelName = new ProductLevelName(product.ProductName, level.Name);

			if (product.LastRevisedOn < updateCutoffAge && !incompleteProductLevelNames.Contains(productLevelName))
			{
				// Skip the update.
				return null;
			}

			return new ProductLevelDefinitionSourceAccessor
			{
				IsCustom = product.IsCustom,
				LastRevisedOn = product.LastRevisedOn,
				LevelUid = level.Uid,
				ProductName = product.ProductName,
				ProductUid = product.Uid,
				Ordinal = level.Ordinal,
				ServicePackName = level.Name,
				EndOfLife = level.EndOfLife,
			};
		}

		/// <summary>
		/// The first Distinct stops repeated uids from multiplying join rows; the second removes
		/// names shared by different product uids.
		/// </summary>
		private static string[] FindAffectedProductNamesToReport(ICatalogPatchModel catalogData, DefinitionAge age, IEnumerable<PatchMetadata> updatePatchCandidates)
		{
			return
				updatePatchCandidates
					.Where((metadata) => metadata.Updated > age.PatchProduct)
					.SelectMany((metadata) => metadata.AffectedProducts)
					.Select((product) => product.ProductUid)
					.Distinct()
					.Join(
						catalogData.FindDetectableProducts(),
						(uid) => uid,
						(product) => product.Uid,
						(id, prod) => prod.ProductName)
					.Distinct()
					.ToArray();
		}

		/// <summary>
		/// SecurityPatch and Unknown return at once. Otherwise the lowest integer type in the group
		/// wins, and that group includes the current patch, since it is the group's first element.
		/// </summary>
		private static int GetMostSecurityFocusedPatchType(KnownPatchType currentPatchType, IEnumerable<PatchMetadata> patchSet)
		{
			if (currentPatchType == KnownPatchType.SecurityPatch || currentPatchType == KnownPatchType.Unknown)
			{
				// It can't get more security focused than this.
				return (int) currentPatchType;
			}

			// Because this is a SQL enum which no application should depend on, the lowest value is the most security focused.
			return patchSet.Min((pt) => (int) pt.PatchType);
		}

		/// <summary>
		/// The cutoff is inclusive. With a Cve stamp of April 30 the cutoff is March 31, and a CVE
		/// updated March 31 is included.
		/// </summary>
		private static CveDefinitionSourceAccessor[] IdentifyCveUpdateCandidates(ICatalogPatchModel catalogData, DefinitionAge age)
		{
			var cveUpdateCutoffAge = age.Cve.Subtract(_tolerance);

			var cveUpdateCandidates =
				catalogData
					.Cves
					.Where((cve) => cve.UpdatedOn >= cveUpdateCutoffAge)
					.Select(
						(cve) =>
							new CveDefinitionSourceAccessor
							{
								CveId = cve.CveId,
								ExploitabilityIndexId = cve.ExploitabilityIndex,
								LastRevisedOn = cve.UpdatedOn,
								CvssV2 = cve.CvssV2,
								CvssV3 = cve.CvssV3,
							})
					.ToArray();
			return cveUpdateCandidates;
		}

		private static ProductWithServicePacks[] IdentifyProductUpdateCandidates(ICatalogPatchModel catalogData, DefinitionAge age, IncompleteDefinitionModel incompleteDefinitions)
		{
			var productUpdateAgeCutoff = age.ProductLevel.Subtract(_tolerance);

			// Matching uses the HashSet default string comparer, which is ordinal and
			// case-sensitive.
			var incompleteProductNames = new HashSet<string>(incompleteDefinitions.Products);

			var productUpdateCandidates =
				catalogData
					.DetectableProductsWithServicePacks
					.Where((product) => product.LastRevisedOn >= productUpdateAgeCutoff || incompleteProductNames.Contains(product.ProductName))
					.ToArray();
			return productUpdateCandidates;
		}

		private static PatchMetadata[] IdentifyUpdatePatchCandidates(ICatalogPatchModel catalogData, DefinitionAge age, IncompleteDefinitionModel incompleteDefinitions)
		{
			var patchUpdateAgeCutoff = age.PatchProduct.Subtract(_tolerance);

			var incompletePatchNames = new HashSet<string>(incompleteDefinitions.Patches);

			// All patches are loaded and then filtered in memory against the cutoff and the
			// incomplete-name set.
			var allPatches = catalogData.SelectAllPatches();

			var updatePatchCandidates =
				allPatches
					.Where((metadata) => metadata.Updated >= patchUpdateAgeCutoff || incompletePatchNames.Contains(metadata.Name))
					.ToArray();

			return updatePatchCandidates;
		}

		private static IReadOnlyList<IavaDefinitionSourceAccessor> ToIavaDefinitionSourceAccessors(ICatalogPatchModel catalogData)
		{
			// An absent IAVA model yields an empty array, so this path never stores null for the
			// IAVA list.
			if (catalogData.IavaModel == null)
			{
				return Array.Empty<IavaDefinitionSourceAccessor>();
			}

			return
				catalogData
					.IavaModel
					.Items
					.Select((item) => new IavaDefinitionSourceAccessor { IavaId = item.IavaId, Bulletin = item.BulletinId, Kb = item.KB })
					.ToArray();
		}

		/// <summary>
		/// The query is deferred and runs when the caller's SelectMany is materialized by ToArray.
		/// </summary>
		private static IEnumerable<PatchCveDefinitionSourceAccessor> ToPatchCveSourceAccessor(PatchMetadata patch, ICatalogPatchModel catalogData)
		{
			var result =
				catalogData
					.FindCveIdsByPatchId(patch.PatchUid)
					.Select((cve) => new PatchCveDefinitionSourceAccessor { CveId = cve.CveId, PatchUid = patch.PatchUid });

			return result;
		}

		private static PatchDefinitionSourceAccessor ToPatchDefinitionSourceAccessor(IGrouping<VulnerabilityKey, PatchMetadata> grouping)
		{
			// Groups produced by GroupBy are never empty, so First cannot throw here.
			var patch = grouping.First();
			var bulletin = patch.Bulletin;

			return
				new PatchDefinitionSourceAccessor
				{
					Bulletin = bulletin.BulletinId,
					BulletinRevisedOn = bulletin.Revised ?? bulletin.Posted,
					BulletinTitle = bulletin.Title,
					BulletinUrl = bulletin.BulletinUrl,
					Description = patch.Bulletin.Summary,
					IsServicePack = false,
					IsCustom = patch.IsCustom,
					Kb = patch.KB,
					Type = GetMostSecurityFocusedPatchType(patch.PatchType, grouping),
				};
		}

		/// <summary>
		/// Pairs one patch, its affected-product entry and the joined product detail, so service
		/// pack names and the product uid can be taken from the catalog.
		/// </summary>
		private sealed class PatchProductLevel
		{
			private readonly AffectedProduct _appliesTo;

			private readonly PatchMetadata _patch;

			private readonly ProductWithServicePacks _productLevelDetail;

			internal PatchProductLevel(PatchMetadata patch, AffectedProduct appliesTo, ProductWithServicePacks productLevelDetail)
			{
				_patch = patch;
				_appliesTo = appliesTo;
				_productLevelDetail = productLevelDetail;
			}

			internal IEnumerable<PatchProductDefinitionSourceAccessor> ToAccessors()
			{
				// Applicable level ids are inner-joined with the product's service pack uids. Ids
				// with no matching pack produce nothing, and a repeated id produces a repeated
				// record.
				return
					_appliesTo
						.ApplicableProductLevelIds
						.Join(_productLevelDetail.ServicePacks, (id) => id, (sp) => sp.Uid, (id, sp) => sp)
						.Select(
							(sp) =>
								new PatchProductDefinitionSourceAccessor
								{
									Bulletin = _patch.Bulletin.BulletinId,
									PatchUid = _patch.PatchUid,
									ProductUid = _productLevelDetail.Uid,
									ServicePackName = sp.Name,
									Kb = _patch.KB,
									LastRevisedOn = _patch.Updated,
									Name = _patch.Name,
									VendorSeverity = (byte) _patch.SeverityId,
								});
			}
		}
	}
}
