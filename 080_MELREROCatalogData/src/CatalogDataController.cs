/*
 * Lazily builds and keeps process-wide catalog data models (the Windows patch catalog, CentOS and
 * Red Hat distribution catalogs combined into one Linux catalog, asset inventory data and a
 * bulletin/KB model), and answers queries by handing them to these models. Each loader first reads
 * its model field without waiting; when that field is null it waits on that model's semaphore,
 * checks the field again, builds and stores the model, so concurrent callers share one build. When
 * a load is cancelled, the cancellation is traced; when it fails with a UserViewableException,
 * that exception is published to the optional event aggregator. In both cases the loader returns
 * null. Separate per-patch caches, keyed by patch Guid, hold formatted CVE and notification
 * strings, top CVSS scores and patch information. ReloadCatalogDataModelsAsync takes all four
 * semaphores, empties these caches and nulls every model so the next access rebuilds it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using JetBrains.Annotations;

using MELRERO.BusinessObjects;
using MELRERO.BusinessObjects.FileDownload;
using MELRERO.BusinessObjects.Patch;
using MELRERO.CatalogData.Properties;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.CustomPatch.Data;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Assessment;
using MELRERO.Data.CatalogData.AssetInventory;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.CatalogData.PatchPackaging;
using MELRERO.Data.Protect.Patches;
using MELRERO.Engines.Catalog;
using MELRERO.Licensing.Protect;

using static MELRERO.BusinessObjects.FileDownload.ProtectCatalog;

namespace MELRERO.CatalogData
{
	/// <summary>
	/// A convenience class for accessing the shared model data; specifically, the Windows patches, the Linux patches, the asset inventory data, and the bulletin KB data.
	/// </summary>
	public static class CatalogDataController
	{
		/// <summary>
		/// Holds the comma-joined CVE ids per patch Guid, filled by FindCvesFormatted and emptied
		/// only by ClearCaches.
		/// </summary>
		private static readonly ConcurrentDictionary<Guid, string> _cveFormattedCache = new ConcurrentDictionary<Guid, string>();
		/// <summary>
		/// A null value is stored as well, so a patch with no positive score is not computed again
		/// until the caches are cleared.
		/// </summary>
		private static readonly ConcurrentDictionary<Guid, decimal?> _cveScoreCache = new ConcurrentDictionary<Guid, decimal?>();
		/// <summary>
		/// Each SemaphoreSlim(1, 1) works as an async mutex that lets only one caller build its
		/// model at a time; ReloadCatalogDataModelsAsync holds all four at once.
		/// </summary>
		private static readonly SemaphoreSlim _loadAssetModelDataGuard = new SemaphoreSlim(1, 1);
		private static readonly SemaphoreSlim _loadBulletinKbModelGuard = new SemaphoreSlim(1, 1);
		/// <summary>
		/// Shared by the combined Linux catalog loader and by the CentOS and Red Hat loaders.
		/// </summary>
		private static readonly SemaphoreSlim _loadLinuxPatchDataGuard = new SemaphoreSlim(1, 1);
		private static readonly SemaphoreSlim _loadWindowsPatchDataGuard = new SemaphoreSlim(1, 1);
		private static readonly ConcurrentDictionary<Guid, string> _notificationFormattedCache = new ConcurrentDictionary<Guid, string>();
		/// <summary>
		/// Filled by GetPatchInformation; later calls return the stored value whichever model they
		/// pass.
		/// </summary>
		private static readonly ConcurrentDictionary<Guid, PatchInformation> _patchInformationCache = new ConcurrentDictionary<Guid, PatchInformation>();
		/// <summary>
		/// A null model field means the model is not built yet or was discarded by a reload.
		/// </summary>
		private static AssetInventoryData _assetModel;
		private static BulletinKBModel _bulletinKbModel;
		private static DistributionPatchCatalog _centOSPatchCatalog;
		private static NixPatchCatalog _nixPatchCatalog;
		private static DistributionPatchCatalog _redHatPatchCatalog;
		private static WindowsPatchCatalog _windowsPatchCatalog;

		/// <summary>
		/// Returns true when the list names the Windows patch catalog file or the asset inventory
		/// file (compared case-insensitively), or the last path segment of any Windows catalog
		/// delta download URI.
		/// </summary>
		public static bool ContainsModelSourceFiles([NotNull] IReadOnlyCollection<string> fileNames)
		{
			Argument.NotNull(fileNames, nameof(fileNames));

			if (fileNames.Count == 0)
			{
				return false;
			}

			return fileNames.Contains(WindowsPatchCatalogFile.Name, StringComparer.OrdinalIgnoreCase) ||
				fileNames.Contains(AssetInventoryFile.Name, StringComparer.OrdinalIgnoreCase) ||
				WindowsPatchCatalogFile.Deltas.Any(delta => fileNames.Contains(Path.GetFileName(delta.DownloadUri.LocalPath)));
		}

		public static async Task<IList<PatchMetadata>> FindAllAssociatedPatchesAsync([NotNull] ProductWithServicePacks product, [CanBeNull] string spKey, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			Argument.NotNull(product, nameof(product));

			// Loads the shared Windows catalog or reuses it, then asks it for the patches
			// associated with the product, with spKey passed through.
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			return model.FindAllAssociatedPatches(product, spKey);
		}

		/// <summary>
		/// Returns the cached asset inventory model, building it synchronously under its guard on
		/// first use.
		/// </summary>
		public static async Task<AssetInventoryData> FindAssetInventoryDataModelAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			// Copying the field to a local makes the null check and the return use the same
			// reference, even if a reload nulls the field in between.
			var dataModel = _assetModel;
			if (dataModel != null)
			{
				return dataModel;
			}

			var acquired = false;

			try
			{
				// If cancellation throws here, acquired stays false, so the finally block does not
				// release a slot this call never took.
				acquired = await _loadAssetModelDataGuard.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(false);

				// Checking the field again is needed because another caller may have built the
				// model while this one waited.
				dataModel = _assetModel ?? CatalogDataModelBuilder.BuildAssetInventoryModel();
				_assetModel = dataModel;
				return dataModel;
			}
			catch (OperationCanceledException e)
			{
				// Cancellation is not rethrown; control falls through to the null return below.
				Trace.Out()
					.Verbose(e.Message);
			}
			catch (UserViewableException e)
			{
				// With no aggregator the error is swallowed and the caller only sees null.
				eventAggregator?.Publish(new DelegatedExceptionMessage(e));
			}
			finally
			{
				if (acquired)
				{
					_loadAssetModelDataGuard.Release();
				}
			}

			// Reached only after one of the handled exceptions.
			return null;
		}

		public static async Task<Version> FindAssetInventoryFileVersionAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindAssetInventoryDataModelAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Null when the model could not be loaded.
			return model?.FileVersion;
		}

		/// <summary>
		/// Follows the same double-checked pattern as the asset model, but builds asynchronously.
		/// </summary>
		public static async Task<BulletinKBModel> FindBulletinKBModelAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var bulletinKbModel = _bulletinKbModel;
			if (bulletinKbModel != null)
			{
				return bulletinKbModel;
			}

			var acquired = false;

			try
			{
				acquired = await _loadBulletinKbModelGuard.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(false);

				bulletinKbModel = _bulletinKbModel ?? await CatalogDataModelBuilder.BuildBulletinKbModelAsync().ConfigureAwait(false);
				_bulletinKbModel = bulletinKbModel;
				return bulletinKbModel;
			}
			catch (OperationCanceledException e)
			{
				Trace.Out()
					.Verbose(e.Message);
			}
			catch (UserViewableException e)
			{
				eventAggregator?.Publish(new DelegatedExceptionMessage(e));
			}
			finally
			{
				if (acquired)
				{
					_loadBulletinKbModelGuard.Release();
				}
			}

			return null;
		}

		public static async Task<Uri> FindBulletinUrlAsync(string bulletinId, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			// A null or empty id returns null without loading the catalog.
			if (string.IsNullOrEmpty(bulletinId))
			{
				return null;
			}

			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			return model.FindBulletinUrl(bulletinId);
		}

		public static Task<DistributionPatchCatalog> FindCentOSPatchCatalogAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			// The public entry passes true so the Linux guard is taken.
			return FindCentOSPatchCatalogInternalAsync(eventAggregator, true, cancellationToken);
		}

		/// <summary>
		/// Maps a bulletin/KB key to patch ids through the bulletin model, then gathers each
		/// patch's CVE ids from the Windows catalog and removes duplicates. For example, two
		/// patches that both list the same CVE yield one entry. No aggregator is passed, so load
		/// errors are not published.
		/// </summary>
		public static async Task<IReadOnlyList<string>> FindCveIdsAsync(BulletinKBKey bulletinKBKey, CancellationToken cancellationToken)
		{
			var asyncCatalog = await FindWindowsPatchCatalogAsync(null, cancellationToken).ConfigureAwait(false);
			var catalog = asyncCatalog;

			return (await FindBulletinKBModelAsync(null, cancellationToken).ConfigureAwait(false)).FindPatchUids(bulletinKBKey)
				.SelectMany(patchUid => catalog.FindCveIdsByPatchId(patchUid))
				.Select(item => item.CveId)
				.Distinct()
				.ToArray();
		}

		/// <summary>
		/// The delegate runs only on the first request for a patch Guid; later calls return the
		/// stored string, even if they pass a different delegate. The ids are sorted with
		/// LogicalStringComparer and joined with commas by JoinNotNullOrWhiteSpace.
		/// </summary>
		public static string FindCvesFormatted(Guid patchUid, [NotNull] Func<Guid, IReadOnlyCollection<Cve>> findCveIdsByPatchId)
		{
			return _cveFormattedCache.GetOrAdd(patchUid, pUid => findCveIdsByPatchId(pUid).Select(c => c.CveId)
				.OrderBy(c => c, LogicalStringComparer.Default)
				.JoinNotNullOrWhiteSpace(","));
		}

		public static async Task<IReadOnlyList<Family>> FindFamiliesAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			return model.FindFamilies();
		}

		public static async Task<IReadOnlyList<Family>> FindFamiliesAsync([NotNull] IReadOnlyCollection<int> ids, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			return model.FindFamilies(ids);
		}

		/// <summary>
		/// Takes the largest V2 or V3 score across the patch's CVEs, counting a missing score as 0.
		/// For example, CVEs scored (5.0, 7.5) and (null, 6.1) give 7.5. With no CVEs, or only zero
		/// scores, max stays at or below 0 and null is returned.
		/// </summary>
		public static decimal? FindHighestCvssScore(Guid patchUid, [NotNull] Func<Guid, IReadOnlyCollection<Cve>> findCveIdsByPatchId)
		{
			return _cveScoreCache.GetOrAdd(patchUid, pUid =>
			{
				var max = -1m;
				foreach (var cve in findCveIdsByPatchId(pUid))
				{
					max = Math.Max(Math.Max(cve.CvssV2 ?? 0m, cve.CvssV3 ?? 0m), max);
				}

				return max <= 0m ? null : (decimal?)max;
			});
		}

		public static async Task<IavaModel> FindIavaModelAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Null-conditional, so a failed load gives null rather than throwing here.
			return model?.IavaModel;
		}

		public static async Task<DistributionPatchCatalog> FindLinuxPatchCatalogAsync(Distribution distribution, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var nixPatchCatalog = await FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Picks one distribution's catalog out of the combined Linux catalog; null when that
			// catalog did not load.
			return nixPatchCatalog?.FindCatalogByDistribution(distribution);
		}

		public static async Task<NixPatchCatalog> FindLinuxPatchCatalogAsync([CanBeNull] IEventAggregator eventAggregator = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var nixPatchCatalog = _nixPatchCatalog;
			if (nixPatchCatalog != null)
			{
				return nixPatchCatalog;
			}

			var acquired = false;

			try
			{
				acquired = await _loadLinuxPatchDataGuard.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(false);

				// Builds the CentOS and Red Hat catalogs while holding the Linux guard.
				nixPatchCatalog = _nixPatchCatalog ?? await LoadNixPatchCatalogAsync().ConfigureAwait(false);
				_nixPatchCatalog = nixPatchCatalog;
				return nixPatchCatalog;
			}
			catch (OperationCanceledException e)
			{
				Trace.Out()
					.Verbose(e.Message);
			}
			catch (UserViewableException e)
			{
				eventAggregator?.Publish(new DelegatedExceptionMessage(e));
			}
			finally
			{
				if (acquired)
				{
					_loadLinuxPatchDataGuard.Release();
				}
			}

			return null;

			// Calls the internal loaders with acquireLock false because this code already holds
			// the Linux guard, and SemaphoreSlim is not reentrant, so waiting on it again would
			// never return. Those loaders also store their results in the CentOS and Red Hat
			// fields, so later direct requests reuse them.
			async Task<NixPatchCatalog> LoadNixPatchCatalogAsync()
			{
				try
				{
					var nixPatchCatalogsAsync = new[]
					{
						FindCentOSPatchCatalogInternalAsync(eventAggregator, false, cancellationToken),
						FindRedHatPatchCatalogInternalAsync(eventAggregator, false, cancellationToken)
					};
					// The two tasks finish before Result is read, so reading Result below does not
					// block.
					await Task.WhenAll(nixPatchCatalogsAsync)
						.ConfigureAwait(false);

					return NixPatchCatalog.Create(nixPatchCatalogsAsync.Select(loadTask => loadTask.Result)
						.ToArray());
				}
				catch (CatalogDataException e)
				{
					// The wrapped exception reaches the outer UserViewableException catch, which
					// publishes it.
					throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ErrorLoadingPatchDefinitions_1, e.Message), true, e);
				}
			}
		}

		public static async Task<Version> FindLinuxPatchCatalogFileVersionAsync(Distribution distribution, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var nixPatchCatalog = await FindLinuxPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Null when either the combined catalog or that distribution's catalog is missing.
			return nixPatchCatalog?.FindCatalogByDistribution(distribution)
					?.ContentVersion;
		}

		public static async Task<ProductWithServicePacks> FindProductByServicePackAsync([NotNull] PatchBase servicePack, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			Argument.NotNull(servicePack, nameof(servicePack));

			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			var product = model.FindProduct(servicePack.ProductUid);
			if (product == null)
			{
				// A missing product is an error here, not a null result; the lookup uses
				// ProductUid, and the message shows ProductName.
				throw new InvalidOperationException("no product found with name: " + servicePack.ProductName);
			}

			return product;
		}

		public static async Task<ProductVersion[]> FindProductVersionAsync([NotNull] IReadOnlyCollection<int> ids, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			return model.FindProductVersion(ids);
		}

		public static Task<DistributionPatchCatalog> FindRedHatPatchCatalogAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			return FindRedHatPatchCatalogInternalAsync(eventAggregator, true, cancellationToken);
		}

		public static async Task<ProductVendorHierarchy[]> FindVendorsAsync([NotNull] IReadOnlyCollection<int> ids, [CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			return model.FindVendors(ids);
		}

		/// <summary>
		/// Returns the shared Windows catalog, building it under its guard on first use.
		/// </summary>
		public static async Task<WindowsPatchCatalog> FindWindowsPatchCatalogAsync([CanBeNull] IEventAggregator eventAggregator = null, CancellationToken cancellationToken = default(CancellationToken))
		{
			var windowsPatchCatalog = _windowsPatchCatalog;
			if (windowsPatchCatalog != null)
			{
				return windowsPatchCatalog;
			}

			var acquired = false;

			try
			{
				acquired = await _loadWindowsPatchDataGuard.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(false);

				windowsPatchCatalog = _windowsPatchCatalog ?? await LoadWindowsPatchCatalogAsync().ConfigureAwait(false);
				_windowsPatchCatalog = windowsPatchCatalog;
				return windowsPatchCatalog;
			}
			catch (OperationCanceledException e)
			{
				Trace.Out()
					.Verbose(e.Message);
			}
			catch (UserViewableException e)
			{
				eventAggregator?.Publish(new DelegatedExceptionMessage(e));
			}
			finally
			{
				if (acquired)
				{
					_loadWindowsPatchDataGuard.Release();
				}
			}

			return null;

			async Task<WindowsPatchCatalog> LoadWindowsPatchCatalogAsync()
			{
				try
				{
					// A CatalogDataException from the builder is turned into a
					// UserViewableException, which the outer catch publishes.
					return await CatalogDataModelBuilder.BuildWindowsPatchCatalogAsync().ConfigureAwait(false);
				}
				catch (CatalogDataException e)
				{
					throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ErrorLoadingPatchDefinitions_1, e.Message), true, e);
				}
			}
		}

		public static async Task<Version> FindWindowsPatchCatalogFileVersionAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			return model?.ContentVersion;
		}

		public static string FormatNotifications(Guid patchUid, [NotNull] IReadOnlyCollection<Notification> notifications)
		{
			// As with the CVE cache, the notifications argument is used only on the first call for
			// that patch Guid.
			return _notificationFormattedCache.GetOrAdd(patchUid, pUid => notifications.Select(n => n.Name)
				.OrderBy(n => n, LogicalStringComparer.Default)
				.JoinNotNullOrWhiteSpace(","));
		}

		public static PatchInformation GetPatchInformation([NotNull] Patch patch, [CanBeNull] WindowsPatchCatalog model)
		{
			// A null model logs a warning. A null patch, an empty Guid or a service pack returns
			// null without caching anything.
			if (model == null)
			{
				Trace.Out()
					.Warning("Null model");
				return null;
			}

			if (patch == null || patch.PatchUid == Guid.Empty || patch.IsServicePack)
			{
				return null;
			}

			return _patchInformationCache.GetOrAdd(patch.PatchUid, _ => model.FindPatchInformation(patch.PatchUid));
		}

		/// <summary>
		/// Waits until no catalog data model is being loaded, then clears the query caches, refreshes the licensing and the Protect catalog,
		/// and discards the Windows and Linux patch, Asset Inventory, and Bulletin KB data models so that they are rebuilt on next access.
		/// </summary>
		public static async Task ReloadCatalogDataModelsAsync(CancellationToken cancellationToken = default)
		{
			Trace.Out()
				.Verbose(nameof(ReloadCatalogDataModelsAsync));

			// The array order matters: the cancellation path below releases guards by the same
			// index as their waits.
			var guards = new[] { _loadLinuxPatchDataGuard, _loadWindowsPatchDataGuard, _loadAssetModelDataGuard, _loadBulletinKbModelGuard };
			// All four waits start at once rather than one after another.
			var waits = guards.Select(guard => guard.WaitAsync(cancellationToken)).ToArray();

			try
			{
				await Task.WhenAll(waits)
					.ConfigureAwait(false);
			}
			catch (OperationCanceledException e)
			{
				Trace.Out()
					.Verbose(e.Message);

				// When cancelled, some waits may already have entered their semaphore; only those
				// are released, so no guard is left held.
				for (var i = 0; i < waits.Length; i++)
				{
					if (waits[i].Status == TaskStatus.RanToCompletion)
					{
						guards[i].Release();
					}
				}

				return;
			}

			try
			{
				// Everything below runs while every guard is held, so no loader can be partway
				// through a build and store stale data after the fields are nulled.
				ClearCaches();

				// Both refreshes finish before the guards are released, so any rebuild starts
				// after them.
				Licensing.Protect.Licensing.Refresh();
				ProtectCatalog.Refresh();

				_assetModel = null;
				_bulletinKbModel = null;
				_redHatPatchCatalog = null;
				_centOSPatchCatalog = null;
				_nixPatchCatalog = null;
				_windowsPatchCatalog = null;
			}
			catch (OperationCanceledException e)
			{
				Trace.Out()
					.Verbose(e.Message);
			}
			finally
			{
				// All four are released here because reaching this block means every wait
				// succeeded.
				_loadLinuxPatchDataGuard.Release();
				_loadWindowsPatchDataGuard.Release();
				_loadAssetModelDataGuard.Release();
				_loadBulletinKbModelGuard.Release();
			}
		}

		public static Task<ServicePackGroupModel> SelectAllProductsWithDeployableServicePacksAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken = default)
		{
			// Runs on the default scheduler through RunOnDefaultAsync. The product repository call
			// uses CancellationToken.None, so only the catalog load honours cancellation.
			return ThreadingExtensions.RunOnDefaultAsync<ServicePackGroupModel>(async () =>
			{
				var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
				var products = await RepositoryFactory.Current.CreateInstance<IProductRepository>().FindAllAsync(CancellationToken.None).ConfigureAwait(false);

				return new ServicePackGroupModel(model, products);
			});
		}

		public static async Task<IReadOnlyList<Bulletin>> SelectAllSoftwareDistributionProductsAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Delegates to the Windows catalog for the latest software distribution products.
			return model.SelectLatestSoftwareDistributionProducts();
		}

		public static async Task<IReadOnlyList<ContentCultureInfo>> SelectAllSupportedLanguagesAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken)
				.ConfigureAwait(false);
			// Delegates to the Windows catalog for the supported content languages.
			return model.SelectAllSupportedLanguages();
		}

		public static async Task<IReadOnlyList<ProductVendorHierarchy>> SelectVendorsAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Delegates to the Windows catalog for the whole vendor hierarchy.
			return model.SelectVendors();
		}

		public static async Task<IReadOnlyList<ContentLanguage>> SelectSupportedPatchLanguagesAsync([CanBeNull] IEventAggregator eventAggregator, CancellationToken cancellationToken = default)
		{
			var model = await FindWindowsPatchCatalogAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Delegates to the Windows catalog for the supported patch languages.
			return model.SelectSupportedPatchLanguages();
		}

		/// <summary>
		/// Clears caches of major catalog queries in the model.
		/// </summary>
		private static void ClearCaches()
		{
			// Only the per-patch caches are cleared here; the caller nulls the model fields.
			_patchInformationCache.Clear();
			_cveFormattedCache.Clear();
			_cveScoreCache.Clear();
			_notificationFormattedCache.Clear();
		}

		/// <summary>
		/// When acquireLock is false the caller must already hold the Linux guard. acquired then
		/// stays false, and the finally block releases nothing.
		/// </summary>
		private static async Task<DistributionPatchCatalog> FindCentOSPatchCatalogInternalAsync([CanBeNull] IEventAggregator eventAggregator, bool acquireLock, CancellationToken cancellationToken)
		{
			var distributionPatchCatalog = _centOSPatchCatalog;
			if (distributionPatchCatalog != null)
			{
				return distributionPatchCatalog;
			}

			var acquired = false;

			try
			{
				if (acquireLock)
				{
					acquired = await _loadLinuxPatchDataGuard.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(false);
				}

				distributionPatchCatalog = _centOSPatchCatalog ?? await LoadCentOSPatchCatalogAsync().ConfigureAwait(false);
				_centOSPatchCatalog = distributionPatchCatalog;
				return distributionPatchCatalog;
			}
			catch (OperationCanceledException e)
			{
				Trace.Out()
					.Verbose(e.Message);
			}
			catch (UserViewableException e)
			{
				eventAggregator?.Publish(new DelegatedExceptionMessage(e));
			}
			finally
			{
				if (acquired)
				{
					_loadLinuxPatchDataGuard.Release();
				}
			}

			return null;

			async Task<DistributionPatchCatalog> LoadCentOSPatchCatalogAsync()
			{
				try
				{
					// A builder failure becomes a UserViewableException, which is published by the
					// catch above and turned into a null result.
					return await CatalogDataModelBuilder.BuildCentOSPatchCatalogAsync().ConfigureAwait(false);
				}
				catch (CatalogDataException e)
				{
					throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ErrorLoadingPatchDefinitions_1, e.Message), true, e);
				}
			}
		}

		/// <summary>
		/// Mirrors the CentOS loader, using the Red Hat field and builder under the same Linux
		/// guard.
		/// </summary>
		private static async Task<DistributionPatchCatalog> FindRedHatPatchCatalogInternalAsync([CanBeNull] IEventAggregator eventAggregator, bool acquireLock, CancellationToken cancellationToken)
		{
			var redHatPatchCatalog = _redHatPatchCatalog;
			if (redHatPatchCatalog != null)
			{
				return redHatPatchCatalog;
			}

			var acquired = false;

			try
			{
				if (acquireLock)
				{
					acquired = await _loadLinuxPatchDataGuard.WaitAsync(Timeout.Infinite, cancellationToken).ConfigureAwait(false);
				}

				redHatPatchCatalog = _redHatPatchCatalog ?? await LoadRedHatPatchCatalogAsync().ConfigureAwait(false);
				_redHatPatchCatalog = redHatPatchCatalog;
				return redHatPatchCatalog;
			}
			catch (OperationCanceledException e)
			{
				Trace.Out()
					.Verbose(e.Message);
			}
			catch (UserViewableException e)
			{
				eventAggregator?.Publish(new DelegatedExceptionMessage(e));
			}
			finally
			{
				if (acquired)
				{
					_loadLinuxPatchDataGuard.Release();
				}
			}

			return null;

			async Task<DistributionPatchCatalog> LoadRedHatPatchCatalogAsync()
			{
				try
				{
					// The Red Hat build is wrapped the same way, so its failures also end in a
					// published message and a null result.
					return await CatalogDataModelBuilder.BuildRedHatPatchCatalogAsync().ConfigureAwait(false);
				}
				catch (CatalogDataException e)
				{
					throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ErrorLoadingPatchDefinitions_1, e.Message), true, e);
				}
			}
		}
	}
}
