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
		/// Returns at most 101 recent error and 101 warning events starting from the given time,
		/// one more than the panel's amber limit of 100, so the panel can tell when it is passed.
		/// </summary>
		internal static async Task<IReadOnlyList<EventHistoryLogItem>> FindEventsAsync(DateTime start, CancellationToken cancellationToken)
		{
			// When the lookup fails, the error handler is given an empty EventHistoryLogModel, so
			// the caller gets its Items instead of an exception.
			return (await EventHistoryController.FindRecentEventHistoryErrorsAsync(101, start, cancellationToken).ContinueWithErrorHandling(new EventHistoryLogModel(), StateEventAggregator.Default).ConfigureAwait(true)).Items;
		}
	}
}
