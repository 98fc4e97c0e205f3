/*
 * Routes telemetry messages to TelemetryTracker according to their category. An operation start
 * opens a tracked operation keyed by the message text, and the matching stop removes and disposes
 * it. Page views and all other events are forwarded directly. Pending operations sit in a
 * concurrent dictionary with ordinal keys, so a stop must carry exactly the same Message string as
 * its start. Metric messages take a static path that uses no instance state, and Dispose ends
 * every operation still pending.
 */
using System;
using System.Collections.Concurrent;

using MELRERO.Core;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  ///   Tracks console usage telemetry and the operations still pending.
  /// </summary>
  /// <seealso cref="IDisposable"/>
  internal sealed class ConsoleUsageCache : IDisposable
  {
    /// <summary>
    /// Keys compare ordinally, so "Scan" and "scan" would be two separate operations.
    /// </summary>
    private readonly ConcurrentDictionary<string, OperationMetric> _pendingOperations = new ConcurrentDictionary<string, OperationMetric>(StringComparer.Ordinal);

    #region IDisposable implementation

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      // Each remaining operation never received a stop message, so it is disposed here before the
      // map is emptied.
      foreach (OperationMetric item in _pendingOperations.Values)
      {
        item.Dispose();
      }
      _pendingOperations.Clear();
    }
    #endregion

    /// <summary>
    /// Recieve a telemetry message.
    /// </summary>
    /// <param name="receivedEvent">The received event.</param>
    internal void Receive(TelemetryMessage receivedEvent)
    {
      Argument.NotNull(receivedEvent, nameof(receivedEvent));

      switch (receivedEvent.Category)
      {
        case TelemetryCategory.OperationStart:
          StartOperation(receivedEvent);
          break;
        case TelemetryCategory.OperationStop:
          StopOperation(receivedEvent);
          break;
        case TelemetryCategory.PageView:
          TrackPageView(receivedEvent);
          break;
        // Any category other than start, stop or page view is sent as a plain event.
        default:
          TrackEvent(receivedEvent);
          break;
      }
    }

    /// <summary>
    /// Recieve a telemetry metric message.
    /// </summary>
    /// <param name="receivedEvent">The received event.</param>
    internal static void Receive(TelemetryMetricMessage receivedEvent)
    {
      Argument.NotNull(receivedEvent, nameof(receivedEvent));

      // Metrics with a null, empty or whitespace name are dropped without being tracked.
      if (string.IsNullOrWhiteSpace(receivedEvent.MetricName))
      {
        return;
      }

      TelemetryTracker.TrackMetric(receivedEvent.MetricName, receivedEvent.MetricValue);
    }

    private void StartOperation(TelemetryMessage receivedEvent)
    {
      // The indexer replaces any entry already stored under this message, so a later stop finds
      // only the most recent operation.
      _pendingOperations[receivedEvent.Message] = TelemetryTracker.StartOperation(receivedEvent.Message);
    }

    private void StopOperation(TelemetryMessage receivedEvent)
    {
      // A stop that has no matching start is ignored.
      if (_pendingOperations.TryRemove(receivedEvent.Message, out OperationMetric current))
      {
        current.Dispose();
      }
    }

    private static void TrackEvent(TelemetryMessage receivedEvent)
    {
      // Events whose message is blank are dropped.
      if (string.IsNullOrWhiteSpace(receivedEvent.Message))
      {
        return;
      }

      TelemetryTracker.AddEvent(receivedEvent.Message, receivedEvent.Properties);
    }

    private static void TrackPageView(TelemetryMessage receivedEvent)
    {
      // The overload taking properties is used only when properties exist.
      if (receivedEvent.Properties != null)
      {
        TelemetryTracker.TrackPageView(receivedEvent.Message, receivedEvent.Properties);
      }
      else
      {
        TelemetryTracker.TrackPageView(receivedEvent.Message);
      }
    }
  }
}
