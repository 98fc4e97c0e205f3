/*
 * Holds the Windows patch catalog together with the patch composites built from it, and filters
 * those composites in place. CreateAsync does the loading through RunOnDefaultAsync. It first
 * loads the catalog, then the imported patches for that catalog, then maps both into composites
 * using the download path, default language and key style. The filter set starts with a predicate
 * that accepts every item; narrowing comes only from Apply, which also uses the catalog. Dispose
 * only drops the references.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Data;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Patch;
using MELRERO.Data.Protect.Patches;
using MELRERO.UI.Controllers.Patches;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.SummaryViews
	{
	internal sealed class PatchViewState : IDisposable
		{
		private PatchCompositeFilterSet _filterSet;
		private WindowsPatchCatalog _windowsPatchData;

		private PatchViewState(IReadOnlyCollection<PatchComposite> allItems, WindowsPatchCatalog windowsPatchData)
			{
			_windowsPatchData = windowsPatchData;
			// The base predicate accepts every composite, so any filtering depends entirely on the
			// search input passed to Apply.
			_filterSet = new PatchCompositeFilterSet(allItems, p => true);
			}

		internal IReadOnlyCollection<PatchComposite> AllItems
			{
			get { return _filterSet.AllItems; }
			}

		internal PatchCompositeFilterSet FilterSet
			{
			get { return _filterSet; }
			}

		internal WindowsPatchCatalog Model
			{
			get { return _windowsPatchData; }
			}

		public void Dispose()
			{
			// The references are cleared, not disposed; after this, Apply and the properties fail
			// or return null, so the state must not be used again.
			_windowsPatchData = default;
			_filterSet = default;
			}

		internal void Apply(PatchSearchInput patchSearchInput)
			{
			_filterSet.Apply(patchSearchInput, _windowsPatchData);
			}

		/// <summary>
		/// The one cancellation token is passed to the runner and to both data lookups, so
		/// cancelling stops the work at whichever stage it has reached.
		/// </summary>
		internal static Task<PatchViewState> CreateAsync(string downloadPath, ContentCultureInfo userConfiguredDefaultPatchLanguage, PatchCompositeKeyStyle keyStyle, CancellationToken cancellationToken)
			{
			return ThreadingExtensions.RunOnDefaultAsync(ConvertPatchViewStateModelAsync, cancellationToken);

			async Task<PatchViewState> ConvertPatchViewStateModelAsync()
				{
				// The imported-patch lookup below takes this catalog, so the two calls must run in
				// this order.
				var data = await CatalogDataController.FindWindowsPatchCatalogAsync(StateEventAggregator.Default, cancellationToken).ConfigureAwait(false);
				var importedPatches = await RepositoryFactory.Current.CreateInstance<IImportedPatchRepository>()
					.FindAsync(data, cancellationToken)
					.ConfigureAwait(false);

				// The catalog is passed both to the mapper and to the state, so Apply later
				// filters against the same catalog the composites were built from.
				return new PatchViewState(PatchMapper.CreatePatchComposites(importedPatches, downloadPath, userConfiguredDefaultPatchLanguage, data, keyStyle, StateEventAggregator.Default), data);
				}
			}
		}
	}
