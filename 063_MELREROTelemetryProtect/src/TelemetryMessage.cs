/*
 * Defines the message types that carry telemetry through the messaging layer: single events with a
 * category, text and optional properties, single metric values, and bulk batches of either kind.
 * TelemetryMessage builds its final text at construction. It prefixes the lowercased category name
 * unless the category marks an operation start or stop. All fields are readonly, so each message
 * is fixed once created.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

using MELRERO.Core;
using MELRERO.Core.Messaging;

namespace MELRERO.Telemetry.Protect
{
    public enum TelemetryCategory
    {
        None,
        Navigate,
        Action,
        Timeout,
        StartOperation,
        StopOperation,
        PageView,
        Event,
        Load,
        LoadPerformance,
        ScanCompleted,
        Stop,
        Trace,
        Usage,
        UserSuccess,
        Details,
        FeatureUse,
        Flow,
        General,
        Instrumentation,
        Performance,
        Policy,
        ProtectUI,
        Rules,
        StartView,
        Startup,
        TriggerAction,
        UIActions,
        Ui,
        UsageDetail,
        User,
        UserInterface,
        Views,
        /// <summary>
        /// These aliases share the values of StartOperation and StopOperation, so they also skip
        /// the category prefix in TelemetryMessage.
        /// </summary>
        OperationStart = StartOperation,
        OperationStop = StopOperation,
    }

    public sealed class TelemetryMessage : Message
    {
        /// <summary>
        /// Leaves the category at None and properties null, and stores the text without any prefix.
        /// </summary>
        public TelemetryMessage([Localizable(false)] string message)
        {
            _message = message;
        }

        public TelemetryMessage(TelemetryCategory category, [Localizable(false)] string message)
        {
            _category = category;

            // Operation start and stop names are kept verbatim, and every other category is
            // prefixed; for example, Navigate with "home" gives "navigate.home".
            if (category == TelemetryCategory.StartOperation || category == TelemetryCategory.StopOperation)
            {
                _message = message;
            }
            else
            {
                _message = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", category.ToString().ToLowerInvariant(), message);
            }
        }

        public TelemetryMessage(TelemetryCategory category,
                                [Localizable(false)] string message,
                                IDictionary<string, string> properties)
            : this(category, message)
        {
            _properties = properties;
        }

        /// <summary>
        /// Formats with the invariant culture first, and then the two-argument constructor adds the
        /// prefix, so Action with "{0} clicked" and "Save" gives "action.Save clicked".
        /// </summary>
        public TelemetryMessage(TelemetryCategory category, string format, params object[] args)
            : this(category, string.Format(CultureInfo.InvariantCulture, format, args))
        {
        }

        /// <summary>
        /// Runs the formatting constructor chain and then stores properties, which are kept by
        /// reference.
        /// </summary>
        public TelemetryMessage(TelemetryCategory category, IDictionary<string, string> properties, string format, params object[] args)
            : this(category, format, args)
        {
            _properties = properties;
        }

        public TelemetryCategory Category
        {
            get { return _category; }
        }

        public string Message
        {
            get { return _message; }
        }

        public IDictionary<string, string> Properties
        {
            get { return _properties; }
        }

        private readonly TelemetryCategory _category;
        private readonly string _message;
        private readonly IDictionary<string, string> _properties;
    }

    /// <summary>
    /// Carries one named metric value, with no category or properties.
    /// </summary>
    public sealed class TelemetryMetricMessage : Message
    {
        public TelemetryMetricMessage([Localizable(false)] string metricName, double metricValue)
        {
            _metricName = metricName;
            _metricValue = metricValue;
        }

        public string MetricName => _metricName;
        public double MetricValue => _metricValue;

        private readonly string _metricName;
        private readonly double _metricValue;
    }

    public sealed class BulkTelemetryMessage : Message
    {
        /// <summary>
        /// The collection is checked with Argument.NotNull and stored as given.
        /// </summary>
        public BulkTelemetryMessage(IReadOnlyCollection<TelemetryMessage> messages)
        {
            Argument.NotNull(messages, nameof(messages));

            _messages = messages;
        }

        public IReadOnlyCollection<TelemetryMessage> Messages
        {
            get { return _messages; }
        }

        private readonly IReadOnlyCollection<TelemetryMessage> _messages;
    }

    public sealed class BulkTelemetryMetricMessage : Message
    {
        /// <summary>
        /// Same pattern as BulkTelemetryMessage, for metric messages.
        /// </summary>
        public BulkTelemetryMetricMessage(IReadOnlyCollection<TelemetryMetricMessage> messages)
        {
            Argument.NotNull(messages, nameof(messages));

            _messages = messages;
        }

        public IReadOnlyCollection<TelemetryMetricMessage> Messages
        {
            get { return _messages; }
        }

        private readonly IReadOnlyCollection<TelemetryMetricMessage> _messages;
    }
}
