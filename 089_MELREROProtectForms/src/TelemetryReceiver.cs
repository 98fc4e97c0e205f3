using System;

using MELRERO.BusinessObjects.Configuration;
using MELRERO.Core;
using MELRERO.Core.Messaging;
using MELRERO.Licensing.Protect;
using MELRERO.Telemetry.Protect;

namespace MELRERO.Protect.Forms
{
  /// <summary>
  ///   Handles telemetry events in the protector.
  /// </summary>
  /// <seealso cref="MELRERO.Core.Messaging.IListener{TelemetryMetricMessage}"/>
  /// <seealso cref="MELRERO.Core.Messaging.IListener{TelemetryMessage}"/>
  /// <seealso cref="IDisposable"/>
  public sealed class TelemetryReceiver : IListener<TelemetryMetricMessage>, IListener<TelemetryMessage>, IListener<BulkTelemetryMetricMessage>,
                                          IListener<BulkTelemetryMessage>, IDisposable
  {
    private readonly IEventAggregator _eventAggregator;

    private ConsoleUsageCache _consoleUsageCache;

    /// <summary>
    ///   Initializes a new instance of the <see cref="TelemetryReceiver"/> class.
    /// </summary>
    /// <param name="eventAggregator">The event aggregator.</param>
    public TelemetryReceiver(IEventAggregator eventAggregator)
    {
      Argument.NotNull(eventAggregator, nameof(eventAggregator));
      _eventAggregator = eventAggregator;

      // Telemetry is wired up only when it is enabled and a licence identifier exists. Otherwise
      // nothing is subscribed and the cache stays null.
      if (STEnvironment.TelemetryEnabled && MELRERO.Licensing.Protect.Licensing.Identifier != null)
      {
        _consoleUsageCache = new ConsoleUsageCache();
        _eventAggregator.Subscribe(this);
      }
    }

    #region IDisposable implementation

    /// <summary>
    /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      // Unsubscribing first stops new messages from arriving while the cache is disposed.
      StopListening();

      if (_consoleUsageCache != null)
      {
        _consoleUsageCache.Dispose();
        // Clearing the field turns later TelemetryMessage deliveries into no-ops.
        _consoleUsageCache = null;
      }
    }
    #endregion

    /// <summary>
    ///   Stop listening for all messages.
    /// </summary>
    public void StopListening()
    {
      _eventAggregator.Unsubscribe(this);
    }

    #region IListener<BulkTelemetryMessage> implementation

    /// <summary>
    /// Recieve a telemetry message.
    /// </summary>
    /// <param name="receivedEvent">The received event.</param>
    public void Receive(BulkTelemetryMessage receivedEvent)
    {
      Argument.NotNull(receivedEvent, nameof(receivedEvent));
      // Each item goes through the single-message handler, so bulk and single messages are handled
      // the same way.
      foreach (var message in receivedEvent.Messages)
      {
        Receive(message);
      }

    }
    #endregion

    #region IListener<BulkTelemetryMetricMessage> implementation

    /// <summary>
    /// Recieve a telemetry metric message.
    /// </summary>
    /// <param name="receivedEvent">The received event.</param>
    public void Receive(BulkTelemetryMetricMessage receivedEvent)
    {
      Argument.NotNull(receivedEvent, nameof(receivedEvent));
      foreach (var message in receivedEvent.Messages)
      {
        Receive(message);
      }
    }

    #endregion

    #region IListener<TelemetryMessage> implementation

    /// <summary>
    /// Recieve a telemetry message.
    /// </summary>
    /// <param name="receivedEvent">The received event.</param>
    public void Receive(TelemetryMessage receivedEvent)
    {
      // The null check covers both telemetry being off and the receiver having been disposed.
      _consoleUsageCache?.Receive(receivedEvent);
    }
    #endregion

    #region IListener<TelemetryMetricMessage> implementation

    /// <summary>
    /// Recieve a telemetry metric message.
    /// </summary>
    /// <param name="receivedEvent">The received event.</param>
    public void Receive(TelemetryMetricMessage receivedEvent)
    {
      // Metrics do not depend on the cache, so they are forwarded even when the cache is null.
      ConsoleUsageCache.Receive(receivedEvent);
    }
    #endregion
  }
}
