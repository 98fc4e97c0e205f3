/*
 * Loads event summaries (scans, patch deployments, patch removals, imports and exports) from the
 * event summary repository and shapes them for the UI. The public finders run their repository
 * call through ThreadingExtensions.RunOnDefaultAsync and filter by
 * Protect.UserNameForCreatedItems. FindReportingItemsAsync fetches everything once, then splits
 * the list into newest-first arrays for ReportableItems. The navigator query keeps only agentless
 * events newer than a day cutoff. Two overloads build the display text, with and without the scan
 * date.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Protect.Scans;
using MELRERO.UI.Controllers.Configuration;

namespace MELRERO.UI.Controllers.Scans
{
    using Protect = MELRERO.UI.Controllers.Configuration.Protect;
	/// <summary>
	/// Provides controller logic for scan summaries.
	/// </summary>
	public static class EventSummaryController
	{
		public static Task<IReadOnlyList<EventSummary>> FindAllScansAndDeploymentsAsync(CancellationToken cancellationToken)
		{
			// A new repository instance is created from RepositoryFactory.Current on each call, so
			// no repository state is shared between calls.
			return ThreadingExtensions.RunOnDefaultAsync(() =>
				RepositoryFactory.Current
					.CreateInstance<IEventSummaryRepository>()
					.FindScansAndDeploymentsAsync(
						Protect.UserNameForCreatedItems,
						cancellationToken
					)
			);
		}

		public static Task<IReadOnlyList<EventSummary>> FindAllScansAndDeploymentsForTheNavigatorAsync(CancellationToken cancellationToken = default)
		{
			return ThreadingExtensions.RunOnDefaultAsync(() => FindRecentAgentlessEventsAsync(cancellationToken));
		}

		public static async Task<ReportableItems> FindReportingItemsAsync(CancellationToken cancellationToken)
		{
			// All summaries are fetched once and then partitioned in memory. Each filter is
			// independent, so one summary can land in more than one array.
			var summaries = await FindAllScansAndDeploymentsAsync(cancellationToken).ConfigureAwait(false);

			var allWindowsPatchesScans = summaries
				.Where(r => r.ScanType == ScanType.WindowsAllPatchesScan
							&& r.ItemType == EventType.Scan)
				.OrderByDescending(evt => evt.ScanDate)
				.ToArray();
			var allPatchesScans = summaries
				.Where(r => r.ScanType.IsPatchScan()
							&& r.ItemType == EventType.Scan)
				.OrderByDescending(evt => evt.ScanDate)
				.ToArray();
			// Deployments and removals that come from patch rules are left out of the reportable
			// lists.
			var allPatchesDeployments = summaries
				.Where(r => r.ItemType == EventType.PatchDeployment
							&& r.OperationSource != PatchOperationSource.PatchRules)
				.OrderByDescending(evt => evt.ScanDate)
				.ToArray();
			var allPatchesRemovals = summaries
				.Where(r => r.ItemType == EventType.PatchRemoval
							&& r.OperationSource != PatchOperationSource.PatchRules)
				.OrderByDescending(evt => evt.ScanDate)
				.ToArray();
			var allExports = summaries
				.Where(r => r.ScanType == ScanType.ComplianceReport)
				.OrderByDescending(evt => evt.ScanDate)
				.ToArray();
			var allNessusImports = summaries
				.Where(r => r.ScanType == ScanType.CaImport)
				.OrderByDescending(evt => evt.ScanDate)
				.ToArray();

			// Imports are passed before exports and removals come last, so this order must keep
			// matching the ReportableItems constructor's parameters.
			return new ReportableItems(
				allWindowsPatchesScans,
				allPatchesScans,
				allPatchesDeployments,
				allNessusImports,
				allExports,
				allPatchesRemovals
			);
		}

		public static string GetEventSummaryDisplayText(EventSummary summary)
		{
			Argument.NotNull(summary, nameof(summary));
			// When Name is null or empty, the localized string of the summary is used instead. For
			// example, Name "Weekly" with Machines 12 gives "Weekly (12)".
			return String.Format(
				CultureInfo.CurrentCulture,
				"{0} ({1})",
				String.IsNullOrEmpty(summary.Name) ? summary.ToLocalizedString() : summary.Name,
				summary.Machines
			);
		}

		public static string GetEventSummaryDisplayText(EventSummary summary, string dateFormat)
		{
			Argument.NotNull(summary, nameof(summary));
			Argument.NotNullOrEmpty(dateFormat, nameof(dateFormat));
			return string.Format(
				System.Globalization.CultureInfo.CurrentCulture,
				"{0} - {1} ({2})",
				String.IsNullOrEmpty(summary.Name) ? summary.ToLocalizedString() : summary.Name,
				summary.ScanDate.ToLocalTime().ToString(dateFormat, CultureInfo.CurrentCulture),
				summary.Machines
			);
		}

		internal static Task<IReadOnlyList<EventSummary>> FindRecentAgentlessEventsAsync(CancellationToken cancellationToken)
		{
			// The cutoff is local midnight today minus DaysInRecentEvents, converted to UTC. With
			// 7 days it is local midnight seven days back. The variable named today holds this
			// cutoff. This method calls the repository directly, and
			// FindAllScansAndDeploymentsForTheNavigatorAsync wraps it in RunOnDefaultAsync.
			var days = DateTime.Today;
			days = days.Subtract(TimeSpan.FromDays(Protect.DaysInRecentEvents));
			var today = days.ToUniversalTime();
			return RepositoryFactory.Current
				.CreateInstance<IEventSummaryRepository>()
				.FindAgentlessScansAndDeploymentsAsync(
					today,
					Protect.UserNameForCreatedItems,
					cancellationToken
				);
		}
	}
}
