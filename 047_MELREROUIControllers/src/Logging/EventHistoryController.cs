using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MELRERO.BusinessObjects;
using MELRERO.Console.Client.Administration;
using MELRERO.Core;
using MELRERO.Data;
using MELRERO.Data.Services.Logging;
using MELRERO.UI.Controllers.Configuration;
using MELRERO.UI.Controllers.Properties;

namespace MELRERO.UI.Controllers.Logging;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Dependency injection.")]
public static class EventHistoryController
{
    /// <summary>
    /// Maximum count of items to return with a search.
    /// </summary>
    public static readonly int MaxCount = 10000;

    /// <summary>
    /// Runs the repository call on the default context so the caller's thread is not blocked; the
    /// token is passed both to the scheduling and to the repository call.
    /// </summary>
    public static Task AcknowledgeItemsAsync(IReadOnlyCollection<OperationLog> itemsToAcknowledge, CancellationToken cancellationToken)
    {
        Argument.NotNull(itemsToAcknowledge, nameof(itemsToAcknowledge));
        return ThreadingExtensions.RunOnDefaultAsync(() =>
            RepositoryFactory.Current.CreateInstance<IOperationLogRepository>().AcknowledgeItemsAsync(itemsToAcknowledge, cancellationToken),
            cancellationToken);
    }

    /// <summary>
    /// Makes one retry when the console client fails, with MaxCount cut to 50, and reports
    /// TruncatedData. If the retry also fails, the caller gets a UserViewableException.
    /// </summary>
    public static async Task<EventHistoryLogModel> FindEventHistoryAsync(OperationLogFilters filters)
    {
        Argument.NotNull(filters, nameof(filters));

        var resultsTruncated = false;

        IReadOnlyList<OperationLog> result;
        try
        {
            result = await OperationLogReader.FindAsync(filters, CancellationToken.None)
                .ConfigureAwait(false);
        }
        catch (Console.Client.ConsoleClientException ex)
        {
            Trace.Out().Error(ex);
            Trace.Out().Error("Trying again with only count of 50.");
            // This changes the caller's filters object, so after a retry the caller's MaxCount
            // stays at 50.
            filters.MaxCount = 50;
            resultsTruncated = true;
            try
            {
                result = await OperationLogReader.FindAsync(filters, CancellationToken.None)
                    .ConfigureAwait(false);
            }
            catch (Console.Client.ConsoleClientException ex2)
            {
                Trace.Out().Error(ex2);
#pragma warning disable CA1303 // Do not pass literals as localized parameters
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ProductCannotCommunicateWithConsoleServiceWarning_1, PropertiesController.GetApplicationName()), ex2);
#pragma warning restore CA1303 // Do not pass literals as localized parameters
            }
        }

        // TruncatedData wins over LimitHit. LimitHit compares against the static MaxCount and not
        // filters.MaxCount, so a search capped at any other count never reports LimitHit.
        return new EventHistoryLogModel(result, resultsTruncated ? CommunicationErrorStatus.TruncatedData : result.Count == MaxCount ? CommunicationErrorStatus.LimitReached : CommunicationErrorStatus.None);
    }

    /// <summary>
    /// Find all items with error or warning status on or after the provided date.
    /// </summary>
    /// <param name="maxCount">
    /// Maximum number of items to return with each query.
    /// <para>Note that this can result in more items than desired returned due to the
    /// multiple queries. This comes from a separate query of error and warning items.</para>
    /// </param>
    /// <remarks>
    /// This calls to the Console Service. Console Service and the Database need to be available.
    ///
    /// This only returns items that are not acknowledged.
    /// </remarks>
    public static Task<EventHistoryLogModel> FindRecentEventHistoryErrorsAsync(int maxCount, DateTime startingPoint, CancellationToken cancellationToken)
    {
        // Errors and warnings are fetched in two queries with the same filters, so up to twice
        // maxCount items can come back, with errors ahead of warnings.
        return ThreadingExtensions.RunOnDefaultAsync(async () =>
        {
            var result = new List<OperationLog>();
            try
            {
                var filters = new OperationLogFilters
                {
                    From = startingPoint,
                    MaxCount = maxCount,
                    Status = OperationStatus.Failed
                };

                var items = await OperationLogReader.FindAsync(filters, cancellationToken).ConfigureAwait(false);

                // Filter to not acknowledged items.
                result.AddRange(items.Where(r => !r.Acknowledged));

                // Reuses the filters object, so From and MaxCount carry over and only the status
                // changes.
                filters.Status = OperationStatus.WarningsPresent;

                items = await OperationLogReader.FindAsync(filters, cancellationToken).ConfigureAwait(false);

                // Filter to not acknowledged items.
                result.AddRange(items.Where(r => !r.Acknowledged));
            }
            catch (Console.Client.ConsoleClientException ex)
            {
#pragma warning disable CA1303 // Do not pass literals as localized parameters
                throw new UserViewableException(string.Format(CultureInfo.CurrentCulture, Resources.ProductCannotCommunicateWithConsoleServiceWarning_1, PropertiesController.GetApplicationName()), ex);
#pragma warning restore CA1303 // Do not pass literals as localized parameters
            }

            // Compares the combined, acknowledged-filtered count with the static MaxCount, so
            // LimitHit shows only when that sum is exactly 10000. A query that hit maxCount on its
            // own is not reported.
            return new EventHistoryLogModel(result, result.Count == MaxCount ? CommunicationErrorStatus.LimitReached : CommunicationErrorStatus.None);
        });
    }
}
