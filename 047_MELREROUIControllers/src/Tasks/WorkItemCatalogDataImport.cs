/*
 * Decides whether the stored patch catalogs (Windows, CentOS and RedHat) need importing, then
 * loads the needed catalog models and hands them to a CatalogImportOperation. RunAsync first
 * checks the download permission. It then sets the three need-update flags from stored, manifest
 * and catalog-file versions, and ends early with Completed when none is set. Otherwise it reloads
 * the catalog models, fetches only the models whose flag is set, and imports them together; a
 * missing model ends the run as Canceled. The instance passes itself as the progress sink, so
 * import events come back through Report and reach the batch status reporter captured at the start
 * of the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.CatalogData;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Data.CatalogData;
using MELRERO.Data.CatalogData.Nix;
using MELRERO.Data.DbAccessLayer;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Tasks
{
	/// <summary>
	/// Besides RunAsync, the Result can also be set to Failed by an Error event arriving through
	/// Report.
	/// </summary>
	public sealed class WorkItemCatalogDataImport : WorkItem, IProgress<CatalogImportEventArgs>
	{
		/// <summary>
		/// Fixed at construction. ForceUpdate makes every need-update check return true and is
		/// passed to CatalogImportOperation as its force flag; OnlyIfNewer limits the checks to
		/// manifest against last import.
		/// </summary>
		private readonly CatalogDataImportCondition _importCondition;
		/// <summary>
		/// Captured from the shared state when RunAsync starts; when it is null, both Report paths
		/// drop their messages.
		/// </summary>
		private IProgress<IEnumerable<string>> _statusReporter;
		/// <summary>
		/// One flag per catalog. They start true and are overwritten by the checks in RunAsync
		/// before any model is loaded.
		/// </summary>
		private bool _centNeedsUpdate = true;
		private bool _redHatNeedsUpdate = true;
		private bool _winNeedsUpdate = true;

		internal WorkItemCatalogDataImport(CatalogDataImportCondition importCondition)
			: base("workItem.catalog.import.patch")
		{
			_importCondition = importCondition;
		}

		public override async Task<ActionResult> RunAsync(PropertyBag state, CancellationToken cancellationToken)
		{
			Argument.NotNull(state, "state");
			this.Register(cancellationToken);
			if (cancellationToken.IsCancellationRequested)
			{
				this.Cancel();
				return Result = ActionResult.Canceled;
			}

			_statusReporter = WorkItem.SelectBatchStatusReporter(state);
			try
			{
				if (!ClientPermissions.CanDownloadNewData)
				{
					Report(_statusReporter, Resources.NotLicensedForCatalogImport);
					return Result = ActionResult.NotLicensed;
				}

				var version = await DefinitionVersionStore.FindWindowsPatchCatalogLastImportedVersionAsync().ConfigureAwait(false);

				_winNeedsUpdate = await IsUpdateNeededAsync(version, this.EventAggregator, cancellationToken).ConfigureAwait(false);
				// For CentOS and RedHat, the value passed on as the last-import version is the
				// catalog file version.
				var distributionVersion = await
					CatalogDataController.FindLinuxPatchCatalogFileVersionAsync(Distribution.CentOS, this.EventAggregator, cancellationToken).ConfigureAwait(false);
				_centNeedsUpdate = await IsNixUpdateNeededAsync(Distribution.CentOS, distributionVersion, this.EventAggregator, cancellationToken).ConfigureAwait(false);
				var redHatVersion = await CatalogDataController.FindLinuxPatchCatalogFileVersionAsync(Distribution.RedHat, this.EventAggregator, cancellationToken).ConfigureAwait(false);
				_redHatNeedsUpdate = await IsNixUpdateNeededAsync(Distribution.RedHat, redHatVersion, this.EventAggregator, cancellationToken).ConfigureAwait(false);

				// All three catalogs are up to date, so nothing is reloaded or imported.
				if (!_redHatNeedsUpdate && !_centNeedsUpdate && !_winNeedsUpdate)
				{
					Report(_statusReporter, Resources.DbDoesNotRequireUpdate);
					return Result = ActionResult.Completed;
				}

				Report(_statusReporter, Resources.UpdatingDefinitionsFromDisk);

				try
				{
					if (cancellationToken.IsCancellationRequested)
					{
						this.Cancel();
						return Result = ActionResult.Canceled;
					}

					// Cancellation is checked before and after the reload, so a cancel during the
					// reload stops the run before any model is fetched.
					await CatalogDataController.ReloadCatalogDataModelsAsync(cancellationToken).ConfigureAwait(false);
					
					if (cancellationToken.IsCancellationRequested)
					{
						this.Cancel();
						return Result = ActionResult.Canceled;
					}

					// Models stay null for catalogs that need no update. A null result for a
					// catalog that does need one ends the run as Canceled, and no catalog is
					// imported.
					WindowsPatchCatalog winModel = null;
					if (_winNeedsUpdate)
					{
						winModel = await CatalogDataController.FindWindowsPatchCatalogAsync(this.EventAggregator, cancellationToken).ConfigureAwait(false);
						if (winModel == null)
						{
							this.Cancel();
							return Result = ActionResult.Canceled;
						}
					}

					DistributionPatchCatalog centModel = null;
					if (_centNeedsUpdate)
					{
						centModel = await CatalogDataController.FindLinuxPatchCatalogAsync(Distribution.CentOS, this.EventAggregator, cancellationToken).ConfigureAwait(false);
						if (centModel == null)
						{
							Cancel();
							return Result = ActionResult.Canceled;
						}
					}

					DistributionPatchCatalog redHatModel = null;
					if (_redHatNeedsUpdate)
					{
						redHatModel = await CatalogDataController.FindLinuxPatchCatalogAsync(Distribution.RedHat, this.EventAggregator, cancellationToken).ConfigureAwait(false);
						if (redHatModel == null)
						{
							this.Cancel();
							return Result = ActionResult.Canceled;
						}
					}

					
					await this.ImportInternalAsync(winModel, centModel, redHatModel, cancellationToken).ConfigureAwait(false);
					// Set only after the import returns without throwing.
					Result = ActionResult.Completed;
				}
				catch (OperationCanceledException ex)
				{
					// A cancel during the import is not rethrown; the run ends as Canceled and the
					// exception message is shown.
					Trace.Out().Verbose(ex.Message);
					Result = ActionResult.Canceled;
					Report(_statusReporter, ex.Message);
				}
				catch (InvalidOperationException ex)
				{
					// Invalid-operation, IO and data-access failures mark the run Failed and show
					// the raw message. They are rethrown wrapped in UserViewableException, which
					// the outer handler reports again and rethrows.
					Result = ActionResult.Failed;
					Report(_statusReporter, ex.Message);
					throw new UserViewableException(Resources.FailedToUpdateDatabaseWithNewDefs, ex);
				}
				catch (IOException ex)
				{
					Result = ActionResult.Failed;
					Report(_statusReporter, ex.Message);
					throw new UserViewableException(Resources.FailedToUpdateDatabaseWithNewDefs, ex);
				}
				catch (DbAccessLayerException ex)
				{
					Result = ActionResult.Failed;
					Report(_statusReporter, ex.Message);
					throw new UserViewableException(Resources.FailedToUpdateDatabaseWithNewDefs, ex);
				}
			}
			catch (Exception ex)
			{
				// Catches everything that leaves the inner block, including the wrapped exceptions
				// above and failures from the version checks; it reports and logs the message,
				// then rethrows unchanged.
				Report(_statusReporter, ex.Message);
				Trace.Out().Error(ex);
				throw;
			}

			return Result;
		}

		/// <summary>
		/// Progress callback used by CatalogImportOperation. Non-Status notifications carry a
		/// single Message, and an Error notification also marks the run Failed. Status
		/// notifications carry a batch in Messages that is forwarded as one report.
		/// </summary>
		public void Report(CatalogImportEventArgs value)
		{
			Argument.NotNull(value, "value");

			if (SingleMessage(value))
			{
				Report(_statusReporter, value.Message);

				if (value.Notification == NotificationType.Error)
				{
					Result = ActionResult.Failed;
				}
			}
			else
			{
				this.AddStatusMessages(_statusReporter, value.Messages);
			}
		}

		#region [ Make the Import Asynchronous ]

		private void AddStatusMessages(IProgress<IEnumerable<string>> reporter, IEnumerable<string> messages)
		{
			// Batches are dropped once the work item is canceled or when no reporter was bound.
			if (reporter == null || this.Canceled)
			{
				return;
			}

			reporter.Report(messages.ToSortedArray());
		}

		
		/// <summary>
		/// Any distribution other than RedHat reads the CentOS manifest version.
		/// </summary>
		private static Version FindNixManifestVersion(Distribution supportedLinuxType)
		{
			return supportedLinuxType == Distribution.RedHat
					? DefinitionVersionStore.FindRedHatCatalogManifestVersion()
					: DefinitionVersionStore.FindCentOSCatalogManifestVersion();
		}

		private async Task ImportInternalAsync(WindowsPatchCatalog winModel, DistributionPatchCatalog centOsModel, DistributionPatchCatalog redHatModel,  CancellationToken cancellationToken)
		{
			using (TelemetryTracker.StartOperation("catalogImport.updateDatabase"))
			{
				// The whole database update is tracked as one telemetry operation.
				var importOperation = new CatalogImportOperation(_importCondition == CatalogDataImportCondition.ForceUpdate);
				await importOperation
					.ImportAsync(winModel, centOsModel, redHatModel, cancellationToken, this)
					.ConfigureAwait(false);
			}

            // Let the application know it can potentially re-run a query to find missing patches based on the new patch cache
            EventAggregator?.Publish(new UpdateCachedPatchModelIfNecessaryMessage(true));
		}
		#endregion [ Make the Import Asynchronous ]

		private async Task<bool> IsNixUpdateNeededAsync(Distribution distribution, Version lastPatchImportVersion, IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			if (_importCondition == CatalogDataImportCondition.ForceUpdate
				|| (lastPatchImportVersion == null || lastPatchImportVersion == new Version(0, 0, 0, 0)))
			{
				return true;
			}		

			var manifestVersion = FindNixManifestVersion(distribution);
			if (_importCondition == CatalogDataImportCondition.OnlyIfNewer)
			{
				return manifestVersion > lastPatchImportVersion;			
			}

			var catalogDataVersion = await CatalogDataController.FindLinuxPatchCatalogFileVersionAsync(distribution, eventAggregator, cancellationToken).ConfigureAwait(false);
			if (catalogDataVersion == null)
			{
				Trace.Out().Warning("Failed to find the {0} patch catalog data version", distribution.ToString());
				return false;
			}

			// Example: manifest 3.0, catalog file 3.0 and last import 3.0 return false; a catalog
			// file at 3.1 makes the third comparison true.
			return manifestVersion > catalogDataVersion || manifestVersion > lastPatchImportVersion || catalogDataVersion > lastPatchImportVersion;
		}

		private async Task<bool> IsUpdateNeededAsync(Version lastPatchImportVersion, IEventAggregator eventAggregator, CancellationToken cancellationToken)
		{
			if (_importCondition == CatalogDataImportCondition.ForceUpdate)
			{
				Trace.Out().Information("Updating catalog data - forced update requested.");
				return true;
			}

			// If its a database without the version setting yet, then we need to update
			if (lastPatchImportVersion == null || lastPatchImportVersion == new Version(0, 0, 0, 0))
			{
				Trace.Out().Information("Updating catalog data - new database detected.");
				return true;
			}

			var manifestVersion = DefinitionVersionStore.FindWindowsCatalogManifestVersion();
			if (_importCondition == CatalogDataImportCondition.OnlyIfNewer)
			{
				// Example: stored 1.4 and manifest 1.5 give an update; manifest 1.4 gives none,
				// even with a newer catalog file, because the file is not read in this mode.
				var result = manifestVersion > lastPatchImportVersion;
				if (result)
				{
					Trace.Out().Information("Updating catalog data - new catalog found");
				}
				else
				{
					Trace.Out().Verbose("Not updating catalog data - DB same or newer than manifest content version.");	
				}
				return result;
			}

			var catalogDataVersion = await CatalogDataController.FindWindowsPatchCatalogFileVersionAsync(eventAggregator, cancellationToken).ConfigureAwait(false);
			// Without a catalog file version, the Windows catalog is treated as up to date rather
			// than failing the run.
			if (catalogDataVersion == null)
			{
				Trace.Out().Warning("Failed to find the Windows patch catalog data version");
				return false;         
			}

			if (manifestVersion > catalogDataVersion)
			{
				Trace.Out().Information("Updating catalog data - manifest content version newer than memory model.");
				return true;
			}
			if (manifestVersion > lastPatchImportVersion)
			{
				Trace.Out().Information("Updating catalog data - manifest content version newer than DB version.");
				return true;
			}
			if (catalogDataVersion > lastPatchImportVersion)
			{
				Trace.Out().Information("Updating catalog data - memory model newer than DB version.");
				return true;
			}

			Trace.Out().Information("Not updating catalog data.");
			return false;
		}

		/// <summary>
		/// Null reporters and null or empty messages are ignored; any other message is sent as a
		/// one-element batch.
		/// </summary>
		private static void Report(IProgress<IEnumerable<string>> statusReporter, string message)
		{
			if (statusReporter == null || String.IsNullOrEmpty(message))
			{
				return;
			}
			statusReporter.Report(new[] { message });
		}

        /// <summary>
        /// True for every notification type except Status, which is the only kind routed as a
        /// batch.
        /// </summary>
        private static bool SingleMessage(CatalogImportEventArgs e)
        {
            return e.Notification != NotificationType.Status;
        }
    }
}
