/*
 * Merges a parsed catalog model into the database and reports progress along the way.
 * PersistModelAsync first loads the incomplete definitions and builds the definition model from
 * the catalog model, the age and those definitions. It then reports new and updated product names,
 * announces the merge, awaits AddOrUpdateAsync and reports completion. A null progress sink is
 * allowed, and every report is skipped in that case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.Data.CatalogData.Properties;
using MELRERO.Data.CatalogData.Patch;

namespace MELRERO.Data.CatalogData
{
	/// <summary>
	/// Builds <see cref="CatalogDefinitionModel"/> instances from windows catalog import data and persists them 
	/// to the <see cref="DbCatalogUpdateRepository"/>.
	/// </summary>
	internal sealed class WindowsPatchCatalogImportAdapter
	{
		private readonly IProgress<CatalogImportEventArgs> _progress;

		internal WindowsPatchCatalogImportAdapter(IProgress<CatalogImportEventArgs> progress)
		{
			_progress = progress;
		}

		internal async Task PersistModelAsync(string connectionString, ICatalogPatchModel model, DefinitionAge definitionAge,
			CancellationToken cancellationToken)
		{
			var dbCatalogUpdateRepository = new DbCatalogUpdateRepository(connectionString);

			// These must be loaded before the model is built because FromCatalogModel takes them
			// as input.
			var incompleteDefinitions = await dbCatalogUpdateRepository.FindIncompleteDefinitionsAsync(cancellationToken)
				.ConfigureAwait(false);

			var catalogDefinitionModel = CatalogDefinitionModel.FromCatalogModel(model, definitionAge, incompleteDefinitions);

			OnNewProductsFound(catalogDefinitionModel.NewProductNames);
			OnUpdatedProductsFound(catalogDefinitionModel.ProductNamesAffectedByPatchUpdates);

			OnBeginDatabaseUpdate();
			// If this throws or is cancelled, the done notification is never reported.
			await dbCatalogUpdateRepository.AddOrUpdateAsync(catalogDefinitionModel, cancellationToken).ConfigureAwait(false);
			OnEndDatabaseUpdate();
		}

		private void OnBeginDatabaseUpdate()
		{
			var args = new CatalogImportEventArgs(CatalogType.Windows, NotificationType.Information,
				string.Format(CultureInfo.CurrentCulture, Resources.MergingResultsToDb_1, Resources.Windows), ImportResult.UpdatedDatabase);
			_progress?.Report(args);
		}

		private void OnEndDatabaseUpdate()
		{
			// The completion message has no placeholders, so it is formatted with an empty
			// argument array.
			object[] args = Array.Empty<object>();
			var eventArgs = new CatalogImportEventArgs(CatalogType.Windows, NotificationType.Done,
				string.Format(CultureInfo.CurrentCulture, Resources.MergingResultsCompleted, args), 
				ImportResult.UpdatedDatabase);
			_progress?.Report(eventArgs);
		}

		private void OnNewProductsFound(IEnumerable<string> newProductNames)
		{
			if (_progress != null)
			{
				var productNameNotifications = newProductNames
					.Select(productName => string.Format(CultureInfo.CurrentCulture, Resources.AddedNewProduct_1, productName))
					.ToArray();

				// Nothing is reported when there are no new products.
				if (productNameNotifications.Length != 0)
				{
					_progress.Report(new CatalogImportEventArgs(productNameNotifications));
				}
			}
		}

		private void OnUpdatedProductsFound(IReadOnlyCollection<string> productNames)
		{
			if (_progress != null)
			{
#pragma warning disable IDE0002 // Simplify Member Access
				// Names are only formatted when a progress sink exists, and an empty list produces
				// no report.
				var notifications = productNames
#pragma warning restore IDE0002 // Simplify Member Access
					.Select(productName => string.Format(CultureInfo.CurrentCulture,
						Resources.UpdatedProduct_1, productName)).ToArray();

				if (notifications.Length != 0)
				{
					_progress.Report(new CatalogImportEventArgs(notifications));
				}
			}
		}
	}
}
