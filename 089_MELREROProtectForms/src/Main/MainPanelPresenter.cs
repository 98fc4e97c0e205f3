using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.UI.Controllers;
using MELRERO.UI.Controllers.Logging;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Main
{
	internal static class MainPanelPresenter
	{
		/// <summary>
		/// Returns at most 20 recent error events starting from the given time.
		/// </summary>
		internal static async Task<IReadOnlyList<EventHistoryLogItem>> FindEventsAsync(DateTime start, CancellationToken cancellationToken)
		{
			// When the lookup fails, the error handler is given an empty EventHistoryLogModel, so
			// the caller gets its Items instead of an exception.
			return (await EventHistoryController.FindRecentEventHistoryErrorsAsync(20, start, cancellationToken).ContinueWithErrorHandling(new EventHistoryLogModel(), StateEventAggregator.Default).ConfigureAwait(true)).Items;
		}
	}
}
